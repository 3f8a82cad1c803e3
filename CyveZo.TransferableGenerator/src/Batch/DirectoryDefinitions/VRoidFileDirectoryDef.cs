/*
 * Loads folders holding one .vroid file. IterateOne requires at least one non-hidden .vroid file
 * and warns when there are more. It loads only the first file in listing order. It then wraps it
 * as Beta or V1 input according to its type, invokes the delegate, and disposes the input
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Container;
using CyveZo.Common.VRoidFileModelData;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.Batch.DirectoryDefinitions
{
    public sealed class VRoidFileDirectoryDef : DirectoryDefBase
    {
        VRoidFileDirectoryDef(string directoryRelativePath)
            : base(directoryRelativePath)
        {
        }

        public static VRoidFileDirectoryDef Create(string directoryRelativePath)
        {
            return new VRoidFileDirectoryDef(directoryRelativePath);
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
            // An empty folder is an error here; this type has no fallback.
            if (0 == vroidFilePaths.Length)
            {
                throw new Exception("No .vroid file in " + directoryPath);
            }
            // Extra files only produce a warning, and they are never loaded.
            if (2 <= vroidFilePaths.Length)
            {
                Debug.LogWarning("More than two .vroid files in " + directoryPath);
            }
            var genericVRoidFile = ContainerUtil.Load<ContainerMetaData>(
                vroidFilePaths.First(),
                Settings.GetDefault(),
                ContainerMetaData.GetFallbackContainerMetaDataCreator()).genericVRoidFile;
            // The input type follows the loaded file's own type, not the folder it came from.
            switch (genericVRoidFile.Type)
            {
                case GenericVRoidFileType.Beta:
                    using (var inputData = new BetaVRoidFileInputData(genericVRoidFile.Beta))
                    {
                        actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);
                    }
                    break;
                case GenericVRoidFileType.V1:
                    using (var inputData = new V1VRoidFileInputData(genericVRoidFile.V1))
                    {
                        actionDelegate.Invoke(context, inputData, baseName, batchContext.vendorBaseNamePrefix);
                    }
                    break;
                default:
                    // Any type other than Beta or V1 fails the folder.
                    throw new InvalidOperationException();
            }
        }
    }
}
