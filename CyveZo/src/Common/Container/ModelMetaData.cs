/*
 * JSON record written to v1model/meta.json. A new instance sets version 1 for both the metadata
 * and the model encoding, the only encoding Load accepts.
 */
using System;
using UnityEngine;

namespace CyveZo.Common.Container
{
    [Serializable]
    public sealed class ModelMetaData
    {
        public const int currentModelMetaDataVersion = 1;

        public const int unencryptedModelEncodingVersion = 1;

        public int modelMetaDataVersion;
        public int modelBinEncodingVersion;

        public ModelMetaData()
        {
            modelMetaDataVersion = currentModelMetaDataVersion;
            modelBinEncodingVersion = unencryptedModelEncodingVersion;
        }
    }
}
