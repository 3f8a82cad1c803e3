/*
 * Metadata for model files. It stores the creating app version as four primitive fields, alongside
 * the update version, base model id and avatar category kept by the base class. VRoidVersion
 * rebuilds an AppVersion from those fields on each read, and Clone round-trips through it. A
 * fallback factory builds placeholder metadata.
 */
using System;
using CyveZo.Common;
using CyveZo.Common.Container;

namespace MilaBex.Studio.Saving
{
    /// <summary>
    /// vroidファイルのメタデータ。将来の.vrmのAdd-On化に備え、ファイルのバージョンを入れておく。
    /// </summary>
    [Serializable]
    public sealed class VRoidFileMetaData : ContainerMetaData
    {
        public const int vroidCurrentMetaDataVersion = 2;
        /// <summary>
        /// The constructor sets this to the current constant every time, so even a clone of older
        /// metadata carries version 2.
        /// </summary>
        public int vroidMetaDataVersion;

        // AppVersionはUnityのJsonUtilityもしくはJson.NETのシリアライズ/デシリアライズで問題が起こるので、展開して中身のプリミティブに保存しておく
        public int vroidVersionMajor;
        public int vroidVersionMinor;
        public int vroidVersionPatch;
        public string vroidVersionExtra;

        /// <summary>
        /// Built anew on each access, so a change to any of the four fields shows up at once.
        /// </summary>
        public AppVersion VRoidVersion => AppVersion.CreateWithExtraLegacy(
            vroidVersionMajor, vroidVersionMinor, vroidVersionPatch, vroidVersionExtra);
        
        public string modelVariantType;

        public VRoidFileMetaData(
            AppVersion createVersion, AppVersion updateVersion, string baseModelId, string avatarCategory, string modelVariantType) : base(updateVersion, baseModelId, avatarCategory)
        {
            vroidMetaDataVersion = vroidCurrentMetaDataVersion;
            this.vroidVersionMajor = createVersion.major;
            this.vroidVersionMinor = createVersion.minor;
            this.vroidVersionPatch = createVersion.patch;
            this.vroidVersionExtra = createVersion.extra;
            this.modelVariantType = modelVariantType;
        }

        public VRoidFileMetaData Clone()
        {
            return new VRoidFileMetaData(VRoidVersion,
                UpdateVRoidVersion, baseModelId, avatarCategory, modelVariantType);
        }

        /// <summary>非公式ツールで作成されたアイテムにも対応するメタデータ</summary>
        public static Func<VRoidFileMetaData> GetFallbackVRoidFileMetaDataCreator()
        {
            // Each call of the returned delegate creates a fresh instance with version 0.0.0 for
            // both creation and update.
            return () => new VRoidFileMetaData(
                createVersion: AppVersion.Create(0, 0, 0), 
                updateVersion: AppVersion.Create(0, 0, 0), 
                baseModelId: "N00",
                avatarCategory: "N00",
                modelVariantType: "F00");
        }
    }
}
