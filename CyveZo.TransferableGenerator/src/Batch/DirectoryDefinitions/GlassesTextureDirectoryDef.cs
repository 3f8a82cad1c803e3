/*
 * Loads glasses folders into input data. When V1 files are allowed and a .vroid file is present,
 * IterateOne loads the first such file and passes it as V1 input. Otherwise it reads four fixed
 * PNG files: frame_matcap.png, frame.png, lens_matcap.png and lens.png. It passes their bytes to
 * the delegate as glasses texture input. A missing PNG makes ReadAllBytes throw, and the base
 * class reports that folder as failed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Container;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.Batch.DirectoryDefinitions
{
    public sealed class GlassesTextureDirectoryDef : DirectoryDefBase
    {
        readonly bool _allowV1VRoidFile;

        GlassesTextureDirectoryDef(string directoryRelativePath, bool allowV1VRoidFile)
            : base(directoryRelativePath)
        {
            _allowV1VRoidFile = allowV1VRoidFile;
        }

        public static GlassesTextureDirectoryDef Create(string directoryRelativePath, bool allowV1VRoidFile = true)
        {
            return new GlassesTextureDirectoryDef(directoryRelativePath, allowV1VRoidFile);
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
            // With V1 files disallowed, any .vroid files are ignored and the PNG files are
            // required.
            if (_allowV1VRoidFile && 1 <= vroidFilePaths.Length)
            {
                if (2 <= vroidFilePaths.Length)
                {
                    // The warning fires at two or more files, and only the first file in listing
                    // order is used.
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

            // Read order follows the constructor's argument order: frame matcap, frame, lens
            // matcap, lens.
            var glassesFramematCapPngBytes = File.ReadAllBytes(
                PortablePath.Combine(directoryPath, "frame_matcap.png"));
            var glassesFramePngBytes = File.ReadAllBytes(
                PortablePath.Combine(directoryPath, "frame.png"));
            var glassesLensMatCapPngBytes = File.ReadAllBytes(
                PortablePath.Combine(directoryPath, "lens_matcap.png"));
            var glassesLensPngBytes = File.ReadAllBytes(
                PortablePath.Combine(directoryPath, "lens.png"));
            var inputData = new GlassesTexturesInputData(
                glassesFramematCapPngBytes,
                glassesFramePngBytes,
                glassesLensMatCapPngBytes,
                glassesLensPngBytes);
            actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);
        }
    }
}
