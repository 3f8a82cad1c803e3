/*
 * Holds the positive and negative flag lists of a mesh override entry's condition and copies them
 * to and from Protobuf.MeshOverrideCondition.
 */
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;

namespace CyveZo.Common.AssetTypes
{
    public sealed class MeshOverrideCondition: IProtobufConvertibleObject<Protobuf.MeshOverrideCondition>
    {
        public string[] PositiveFlags { get; set; }
        public string[] NegativeFlags { get; set; }

        public Protobuf.MeshOverrideCondition ToProtobuf()
        {
            var o = new Protobuf.MeshOverrideCondition();
            o.PositiveFlags.AddRange(PositiveFlags);
            o.NegativeFlags.AddRange(NegativeFlags);
            
            return o;
        }

        /// <summary>
        /// The schema version is accepted to fit the shared interface but is not read here.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.MeshOverrideCondition serialized)
        {
            PositiveFlags = serialized.PositiveFlags.ToArray();
            NegativeFlags = serialized.NegativeFlags.ToArray();
        }

        /// <summary>
        /// Both arrays are copied with ToArray, so the clone and its source never share an array.
        /// </summary>
        public MeshOverrideCondition CloneDeep()
        {
            return new MeshOverrideCondition
            {
                PositiveFlags = PositiveFlags.ToArray(),
                NegativeFlags = NegativeFlags.ToArray(),
            };
        }
    }
}
