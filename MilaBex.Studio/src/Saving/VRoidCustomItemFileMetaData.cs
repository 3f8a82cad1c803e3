/*
 * Metadata for custom item files, built from a model file's metadata by keeping only its update
 * version, base model id and avatar category. Clone copies those same three values into a new
 * instance.
 */
using System;
using CyveZo.Common;
using CyveZo.Common.Container;

namespace MilaBex.Studio.Saving
{
    /// <summary>
    /// vrcaファイルのメタデータ。将来の.vrci出力に備え、ファイルのバージョンを入れておく。
    /// </summary>
    [Serializable]
    public sealed class VRoidCustomItemFileMetaData : ContainerMetaData
    {
        public const int currentMetaDataVersion = 2;

        public VRoidCustomItemFileMetaData(AppVersion updateVersion, string baseModelId, string avatarCategory)
            : base(updateVersion, baseModelId, avatarCategory) { }

        /// <summary>
        /// The creation version and model variant type of the source are not carried over.
        /// </summary>
        public static VRoidCustomItemFileMetaData CreateWithVRoidFileMetaData(VRoidFileMetaData vroidFileMetaData)
        {
            return new VRoidCustomItemFileMetaData(vroidFileMetaData.UpdateVRoidVersion,
                vroidFileMetaData.baseModelId, vroidFileMetaData.avatarCategory);
        }

        public VRoidCustomItemFileMetaData Clone()
        {
            return new VRoidCustomItemFileMetaData(UpdateVRoidVersion, baseModelId, avatarCategory);
        }
    }
}
