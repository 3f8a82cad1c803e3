/*
 * Loads clothing folders into input data. The base class calls IterateOne once for each matching
 * subfolder. IterateOne loads every non-hidden .vroid file in the folder and looks for a body
 * alpha mask, first in the folder and then as a default in its parent. If all loaded files are
 * Beta, it builds Beta clothing input with an optional body overlay. If there is exactly one V1
 * file, it builds V1 input with the mask. Any other mix throws. Each input object is disposed once
 * the delegate returns.
 */
using System;
using System.IO;
using System.Linq;
using CyveZo.Common;
using CyveZo.Common.Container;
using CyveZo.Common.VRoidFileModelData;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.Batch.DirectoryDefinitions
{
    public sealed class ClothingVRoidFileDirectoryDef : DirectoryDefBase
    {
        /// <summary>
        /// When false, a folder with no .vroid files throws. Create always uses the default of
        /// true, so empty folders are accepted.
        /// </summary>
        readonly bool _allowNoVRoidFile;

        ClothingVRoidFileDirectoryDef(string directoryRelativePath, bool allowNoVRoidFile = true)
            : base(directoryRelativePath)
        {
            _allowNoVRoidFile = allowNoVRoidFile;
        }

        public static ClothingVRoidFileDirectoryDef Create(string directoryRelativePath)
        {
            return new ClothingVRoidFileDirectoryDef(directoryRelativePath);
        }

        protected override void IterateOne(
            Context context,
            BatchContext batchContext,
            ActionDelegate actionDelegate,
            string directoryPath,
            string baseName)
        {
            // Keeps names ending in ".vroid" and skips files whose name starts with a dot, such as
            // hidden files.
            var vroidFilePaths = Directory.GetFiles(directoryPath)
                .Where(x => x.EndsWith(".vroid"))
                .Where(x => !Path.GetFileName(x).StartsWith("."))
                .ToArray();
            if (vroidFilePaths.Length == 0 && !_allowNoVRoidFile)
            {
                throw new Exception("No .vroid file in " + directoryPath);
            }

            // Lookup order is the folder's body_alpha_mask.png, then the parent's
            // default_body_alpha_mask.png, and otherwise null.
            byte[] bodyAlphaMask = null;
            {
                var filePath = PortablePath.Combine(directoryPath, "body_alpha_mask.png");
                if (File.Exists(filePath))
                {
                    bodyAlphaMask = File.ReadAllBytes(filePath);
                }
                else
                {
                    // GetDirectoryName returns null for a root path, so the default mask is looked
                    // up only when a parent exists.
                    var parentPath = Path.GetDirectoryName(directoryPath);
                    if (!(parentPath is null))
                    {
                        var defaultFilePath = PortablePath.Combine(parentPath, "default_body_alpha_mask.png");
                        if (File.Exists(defaultFilePath))
                        {
                            bodyAlphaMask = File.ReadAllBytes(defaultFilePath);
                        }
                    }
                }
            }
            // Every .vroid file is fully loaded before the type check, so one unreadable file
            // fails the whole folder.
            var genericVRoidFiles = vroidFilePaths
                .Select(vroidFilePath => ContainerUtil.Load<ContainerMetaData>(
                    vroidFilePath,
                    Settings.GetDefault(),
                    ContainerMetaData.GetFallbackContainerMetaDataCreator()).genericVRoidFile)
                .ToArray();
            // All over an empty array is true, so a folder with no .vroid files (allowed by
            // default) takes this branch with an empty Beta sequence.
            if (genericVRoidFiles.All(genericVRoidFile => genericVRoidFile.Type == GenericVRoidFileType.Beta))
            {
                // The body overlay is read only here; V1 input never receives one.
                byte[] bodyOverlay = null;
                {
                    var filePath = PortablePath.Combine(directoryPath, "body_overlay.png");
                    if (File.Exists(filePath))
                    {
                        bodyOverlay = File.ReadAllBytes(filePath);
                    }
                }
                using (var inputData = new ClothingBetaVRoidFileInputData(
                    genericVRoidFiles.Select(genericVRoidFile => genericVRoidFile.Beta),
                    bodyAlphaMask,
                    bodyOverlay))
                {
                    actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);
                }
            }
            else if (genericVRoidFiles.Length == 1 && genericVRoidFiles[0].Type == GenericVRoidFileType.V1)
            {
                using (var inputData = new V1VRoidFileWithAlphaMaskInputData(
                    genericVRoidFiles[0].V1,
                    bodyAlphaMask))
                {
                    actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);
                }
            }
            else
            {
                // Reached for a mix of types or for several V1 files. For example, two V1 files
                // and no Beta files report Beta count 0 and V1 count 2.
                throw new InvalidOperationException(
                    "Beta and V1 cannot be mixed. and V1 must be unique:\n" +
                    $"# of Beta vroid files: {genericVRoidFiles.Count(genericVRoidFile => genericVRoidFile.Type == GenericVRoidFileType.Beta)}" +
                    $"# of V1 vroid files: {genericVRoidFiles.Count(genericVRoidFile => genericVRoidFile.Type == GenericVRoidFileType.V1)}");
            }
        }
    }
}
