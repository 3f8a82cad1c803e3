/*
 * Carries the eighteen numeric parameters of a procedural hair form, grouped into main, thickness
 * jitter, parting, tips and flow bundles, and converts them to and from the matching protobuf
 * message. Clone, ToProtobuf and FromProtobuf list the same fields in the same bundle order. All
 * of them are plain value types, so a field-by-field copy is a complete deep copy. Nothing
 * validates or clamps values, and any float, including a negative value or NaN, passes through
 * unchanged.
 */
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// A new field must be added to all three methods and to the message; a field left out of any
    /// of them silently falls back to its default on a clone or a round trip.
    /// </summary>
    public sealed class ProceduralFormParameterSet
        : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.ProceduralFormParameterSet>
    {
        // MainBundle
        public float Length { get; set; }
        /// <summary>
        /// AngleFrom and AngleWidth are stored as separate values; nothing here keeps them in a
        /// range or relates one to the other.
        /// </summary>
        public float AngleFrom { get; set; }
        public float AngleWidth { get; set; }
        public float UvCenterX { get; set; }
        public float UvCenterY { get; set; }
        /// <summary>
        /// HairCount is the only integer among the parameters, and it is copied without checks, so
        /// a zero or negative count is kept.
        /// </summary>
        public int HairCount { get; set; }
        public float GrowFrom { get; set; }

        // ThicknessJitterBundle
        public float ThicknessJitterAmplitude { get; set; }
        public float ThicknessJitterFrequency { get; set; }
        public float ThicknessJitterShift { get; set; }

        // PartingBundle
        public float PartingLength { get; set; }
        public float PartingAngle { get; set; }
        public float PartingBias { get; set; }

        // TipsBundle
        public float TipsCurliness { get; set; }

        // FlowBundle
        public float FlowDirection { get; set; }
        /// <summary>
        /// The four flow values are independent of each other here, and FlowCurvePointT is not
        /// clamped to any interval.
        /// </summary>
        public float FlowConvergence { get; set; }
        public float FlowCurvePointDiff { get; set; }
        public float FlowCurvePointT { get; set; }

        /// <summary>
        /// Every value is a float or an int, so plain assignment already gives a clone that shares
        /// nothing with this instance.
        /// </summary>
        public ProceduralFormParameterSet CloneSpecificDeep()
        {
            return new ProceduralFormParameterSet
            {
                // MainBundle
                Length = this.Length,
                AngleFrom = this.AngleFrom,
                AngleWidth = this.AngleWidth,
                UvCenterX = this.UvCenterX,
                UvCenterY = this.UvCenterY,
                HairCount = this.HairCount,
                GrowFrom = this.GrowFrom,

                // ThicknessJitterBundle
                ThicknessJitterAmplitude = this.ThicknessJitterAmplitude,
                ThicknessJitterFrequency = this.ThicknessJitterFrequency,
                ThicknessJitterShift = this.ThicknessJitterShift,

                // PartingBundle
                PartingLength = this.PartingLength,
                PartingAngle = this.PartingAngle,
                PartingBias = this.PartingBias,

                // TipsBundle
                TipsCurliness = this.TipsCurliness,

                // FlowBundle
                FlowDirection = this.FlowDirection,
                FlowConvergence = this.FlowConvergence,
                FlowCurvePointDiff = this.FlowCurvePointDiff,
                FlowCurvePointT = this.FlowCurvePointT,
            };
        }

        /// <summary>
        /// Builds a new message on each call, so later changes to this object do not reach a
        /// message returned earlier.
        /// </summary>
        public CyveZo.Protobuf.Specifics.ProceduralFormParameterSet ToProtobuf()
        {
            return new CyveZo.Protobuf.Specifics.ProceduralFormParameterSet
            {
                // MainBundle
                Length = this.Length,
                AngleFrom = this.AngleFrom,
                AngleWidth = this.AngleWidth,
                UvCenterX = this.UvCenterX,
                UvCenterY = this.UvCenterY,
                HairCount = this.HairCount,
                GrowFrom = this.GrowFrom,

                // ThicknessJitterBundle
                ThicknessJitterAmplitude = this.ThicknessJitterAmplitude,
                ThicknessJitterFrequency = this.ThicknessJitterFrequency,
                ThicknessJitterShift = this.ThicknessJitterShift,

                // PartingBundle
                PartingLength = this.PartingLength,
                PartingAngle = this.PartingAngle,
                PartingBias = this.PartingBias,

                // TipsBundle
                TipsCurliness = this.TipsCurliness,

                // FlowBundle
                FlowDirection = this.FlowDirection,
                FlowConvergence = this.FlowConvergence,
                FlowCurvePointDiff = this.FlowCurvePointDiff,
                FlowCurvePointT = this.FlowCurvePointT,
            };
        }

        /// <summary>
        /// schemaVersion is ignored, so every version reads all eighteen fields; a field absent
        /// from older data takes whatever default the message reports for it. A null message throws
        /// on the first read.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.ProceduralFormParameterSet serialized)
        {
            // MainBundle
            this.Length = serialized.Length;
            this.AngleFrom = serialized.AngleFrom;
            this.AngleWidth = serialized.AngleWidth;
            this.UvCenterX = serialized.UvCenterX;
            this.UvCenterY = serialized.UvCenterY;
            this.HairCount = serialized.HairCount;
            this.GrowFrom = serialized.GrowFrom;

            // ThicknessJitterBundle
            this.ThicknessJitterAmplitude = serialized.ThicknessJitterAmplitude;
            this.ThicknessJitterFrequency = serialized.ThicknessJitterFrequency;
            this.ThicknessJitterShift = serialized.ThicknessJitterShift;

            // PartingBundle
            this.PartingLength = serialized.PartingLength;
            this.PartingAngle = serialized.PartingAngle;
            this.PartingBias = serialized.PartingBias;

            // TipsBundle
            this.TipsCurliness = serialized.TipsCurliness;

            // FlowBundle
            this.FlowDirection = serialized.FlowDirection;
            this.FlowConvergence = serialized.FlowConvergence;
            this.FlowCurvePointDiff = serialized.FlowCurvePointDiff;
            this.FlowCurvePointT = serialized.FlowCurvePointT;
        }
    }
}
