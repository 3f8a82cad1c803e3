/*
 * Loads folders that may hold several .vroid files. If all loaded files are Beta, they go to the
 * delegate together with an optional option.json. If there is exactly one V1 file, it goes as V1
 * input. Any other mix throws. When a folder has no .vroid files, it fails unless the
 * single-texture fallback is enabled. With the fallback, the first PNG is passed as single-texture
 * input.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Container;
using CyveZo.Common.Json;
using CyveZo.Common.VRoidFileModelData;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.Batch.DirectoryDefinitions
{
    public sealed class MultipleVRoidFileDirectoryDef : DirectoryDefBase
    {
        /// <summary>
        /// Enables the PNG fallback for folders with no .vroid files. Create turns it off by
        /// default.
        /// </summary>
        bool _allowSingleTextureFile;

        MultipleVRoidFileDirectoryDef(string directoryRelativePath, bool allowSingleTextureFile)
            : base(directoryRelativePath)
        {
            _allowSingleTextureFile = allowSingleTextureFile;
        }

        public static MultipleVRoidFileDirectoryDef Create(string directoryRelativePath, bool allowSingleTextureFile = false)
        {
            return new MultipleVRoidFileDirectoryDef(directoryRelativePath, allowSingleTextureFile);
        }

        protected override void IterateOne(
            Context context,
            BatchContext batchContext,
            ActionDelegate actionDelegate,
            string directoryPath,
            string baseName)
        {
            var vroidFilePaths = Directory.GetFiles(directoryPath)
                    .Where(x => x.EndsWith(".vroid"))
                    .Where(x => !Path.GetFileName(x).StartsWith("."))
                .ToArray();
            // With no .vroid file, the folder either falls back to a PNG or fails.
            if (vroidFilePaths.Length == 0)
            {
                if (_allowSingleTextureFile)
                {
                    var pngPaths = Directory.GetFiles(directoryPath)
                        .Where(x => x.EndsWith(".png"))
                        .Where(x => !Path.GetFileName(x).StartsWith("."))
                        .ToArray();
                    if (0 == pngPaths.Length)
                    {
                        throw new Exception("No .png file in " + directoryPath);
                    }
                    // The warning fires at two or more PNG files, and only the first in listing
                    // order is read.
                    if (2 <= pngPaths.Length)
                    {
                        Debug.LogWarning("More than two .png files in " + directoryPath);
                    }

                    var singleTexturePngBytes = File.ReadAllBytes(pngPaths.First());
                    var inputData = new SingleTextureInputData(
                        singleTexturePngBytes);
                    actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);

                    return;
                }

                throw new Exception("No .vroid file in " + directoryPath);
            }

            // option.json is optional. When present, it is parsed into a JsonObject that only the
            // Beta branch uses.
            JsonObject? optionJsonObject = null;
            var optionJsonPath = PortablePath.Combine(directoryPath, "option.json");
            if (File.Exists(optionJsonPath))
            {
                optionJsonObject = new JsonObject(JSONParser.FromJson<object>(File.ReadAllText(optionJsonPath)));
            }
            var genericVRoidFiles = vroidFilePaths
                .Select(vroidFilePath => ContainerUtil.Load<ContainerMetaData>(
                    vroidFilePath,
                    Settings.GetDefault(),
                    ContainerMetaData.GetFallbackContainerMetaDataCreator()).genericVRoidFile)
                .ToArray();

            // At least one file exists at this point, so All cannot pass on an empty set.
            if (genericVRoidFiles.All(genericVRoidFile => genericVRoidFile.Type == GenericVRoidFileType.Beta))
            {
                using (var inputData = new MultipleBetaVRoidFileInputData(
                    genericVRoidFiles.Select(genericVRoidFile => genericVRoidFile.Beta),
                    optionJsonObject))
                {
                    actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);
                }
            }
            else if (genericVRoidFiles.Length == 1 && genericVRoidFiles[0].Type == GenericVRoidFileType.V1)
            {
                using (var inputData = new V1VRoidFileInputData(
                    genericVRoidFiles[0].V1))
                {
                    actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);
                }
            }
            else
            {
                // For example, two Beta files and one V1 file report Beta count 2 and V1 count 1.
                throw new InvalidOperationException(
                    "Beta and V1 cannot be mixed. and V1 must be unique:\n" +
                    $"# of Beta vroid files: {genericVRoidFiles.Count(genericVRoidFile => genericVRoidFile.Type == GenericVRoidFileType.Beta)}" +
                    $"# of V1 vroid files: {genericVRoidFiles.Count(genericVRoidFile => genericVRoidFile.Type == GenericVRoidFileType.V1)}");
            }
        }
    }
}
