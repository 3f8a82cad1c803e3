/*
 * JSON metadata stored as v1customitem/meta.json: version numbers, the root transferable group's
 * identifying strings, and a display name. Unity's JsonUtility reads and writes the public fields.
 * The constructor stamps the current version constants, and Migrate upgrades a loaded instance in
 * place.
 */
using System;
using UnityEngine;

namespace CyveZo.Common.Container
{
    [Serializable]
    public sealed class CustomItemMetaData
    {
        public const int currentCustomItemMetaDataVersion = 2;
        public const int currentCustomItemSchemaVersion = 2;

        /// <summary>
        /// Encoding version 1 is the only value LoadCustomItem accepts.
        /// </summary>
        public const int unencryptedCustomItemEncodingVersion = 1;

        public int customItemMetaDataVersion;
        public int customItemSchemaVersion;
        public int customItemBinEncodingVersion;
        public string rootTransferableGroupResourceName;
        public string rootTransferableGroupId;
        public string rootTransferableGroupRevision;
        public string rootTransferableGroupTypeId;
        public string displayName;

        public CustomItemMetaData(string rootTransferableGroupResourceName,
            string rootTransferableGroupId,
            string rootTransferableGroupRevision,
            string rootTransferableGroupTypeId,
            string displayName)
        {
            this.customItemMetaDataVersion = currentCustomItemMetaDataVersion;
            this.customItemSchemaVersion = currentCustomItemSchemaVersion;
            this.customItemBinEncodingVersion = unencryptedCustomItemEncodingVersion;
            this.rootTransferableGroupResourceName = rootTransferableGroupResourceName;
            this.rootTransferableGroupId = rootTransferableGroupId;
            this.rootTransferableGroupRevision = rootTransferableGroupRevision;
            this.rootTransferableGroupTypeId = rootTransferableGroupTypeId;
            this.displayName = displayName;
        }

        /// <summary>
        /// Fills a blank display name by passing the root group's type id to the callback. If the
        /// result is also blank, it logs an exception and keeps that result rather than throwing. A
        /// metadata version below 2 is raised to 2; the schema version is left unchanged.
        /// </summary>
        public void Migrate(Func<string, string> getDefaultDisplayName)
        {
            // Whitespace-only names count as missing, as do null and empty ones.
            if (string.IsNullOrWhiteSpace(displayName))
            {
                displayName = getDefaultDisplayName.Invoke(rootTransferableGroupTypeId);
                if (string.IsNullOrWhiteSpace(displayName))
                {
                    Debug.LogException(new Exception($"{rootTransferableGroupTypeId} Category name not found"));
                }
            }

            if (customItemMetaDataVersion < 2)
            {
                customItemMetaDataVersion = 2;
            }
        }
    }
}
