/*
 * Stages serialized data for one named bundle: each Add method takes or derives an id, records a
 * catalog entry in a child EditableAssetCatalog built over the storage's catalog, and keeps the
 * bytes in memory under that id. Nothing reaches the parent catalog or the bundle files until
 * Commit, which applies the child catalog upward and then, unless this is a dry run, writes every
 * staged payload into the bundle. Recover logs and removes this bundle's entries from the writer's
 * catalog instead. Ids must be unique within one writer, because staging uses Dictionary.Add,
 * which throws on a repeated key.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using UnityEngine;
using CyveZo.Common;
using CyveZo.AssetStorage;
using CyveZo.Common.AssetTypes;
using CyveZo.Protobuf;

namespace CyveZo.DataGenerator.AssetStorage
{
    /// <summary>
    /// GeneratorAssetStorage へのデータ書き込みに使用するクラス
    /// </summary>
    public sealed class DataWriter : ICommitOrRecover
    {
        private readonly GeneratorBundleManager _bundleManager;
        private readonly string _bundleName;
        /// <summary>
        /// Staged payloads keyed by id. The id doubles as the path inside the bundle, since every
        /// address built here pairs _bundleName with that same id.
        /// </summary>
        private readonly Dictionary<string, byte[]> _idToData;
        private readonly bool _dryRun;
        private readonly bool _skipClearing;

        /// <summary>
        /// Child catalog over the storage's catalog; entries added here reach the parent only when
        /// Commit calls ApplyToParent.
        /// </summary>
        public EditableAssetCatalog AssetCatalog { get; }

        public DataWriter(GeneratorAssetStorage assetStorage, GeneratorBundleManager bundleManager, string bundleName, bool dryRun, bool skipClearing)
        {
            // Runs first, so an invalid name fails before any catalog copy is made.
            BundleNameUtil.CheckBundleName(bundleName);

            AssetCatalog = new EditableAssetCatalog(assetStorage.AssetCatalog);
            _bundleManager = bundleManager;
            _bundleName = bundleName;
            _idToData = new Dictionary<string, byte[]>();
            _dryRun = dryRun;
            _skipClearing = skipClearing;
        }

        // アセットオブジェクトを、対応する種類のアセット情報の最小バイト列に変換し、
        // 組み込むための util/helper 的なメソッド
        public string AddAsset<T, P>(string resourceName, string idExtension, T o)
            where T : IProtobufConvertibleAsset<P>
            where P : IMessage
        {
            if (string.IsNullOrWhiteSpace(resourceName))
            {
                throw new ArgumentException("resourceName");
            }
            if (string.IsNullOrWhiteSpace(idExtension))
            {
                throw new ArgumentException("idExtension");
            }
            // The id is computed before serializing because ConvertAssetToBytes takes it as an
            // argument alongside the object.
            var id = BinarySerializationUtil.GetAssetHashForId<T, P>(o, idExtension);
            var bytes = BinarySerializationUtil.ConvertAssetToBytes<T, P>(o, id);
            AddAssetWithId(resourceName, id, bytes);
            return id;
        }

        // binary data 一つを、最小バイト列として組み込むためのメソッド
        // preview の png data を生成した場合に想定
        public string AddAssetBytes(string resourceName, string idExtension, byte[] bytes)
        {
            if (string.IsNullOrWhiteSpace(resourceName))
            {
                throw new ArgumentException("resourceName");
            }
            if (string.IsNullOrWhiteSpace(idExtension))
            {
                throw new ArgumentException("idExtension");
            }
            // Unlike AddAsset, the hash inputs here include resourceName along with the raw bytes
            // and the extension.
            var id = BinarySerializationUtil.GetBytesHashForId(bytes, resourceName, idExtension);
            AddAssetWithId(resourceName, id, bytes);
            return id;
        }


        private void AddAssetWithId(string resourceName, string id, byte[] bytes)
        {
            if (string.IsNullOrWhiteSpace(resourceName))
            {
                throw new ArgumentException("resourceName must not be whitespace");
            }
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException("id must not be whitespace");
            }
            // Address and dictionary key share the same id, so Commit writes each payload at the
            // exact path its catalog entry points to.
            var address = new BundleContentAddress(_bundleName, id);
            var entry = new EditableAssetCatalog.AssetEntry(resourceName, id, address);
            AssetCatalog.AddAsset(entry);
            // Runs after the catalog add, so a repeated id throws here with the entry already
            // recorded in the writer's catalog.
            _idToData.Add(id, bytes);
        }

        public string AddTransferable<T, P>(string resourceName, string transferableType, T o)
            where T : IProtobufConvertibleTransferable<P>
            where P : IMessage
        {
            if (string.IsNullOrWhiteSpace(resourceName))
            {
                throw new ArgumentException("resourceName must not be whitespace");
            }
            if (string.IsNullOrWhiteSpace(transferableType))
            {
                throw new ArgumentException("transferableType must not be whitespace");
            }

            // The extension is fixed to "transferable"; transferableType is recorded in the entry
            // but is not passed to the hash.
            var id = BinarySerializationUtil.GetTransferableHashForId<T, P>(o, "transferable");
            var bytes = BinarySerializationUtil.ConvertTransferableToBytes<T, P>(o, id);
            AddTransferableWithId(resourceName, id, transferableType, bytes);
            return id;
        }

        private void AddTransferableWithId(string resourceName, string id, string transferableType, byte[] data)
        {
            if (string.IsNullOrWhiteSpace(resourceName))
            {
                throw new ArgumentException("resourceName must not be whitespace");
            }
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException("id must not be whitespace");
            }
            if (string.IsNullOrWhiteSpace(transferableType))
            {
                throw new ArgumentException("transferableType must not be whitespace");
            }

            var address = new BundleContentAddress(_bundleName, id);
            var entry = new EditableAssetCatalog.TransferableEntry(resourceName, id, transferableType, address);
            AssetCatalog.AddTransferable(entry);
            _idToData.Add(id, data);
        }

        public string AddTransferableGroup<T, P>(string resourceName, string givenId, string transferableGroupType, T o)
            where T : IProtobufConvertibleTransferable<P>
            where P : IMessage
        {
            if (string.IsNullOrWhiteSpace(resourceName))
            {
                throw new ArgumentException("resourceName must not be whitespace");
            }
            if (string.IsNullOrWhiteSpace(transferableGroupType))
            {
                throw new ArgumentException("transferableGroupType must not be whitespace");
            }

            // A caller-supplied id is used as given; only null falls back to a hash with the fixed
            // extension "transferablegroup". A blank but non-null id gets past this line and is
            // rejected in AddTransferableGroupWithId.
            var id = givenId ?? BinarySerializationUtil.GetTransferableHashForId<T, P>(o, "transferablegroup");
            var bytes = BinarySerializationUtil.ConvertTransferableToBytes<T, P>(o, id);
            AddTransferableGroupWithId(resourceName, id, transferableGroupType, bytes);
            return id;
        }

        private void AddTransferableGroupWithId(string resourceName, string id, string transferableGroupType, byte[] data)
        {
            if (string.IsNullOrWhiteSpace(resourceName))
            {
                throw new ArgumentException("resourceName must not be whitespace");
            }
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException("id must not be whitespace");
            }
            if (string.IsNullOrWhiteSpace(transferableGroupType))
            {
                throw new ArgumentException("transferableGroupType must not be whitespace");
            }
            var address = new BundleContentAddress(_bundleName, id);
            // The thumbnail address starts as null; AddThumbnail sets it afterwards.
            var entry = new EditableAssetCatalog.TransferableGroupEntry(resourceName, id, transferableGroupType, address, null);
            AssetCatalog.AddTransferableGroup(entry);
            _idToData.Add(id, data);
        }

        public void AddThumbnail(string transferableGroupId, byte[] data)
        {
            if (string.IsNullOrWhiteSpace(transferableGroupId))
            {
                throw new ArgumentException("transferableGroupId must not be whitespace");
            }
            // Every thumbnail uses this same fixed path, so one writer can hold at most one
            // thumbnail; a second call throws on the duplicate key in _idToData.
            var id = "thumbnail.png";
            // The group must already be resolvable in this catalog, for example after
            // AddTransferableGroup on this writer returned its id.
            var transferableGroup = AssetCatalog.GetTransferableGroupById(transferableGroupId);
            transferableGroup.thumbnailAddress = new BundleContentAddress(_bundleName, id);
            _idToData.Add(id, data);
        }

        public void Commit()
        {
            // Applied before the dry-run check, so a dry run still updates the parent catalog
            // while writing no bundle data.
            AssetCatalog.ApplyToParent();
            if (_dryRun)
            {
                return;
            }
            // Any exception raised while clearing is caught and dropped, so the write below runs
            // either way.
            try
            {
                // When skipClearing is set the bundle is not emptied before writing;
                // CreateDataWriter likewise leaves the catalog entries for the bundle in place in
                // that case.
                if (!_skipClearing)
                {
                    _bundleManager.ClearBundle(_bundleName);
                }
            }
            catch (Exception)
            {
            }
            // The writable handle is disposed when the using block ends, after every staged pair
            // has been put.
            using (var fs = _bundleManager.OpenWritable(_bundleName))
            {
                foreach (var pair in _idToData)
                {
                    fs.PutBytes(pair.Key, pair.Value);
                }
            }
        }

        public void Recover()
        {
            Debug.Log("Discarding added data in DataWriter");
            // Only the catalog entries under this bundle name are removed; the staged bytes stay
            // in _idToData.
            AssetCatalog.ClearBundle(_bundleName);
        }
    }
}
