/*
 * Wraps a single brush hair that has no pair and gives it a deep copy and protobuf conversion.
 * ProceduralHairGroup.ConvertToBrush builds one of these for each converted hair.
 */
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    using Protobuf = CyveZo.Protobuf.Specifics.UnpairedBrushHairGrouplet;

    /// <summary>
    /// Brushのペアを持っていないHairGroupletです
    /// </summary>
    public sealed class UnpairedBrushHairGrouplet : IProtobufConvertibleObject<Protobuf>
    {
        public BrushHair Hair { get; set; }

        public UnpairedBrushHairGrouplet CloneSpecificDeep()
        {
            return new UnpairedBrushHairGrouplet()
            {
                Hair = Hair.CloneSpecificDeep(),
            };
        }

        public Protobuf ToProtobuf()
        {
            return new Protobuf()
            {
                Hair = Hair.ToProtobuf(),
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf serialized)
        {
            // Loading creates a new BrushHair, so the object held before is replaced, not
            // refilled.
            Hair = new BrushHair();
            Hair.FromProtobuf(schemaVersion, serialized.Hair);
        }
    }
}
