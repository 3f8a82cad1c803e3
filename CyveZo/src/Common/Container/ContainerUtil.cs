/*
 * Reads and writes container files: zip archives holding a JSON meta.json, a section for either a
 * model (v1model) or a custom item (v1customitem), and an optional PNG or JPEG thumbnail. Model
 * data and every transferable and transferable group pass through the Settings' cryptable,
 * encrypted on store and decrypted on load. The base collection bytes are written and read as they
 * are. Load has two fallbacks: a stream that is not a zip is read whole as a raw protobuf model
 * with default metadata, and a zip without v1model/meta.json goes to the beta file reader. Each
 * Store first deletes existing entries unless the archive is in Create mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using JetBrains.Annotations;
using UnityEngine;
using CyveZo.Common.Crypt;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.VRoidFileModelData;
using Model = CyveZo.Common.SpecificTypes.Model;

namespace CyveZo.Common.Container
{
    public static class ContainerUtil
    {
        /// <summary>
        /// Zip entry names inside the archive; they use forward slashes.
        /// </summary>
        private const string metaJsonPath = "meta.json";
        private const string v1ModelMetaJsonPath = "v1model/meta.json";
        private const string v1ModelDataBinPath = "v1model/data.bin";
        private const string v1CustomItemMetaJsonPath = "v1customitem/meta.json";
        /// <summary>
        /// Directory prefixes. Load finds entries by StartsWith on these, and Store writes under
        /// them through PortablePath.Combine.
        /// </summary>
        private const string v1CustomItemTransferablesDirPath = "v1customitem/transferables";
        private const string v1CustomItemTransferableGroupsDirPath = "v1customitem/transferablegroups";
        private const string v1CustomItemBaseCollectionBinPath = "v1customitem/basetransferable.basetransferable";
        private const string thumbnailJpgPath = "thumbnails/thumbnail.jpg";
        private const string thumbnailPngPath = "thumbnails/thumbnail.png";

        /// <summary>
        /// Writes meta.json from the caller's metadata, then a fresh model meta.json, then the
        /// encrypted model bytes, then the thumbnail if there is one. The archive must be opened in
        /// Create or Update mode.
        /// </summary>
        public static void Store<MetaData>(ZipArchive zipArchive, V1VRoidFileContents<MetaData> contents, Settings settings)
            where MetaData : ContainerMetaData
        {
            // CreateEntry never replaces an entry of the same name, so clearing first keeps a
            // reused Update archive from holding duplicate entries.
            ClearEntries(zipArchive);

            var metaDataJson = JsonUtility.ToJson(contents.metaData);
            var metaDataJsonBytes = Encoding.UTF8.GetBytes(metaDataJson);
            CreateAndWriteEntry(zipArchive, metaJsonPath, metaDataJsonBytes);

            // A new ModelMetaData carries modelBinEncodingVersion 1, the only value Load accepts
            // when it looks for data.bin.
            var modelMetaDataJson = JsonUtility.ToJson(new ModelMetaData());
            var modelMetaDataJsonBytes = Encoding.UTF8.GetBytes(modelMetaDataJson);
            CreateAndWriteEntry(zipArchive, v1ModelMetaJsonPath, modelMetaDataJsonBytes);

            var encryptedBytes = settings.modelDataCryptable.EncryptBinary(contents.plainModelDataBytes);
            CreateAndWriteEntry(zipArchive, v1ModelDataBinPath, encryptedBytes);

            if (contents.encodedThumbnail != null)
                CreateEncodedThumbnail(zipArchive, contents.encodedThumbnail);
        }

        /// <summary>
        /// Writes meta.json, the custom-item meta.json, each transferable and transferable group
        /// encrypted under its directory, the unencrypted base collection, and the thumbnail if
        /// there is one.
        /// </summary>
        public static void Store<MetaData>(ZipArchive zipArchive, V1CustomItemContents<MetaData> contents, Settings settings)
            where MetaData : ContainerMetaData
        {
            ClearEntries(zipArchive);

            var metaDataJson = JsonUtility.ToJson(contents.metaData);
            var metaDataJsonBytes = Encoding.UTF8.GetBytes(metaDataJson);
            CreateAndWriteEntry(zipArchive, metaJsonPath, metaDataJsonBytes);

            var customItemMetaDataJson = JsonUtility.ToJson(contents.customItemMetaData);
            var customItemMetaDataJsonBytes = Encoding.UTF8.GetBytes(customItemMetaDataJson);
            CreateAndWriteEntry(zipArchive, v1CustomItemMetaJsonPath, customItemMetaDataJsonBytes);

            // Every invalid file-name character plus both slashes, so each key must be one bare
            // file name. For example, the key "a/b" throws ArgumentException instead of creating a
            // subdirectory.
            var invalidNameChars = Path.GetInvalidFileNameChars().Concat(new[] { '/', '\\' }).Distinct().ToArray();

            foreach (var keyValuePair in contents.plainTransferableDataBytes)
            {
                var fileName = keyValuePair.Key;
                var bytes = keyValuePair.Value;

                if (invalidNameChars.Any(invalidFileChar => fileName.Contains(invalidFileChar)))
                    throw new ArgumentException("Transferable contains invalid file char name or path delimiter: " + fileName);

                // The key becomes the entry's file name, which LoadCustomItem later uses as the
                // dictionary key again.
                var path = PortablePath.Combine(new[] { v1CustomItemTransferablesDirPath, fileName });

                var encryptedBytes = settings.modelDataCryptable.EncryptBinary(bytes);
                CreateAndWriteEntry(zipArchive, path, encryptedBytes);
            }

            foreach (var keyValuePair in contents.plainTransferableGroupDataBytes)
            {
                var fileName = keyValuePair.Key;
                var bytes = keyValuePair.Value;

                if (invalidNameChars.Any(invalidFileChar => fileName.Contains(invalidFileChar)))
                    throw new ArgumentException("TransferableGroup contains invalid file char name or path delimiter: " + fileName);

                var path = PortablePath.Combine(new[] { v1CustomItemTransferableGroupsDirPath, fileName });

                var encryptedBytes = settings.modelDataCryptable.EncryptBinary(bytes);
                CreateAndWriteEntry(zipArchive, path, encryptedBytes);
            }

            // This check runs only after the transferables are written, so when it throws, the
            // archive keeps the entries written so far.
            if (contents.plainBaseCollectionDataBytes == null)
            {
                throw new ArgumentException("No plainBaseCollectionDataBytes");
            }

            // Unlike the transferables, the base collection is stored without encryption, and
            // LoadCustomItem reads it back the same way.
            CreateAndWriteEntry(zipArchive, v1CustomItemBaseCollectionBinPath, contents.plainBaseCollectionDataBytes);

            if (contents.encodedThumbnail != null)
                CreateEncodedThumbnail(zipArchive, contents.encodedThumbnail);
        }

        /// <summary>
        /// Opens the file read-only and disposes it once the stream overload returns.
        /// </summary>
        public static GenericVRoidFileContents<MetaData> Load<MetaData>(
            string path,
            Settings settings,
            Func<MetaData> defaultMetaDataCreator
        ) where MetaData : ContainerMetaData
        {
            using (var stream = File.OpenRead(path))
                return Load(stream, settings, defaultMetaDataCreator);
        }

        /// <param name="stream">ストリームの位置からデータが始まっているとする</param>
        public static GenericVRoidFileContents<MetaData> Load<MetaData>(
            Stream stream,
            Settings settings,
            Func<MetaData> defaultMetaDataCreator
        ) where MetaData : ContainerMetaData
        {
            // Seeking is required because a failed zip parse may have moved the stream, and the
            // fallback must reread from the starting position.
            if (!stream.CanSeek) throw new ArgumentException("stream must be able to seek");
            // Reading starts at the current position, not at the beginning of the stream.
            var streamBeginPosition = stream.Position;

            // An InvalidDataException from opening or reading the zip sends control to the
            // raw-model fallback below. Any other exception propagates.
            try
            {
                // leaveOpen is true so the stream stays usable for the fallback after the archive
                // is disposed.
                using (var zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, true))
                    return Load<MetaData>(zipArchive, settings);
            }
            catch (InvalidDataException)
            {
            }

            stream.Seek(streamBeginPosition, SeekOrigin.Begin);
            // The fallback parses everything from the start position to the end as a protobuf
            // model, takes metadata from defaultMetaDataCreator, and has no thumbnail.
            Model model = BinarySerializationUtil.ConvertBytesToSpecific<Model, Protobuf.Specifics.Model>(ReadStreamToEnd(stream));
            return new GenericVRoidFileContents<MetaData>(
                defaultMetaDataCreator.Invoke(),
                GenericVRoidFile.CreateV1(model),
                null
            );
        }

        /// <param name="zipArchive">zipArchiveは呼び出し元でDisposeしてください</param>
        public static GenericVRoidFileContents<MetaData> Load<MetaData>(ZipArchive zipArchive, Settings settings)
            where MetaData : ContainerMetaData
        {
            // meta.json is required and its absence throws InvalidOperationException. The
            // thumbnail is optional and may be null.
            MetaData metaData;
            EncodedThumbnail encodedThumbnail;
            {
                var metaDataJson = GetAndReadEntry(zipArchive, metaJsonPath);
                if (metaDataJson == null) throw new InvalidOperationException("No meta.json in file");
                metaData = JsonUtility.FromJson<MetaData>(Encoding.UTF8.GetString(metaDataJson));

                encodedThumbnail = LoadEncodedThumbnail(zipArchive);
            }

            // The presence of v1model/meta.json decides the format. If present, the file is a V1
            // model whose data.bin is decrypted and parsed; if absent, it is a beta file.
            var modelMetaDataJson = GetAndReadEntry(zipArchive, v1ModelMetaJsonPath);
            if (modelMetaDataJson != null)
            {
                var modelMetaData = JsonUtility.FromJson<ModelMetaData>(Encoding.UTF8.GetString(modelMetaDataJson));
                byte[] bytes;
                // Only encoding version 1 is known. Any other number, for example 2, throws
                // UnsupportedBinEncodingVersionException before data.bin is read.
                if (modelMetaData.modelBinEncodingVersion == 1)
                {
                    var encryptedBytes = GetAndReadEntry(zipArchive, v1ModelDataBinPath);
                    if (encryptedBytes == null) throw new FileBrokenException("No v1model/data.bin in file");
                    bytes = settings.modelDataCryptable.DecryptBinary(encryptedBytes);
                }
                else
                {
                    throw new UnsupportedBinEncodingVersionException(string.Format("Unknown modelBinEncodingVersion: {0}", modelMetaData.modelBinEncodingVersion));
                }

                var model = BinarySerializationUtil.ConvertBytesToSpecific<Model, Protobuf.Specifics.Model>(bytes);
                return new GenericVRoidFileContents<MetaData>(metaData, GenericVRoidFile.CreateV1(model), encodedThumbnail);
            }

            // The beta reader receives the archive object itself rather than bytes read from it.
            return new GenericVRoidFileContents<MetaData>(metaData, GenericVRoidFile.CreateBeta(new VRoidFileModelData.Beta.BetaVRoidFile(zipArchive)), encodedThumbnail);
        }

        /// <summary>
        /// Opens the file and a read-only archive over it, and disposes both when the call returns.
        /// </summary>
        public static V1CustomItemContents<MetaData> LoadCustomItem<MetaData>(string path, Settings settings, bool loadContent, [NotNull] Func<string, string> getDefaultDisplayName)
            where MetaData : ContainerMetaData
        {
            using (var stream = File.OpenRead(path))
            using (var zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, true))
                return LoadCustomItem<MetaData>(zipArchive, settings, loadContent, getDefaultDisplayName);
        }

        /// <param name="zipArchive">zipArchiveは呼び出し元でDisposeしてください</param>
        public static V1CustomItemContents<MetaData> LoadCustomItem<MetaData>(ZipArchive zipArchive, Settings settings, bool loadContent, [NotNull] Func<string, string> getDefaultDisplayName)
            where MetaData : ContainerMetaData
        {
            MetaData metaData;
            EncodedThumbnail encodedThumbnail;
            {
                var metaDataJson = GetAndReadEntry(zipArchive, metaJsonPath);
                // A missing meta.json throws FileBrokenException here, unlike Load, which throws
                // InvalidOperationException.
                if (metaDataJson == null)
                    throw new FileBrokenException("No meta.json in file");
                metaData = JsonUtility.FromJson<MetaData>(Encoding.UTF8.GetString(metaDataJson));

                encodedThumbnail = LoadEncodedThumbnail(zipArchive);
            }

            CustomItemMetaData customItemMetaData;
            {
                var customItemMetaDataJson = GetAndReadEntry(zipArchive, v1CustomItemMetaJsonPath);
                if (customItemMetaDataJson == null) throw new FileBrokenException("No v1customitem/meta.json in file");
                customItemMetaData = JsonUtility.FromJson<CustomItemMetaData>(Encoding.UTF8.GetString(customItemMetaDataJson));
                // The version is checked before Migrate runs, so a file with an unknown encoding
                // throws before its display name is filled in.
                if (customItemMetaData.customItemBinEncodingVersion != 1)
                    throw new UnsupportedBinEncodingVersionException(string.Format("Unknown customItemBinEncodingVersion: {0}", customItemMetaData.customItemBinEncodingVersion));
                customItemMetaData.Migrate(getDefaultDisplayName);
            }

            var transferables = new Dictionary<string, byte[]>();
            // When loadContent is false, only the metadata and thumbnail are read: both
            // dictionaries come back empty and the base model is null.
            if (loadContent)
            {
                // Entries are matched by prefix on the full path and keyed by file name alone, so
                // two matching entries with the same file name make Dictionary.Add throw.
                foreach (var entry in zipArchive.Entries.Where(entry => entry.FullName.StartsWith(v1CustomItemTransferablesDirPath)))
                {
                    var encryptedBytes = GetAndReadEntry(entry);
                    var bytes = settings.modelDataCryptable.DecryptBinary(encryptedBytes);
                    transferables.Add(entry.Name, bytes);
                }
            }

            var transferableGroups = new Dictionary<string, byte[]>();
            if (loadContent)
            {
                foreach (var entry in zipArchive.Entries.Where(entry => entry.FullName.StartsWith(v1CustomItemTransferableGroupsDirPath)))
                {
                    var encryptedBytes = GetAndReadEntry(entry);
                    var bytes = settings.modelDataCryptable.DecryptBinary(encryptedBytes);
                    transferableGroups.Add(entry.Name, bytes);
                }
            }

            byte[] baseModel = null;
            if (loadContent)
            {
                // Read without decryption, matching how Store writes it.
                baseModel = GetAndReadEntry(zipArchive, v1CustomItemBaseCollectionBinPath);
                if (baseModel == null)
                {
                    throw new FileBrokenException("No v1customitem/basetransferable.basetransferable in file");
                }
            }

            return new V1CustomItemContents<MetaData>(metaData, customItemMetaData, transferables, transferableGroups, baseModel, encodedThumbnail);
        }

        public static EncodedThumbnail LoadEncodedThumbnail(string path)
        {
            using (var stream = File.OpenRead(path))
                return LoadEncodedThumbnail(stream);
        }

        /// <summary>
        /// Leaves the stream open. A stream that is not a valid zip yields null instead of an
        /// exception.
        /// </summary>
        public static EncodedThumbnail LoadEncodedThumbnail(Stream stream)
        {
            try
            {
                using (var zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, true))
                    return LoadEncodedThumbnail(zipArchive);
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        /// <summary>
        /// PNG takes precedence, so an archive holding both thumbnails returns the PNG. If neither
        /// exists, a warning is logged and null is returned.
        /// </summary>
        public static EncodedThumbnail LoadEncodedThumbnail(ZipArchive zipArchive)
        {
            var pngData = GetAndReadEntry(zipArchive, thumbnailPngPath);
            if (pngData != null)
                return EncodedThumbnail.CreatePng(pngData);

            var jpegData = GetAndReadEntry(zipArchive, thumbnailJpgPath);
            if (jpegData != null)
                return EncodedThumbnail.CreateJpeg(jpegData);

            Debug.LogWarning("No thumbnails/thumbnail.png/thumbnails/thumbnail.jpg in file");
            return null;
        }

        /// <summary>
        /// Writes only the entry that matches the thumbnail's type, because each data getter throws
        /// for the other type.
        /// </summary>
        private static void CreateEncodedThumbnail(ZipArchive zipArchive, EncodedThumbnail encodedThumbnail)
        {
            switch (encodedThumbnail.Type)
            {
                case EncodedThumbnailType.Jpeg:
                    CreateAndWriteEntry(zipArchive, thumbnailJpgPath, encodedThumbnail.JpegData);
                    break;
                case EncodedThumbnailType.Png:
                    CreateAndWriteEntry(zipArchive, thumbnailPngPath, encodedThumbnail.PngData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Entries cannot be listed in Create mode, so such an archive is skipped. In other modes
        /// every entry is removed, and ToArray takes a snapshot because deleting changes Entries
        /// during enumeration.
        /// </summary>
        private static void ClearEntries(ZipArchive zipArchive)
        {
            if (zipArchive.Mode == ZipArchiveMode.Create)
                return;

            foreach (var zipArchiveEntry in zipArchive.Entries.ToArray())
                zipArchiveEntry.Delete();
        }

        /// <summary>
        /// Each call adds a new entry; an existing name gets a second entry instead of being
        /// replaced.
        /// </summary>
        private static void CreateAndWriteEntry(ZipArchive zipArchive, string name, byte[] data)
        {
            using (var stream = zipArchive.CreateEntry(name).Open())
                stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Returns null when no entry has the name, which callers use to detect optional or missing
        /// parts.
        /// </summary>
        [CanBeNull]
        private static byte[] GetAndReadEntry(ZipArchive zipArchive, string name)
        {
            var entry = zipArchive.GetEntry(name);
            if (entry == null) return null;
            return GetAndReadEntry(entry);
        }

        private static byte[] GetAndReadEntry(ZipArchiveEntry entry)
        {
            using (var stream = entry.Open())
                return ReadStreamToEnd(stream);
        }

        /// <summary>
        /// Reads from the current position in 64 KiB chunks until Read returns 0, so the stream's
        /// length is never needed.
        /// </summary>
        private static byte[] ReadStreamToEnd(Stream stream)
        {
            var buffer = new byte[64 * 1024];
            using (var memoryStream = new MemoryStream())
            {
                while (true)
                {
                    var readLength = stream.Read(buffer, 0, buffer.Length);
                    if (readLength <= 0) break;
                    memoryStream.Write(buffer, 0, readLength);
                }

                return memoryStream.ToArray();
            }
        }
    }
}
