/*
 * Holds two brush hair strands as a pair, with lookups by strand id and a way to split the pair
 * into two unpaired grouplets. Clone, ToProtobuf and FromProtobuf each handle Hair0 and then Hair1
 * through the BrushHair methods. Both strands must therefore be non-null before cloning or
 * serializing.
 */
using System;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class PairedBrushHairGrouplet 
        : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet>
    {
        public BrushHair Hair0 { get; set; }
        public BrushHair Hair1 { get; set; }

        public PairedBrushHairGrouplet CloneSpecificDeep()
        {
            return new PairedBrushHairGrouplet
            {
                Hair0 = this.Hair0.CloneSpecificDeep(),
                Hair1 = this.Hair1.CloneSpecificDeep(),
            };
        }

        public CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet ToProtobuf()
        {
            return new CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet
            {
                Hair0 = this.Hair0.ToProtobuf(),
                Hair1 = this.Hair1.ToProtobuf(),
            };
        }

        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.PairedBrushHairGrouplet serialized)
        {
            this.Hair0 = new BrushHair();
            this.Hair0.FromProtobuf(schemaVersion, serialized.Hair0);
            this.Hair1 = new BrushHair();
            this.Hair1.FromProtobuf(schemaVersion, serialized.Hair1);
        }

        /// <summary>
        /// Hair0 is tested first, so if both strands share an id, Hair0 is returned; an id found in
        /// neither strand throws ArgumentException.
        /// </summary>
        public BrushHair FindHairStrand(string hairStrandId)
        {
            if (this.Hair0.Id == hairStrandId) return this.Hair0;
            if (this.Hair1.Id == hairStrandId) return this.Hair1;
            throw new ArgumentException($"No hair strand: {hairStrandId} in hair grouplet");
        }

        /// <summary>
        /// Returns the partner of the matching strand, with the same test order and failure as
        /// FindHairStrand.
        /// </summary>
        public BrushHair FindOppositeHairStrand(string hairStrandId)
        {
            if (this.Hair0.Id == hairStrandId) return this.Hair1;
            if (this.Hair1.Id == hairStrandId) return this.Hair0;
            throw new ArgumentException($"No hair strand: {hairStrandId} in hair grouplet");
        }

        /// <summary>
        /// Only the strand whose id equals primaryStrandId keeps primaryGroupletId; the other gets
        /// a new 32-hex-digit GUID id, and if neither matches, both get new ids. The BrushHair
        /// objects are handed over rather than cloned, so this pair and the new grouplets share
        /// them.
        /// </summary>
        public (BrushHairGrouplet, BrushHairGrouplet) BreakIntoUnpairedGrouplets(string primaryGroupletId, string primaryStrandId)
        {
            var hair0Grouplet = BrushHairGrouplet.CreateUnpaired(
                Hair0.Id == primaryStrandId ? primaryGroupletId : Guid.NewGuid().ToString("N"),
                null,
                new UnpairedBrushHairGrouplet
                {
                    Hair = this.Hair0,
                });
            var hair1Grouplet = BrushHairGrouplet.CreateUnpaired(
                Hair1.Id == primaryStrandId ? primaryGroupletId : Guid.NewGuid().ToString("N"),
                null,
                new UnpairedBrushHairGrouplet
                {
                    Hair = this.Hair1,
                });

            return (hair0Grouplet, hair1Grouplet);
        }
    }
}
