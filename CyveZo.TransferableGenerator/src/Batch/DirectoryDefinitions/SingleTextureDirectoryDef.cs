/*
 * Loads single-texture folders. When V1 files are allowed and a .vroid file exists, IterateOne
 * loads the first one as V1 input and returns. Otherwise it needs at least one non-hidden PNG and
 * passes the bytes of the first as single-texture input. A folder with neither throws, and the
 * base class reports it as failed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Container;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.Batch.DirectoryDefinitions
{
    public sealed class SingleTextureDirectoryDef : DirectoryDefBase
    {
        readonly bool _allowV1VRoidFile;

        SingleTextureDirectoryDef(string directoryRelativePath, bool allowV1VRoidFile)
            : base(directoryRelativePath)
        {
            _allowV1VRoidFile = allowV1VRoidFile;
        }

        public static SingleTextureDirectoryDef Create(string directoryRelativePath, bool allowV1VRoidFile = true)
        {
            return new SingleTextureDirectoryDef(directoryRelativePath, allowV1VRoidFile);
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
            // The .vroid check comes first, so a folder holding both a .vroid file and PNG files
            // takes the V1 path. The PNG files are then ignored.
            if (_allowV1VRoidFile && 1 <= vroidFilePaths.Length)
            {
                if (2 <= vroidFilePaths.Length)
                {
                    Debug.LogWarning("More than two .vroid files in " + directoryPath);
                }
                var v1VRoidFilePath = vroidFilePaths.First();
                var genericVRoidFile = ContainerUtil.Load<ContainerMetaData>(
                    v1VRoidFilePath,
                    Settings.GetDefault(),
                    ContainerMetaData.GetFallbackContainerMetaDataCreator()).genericVRoidFile;
                using (var v1InputData = new V1VRoidFileInputData(genericVRoidFile.V1))
                {
                    actionDelegate.Invoke(context, v1InputData, baseName, batchContext.vendorBaseNamePrefix);
                }
                return;
            }

            var pngPaths = Directory.GetFiles(directoryPath)
                .Where(x => x.EndsWith(".png"))
                .Where(x => !Path.GetFileName(x).StartsWith("."))
                .ToArray();
            // Having no PNG is an error, while extra PNG files only produce a warning.
            if (0 == pngPaths.Length)
            {
                throw new System.Exception("No .png file in " + directoryPath);
            }
            if (2 <= pngPaths.Length)
            {
                Debug.LogWarning("More than two .png files in " + directoryPath);
            }

            // Only the first PNG in listing order is read; any others are ignored.
            var singleTexturePngBytes = File.ReadAllBytes(pngPaths.First());
            var inputData = new SingleTextureInputData(
                singleTexturePngBytes);
            actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);
        }
    }
}
