/*
 * Holds one brush's hair parameters as nullable values plus a width curve, and moves them in and
 * out of engine parameter sets. CreateStrokeHairParameter takes a snapshot of the current values
 * into a StrokeHairParameter for a brush hair group. CopyFrom refills the values from an existing
 * BrushHairParameterSet and, when a strand path is given, pulls that strand's curve from the
 * engine. BrushParameterViewModel reads and writes these properties through its Accessor between
 * those two calls.
 */
using MilaBex.Studio.Engine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Curve = CyveZo.Common.Types.Curve;

namespace MilaBex.Studio.HairEditor.DesignEditor.BrushMode.Model
{
    public sealed class BrushParameterModel : IBrushParameterModel
    {
        public HairMaterialReference? MaterialId { get; set; }

        public float? TextureWidthScale { get; set; }

        public float? TextureHeightDistortion { get; set; }

        public float? TextureOffsetX { get; set; }

        public float? PositionOffsetX { get; set; }

        public float? PositionOffsetY { get; set; }

        public float? WidthScale { get; set; }

        public float? ThicknessScale { get; set; }

        public float? TwistAmplitude { get; set; }

        public float? TwistDistortion { get; set; }

        public int? DivisionCount { get; set; }

        public CrossSection? CrossSection { get; set; }

        /// <summary>
        /// This is the only member not wrapped as a nullable value. CreateStrokeHairParameter
        /// passes a CloneDeep result rather than this instance.
        /// </summary>
        public Curve HairWidthCurve { get; set; }

        public StrokeHairParameter CreateStrokeHairParameter(BrushHairGroupPath hairGroupPath)
        {
            // Every field is copied as it stands, nulls included. HairWidthCurveId is always null
            // here, because the curve travels as the separate third argument. A null
            // HairWidthCurve passes on as null.
            return new StrokeHairParameter(hairGroupPath, new BrushHairParameterSet
            {
                HairMaterialReference = this.MaterialId,
                TextureParameterSet = new HairTextureParameterSet
                {
                    TextureWidthScale = this.TextureWidthScale,
                    TextureHeightDistortion = this.TextureHeightDistortion,
                    TextureOffsetX = this.TextureOffsetX
                },
                HairParameterSet = new BrushHairHairParameterSet
                {
                    PositionOffsetX = this.PositionOffsetX,
                    PositionOffsetY = this.PositionOffsetY,
                    WidthScale = this.WidthScale,
                    ThicknessScale = this.ThicknessScale,
                    TwistAmplitude = this.TwistAmplitude,
                    TwistDistortion = this.TwistDistortion,
                    DivisionCount = this.DivisionCount,
                    CrossSection = this.CrossSection,
                    HairWidthCurveId = null
                }
            }, HairWidthCurve?.CloneDeep());
        }

        /// <summary>
        /// The engine is used only for the curve query below, and only when path is not null.
        /// </summary>
        public void CopyFrom(Engine.Model engine, BrushHairStrandPath path, BrushHairParameterSet parameterSet)
        {
            this.MaterialId = parameterSet.HairMaterialReference;
            this.TextureWidthScale = parameterSet.TextureParameterSet.TextureWidthScale;
            this.TextureHeightDistortion = parameterSet.TextureParameterSet.TextureHeightDistortion;
            this.TextureOffsetX = parameterSet.TextureParameterSet.TextureOffsetX;
            this.PositionOffsetX = parameterSet.HairParameterSet.PositionOffsetX;
            this.PositionOffsetY = parameterSet.HairParameterSet.PositionOffsetY;
            this.WidthScale = parameterSet.HairParameterSet.WidthScale;
            this.ThicknessScale = parameterSet.HairParameterSet.ThicknessScale;
            this.TwistAmplitude = parameterSet.HairParameterSet.TwistAmplitude;
            this.TwistDistortion = parameterSet.HairParameterSet.TwistDistortion;
            this.DivisionCount = parameterSet.HairParameterSet.DivisionCount;
            this.CrossSection = parameterSet.HairParameterSet.CrossSection;
            // With a null path the old HairWidthCurve is kept, not cleared. So copying from a bare
            // parameter set leaves the previous curve in place.
            if (path != null)
            {
                this.HairWidthCurve = engine.Context.ExecuteSyncQuery(new GetHairStrandCurveQuery(path));
            }
        }
    }
}
