/*
 * A serializable record of a container's base model id, its avatar category and the app version
 * that last updated it. The version is stored as four flat fields and is exposed as a single
 * AppVersion through UpdateVRoidVersion.
 */
using System;

namespace CyveZo.Common.Container
{
    [Serializable]
    public class ContainerMetaData
    {
        /// <summary>
        /// The constructor writes this into metaDataVersion, so every object built here starts at 2
        /// until deserialization overwrites the field.
        /// </summary>
        public const int currentMetaDataVersion = 2;
        public int metaDataVersion;

        public int updateVroidVersionMajor;
        public int updateVroidVersionMinor;
        public int updateVroidVersionPatch;
        public string updateVroidVersionExtra;

        public string baseModelId;
        public string avatarCategory;

        /// <summary>
        /// Built from the four fields on every read rather than cached; setting it overwrites all
        /// four fields.
        /// </summary>
        public AppVersion UpdateVRoidVersion
        {
            get =>
                AppVersion.CreateWithExtraLegacy(updateVroidVersionMajor, updateVroidVersionMinor,
                    updateVroidVersionPatch,
                    updateVroidVersionExtra);
            set
            {
                updateVroidVersionMajor = value.major;
                updateVroidVersionMinor = value.minor;
                updateVroidVersionPatch = value.patch;
                updateVroidVersionExtra = value.extra;
            }
        }

        protected ContainerMetaData(AppVersion updateVersion, string baseModelId, string avatarCategory)
        {
            metaDataVersion = currentMetaDataVersion;
            this.updateVroidVersionMajor = updateVersion.major;
            this.updateVroidVersionMinor = updateVersion.minor;
            this.updateVroidVersionPatch = updateVersion.patch;
            this.updateVroidVersionExtra = updateVersion.extra;
            this.baseModelId = baseModelId;
            this.avatarCategory = avatarCategory;
        }

        /// <summary>
        /// Returns a factory rather than an instance, so each call of the delegate yields a new
        /// object with version 0.0.0 and the same fixed id and category strings.
        /// </summary>
        public static Func<ContainerMetaData> GetFallbackContainerMetaDataCreator()
        {
            return () => new ContainerMetaData(AppVersion.Create(0, 0, 0), "N00", "N00");
        }
    }
}
