/*
 * Loads folders holding a texture with a normal map. When V1 files are allowed and a .vroid file
 * exists, IterateOne loads the first one as V1 input and returns. Otherwise it reads the fixed
 * files texture.png and normal_map.png and passes their bytes to the delegate. If either file is
 * missing, ReadAllBytes throws and the folder is reported as failed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Container;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.Batch.DirectoryDefinitions
{
    public sealed class TextureWithNormalMapDirectoryDef : DirectoryDefBase
    {
        readonly bool _allowV1VRoidFile;

        TextureWithNormalMapDirectoryDef(string directoryRelativePath, bool allowV1VRoidFile)
            : base(directoryRelativePath)
        {
            _allowV1VRoidFile = allowV1VRoidFile;
        }

        public static TextureWithNormalMapDirectoryDef Create(string directoryRelativePath, bool allowV1VRoidFile = true)
        {
            return new TextureWithNormalMapDirectoryDef(directoryRelativePath, allowV1VRoidFile);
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
            // The .vroid file wins over the PNG files when both are present. With V1 files
            // disallowed, the PNG pair is always required.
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

            // Both names are fixed. Other PNG files in the folder are ignored, and the texture is
            // read before the normal map.
            var texturePngBytes = File.ReadAllBytes(PortablePath.Combine(directoryPath, "texture.png"));
            var normalMapPngBytes = File.ReadAllBytes(PortablePath.Combine(directoryPath, "normal_map.png"));
            var inputData = new TextureWithNormalMapInputData(
                texturePngBytes,
                normalMapPngBytes);
            actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);
        }
    }
}
