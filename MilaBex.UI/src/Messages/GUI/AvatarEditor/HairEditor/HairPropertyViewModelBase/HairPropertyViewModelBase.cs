/*
 * Largest flat string holder in the hair editor, with fifty-one strings. They include five group
 * names ending in Parameters, shape settings such as thickness, twist, parting and flow, and reset
 * entries for position, rotation and scale. The single constructor takes every value positionally
 * and assigns it to a getter-only property, so the object never changes after construction. The
 * class is sealed, so no type can derive from it. HairEditor reaches it through its
 * HairPropertyViewModelBase property.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairPropertyViewModelBase
{
    public sealed class HairPropertyViewModelBase
    {
        /// <summary>
        /// AngleForm and AngleWidth open the alphabetical run. A new entry belongs at its sorted
        /// position in both the property list and the constructor so the two stay aligned.
        /// </summary>
        public string AngleForm { get; }
        public string AngleWidth { get; }
        public string BaseHair { get; }
        public string BrushHairGroup { get; }
        public string BrushingBrushHairGroup { get; }
        /// <summary>
        /// BrushHairGroup, BrushingBrushHairGroup and BrushParameters sort case-insensitively,
        /// which is why the -ing name sits between the other two.
        /// </summary>
        public string BrushParameters { get; }
        public string BrushSamplingInterval { get; }
        public string CrossSection { get; }
        public string Curve { get; }
        public string Custom { get; }
        public string DivisionCount { get; }
        public string FlowConvergence { get; }
        public string FlowCurvePointDiff { get; }
        public string FlowCurvePointT { get; }
        public string FlowDirection { get; }
        public string FrontFitness { get; }
        public string GrowFrom { get; }
        /// <summary>
        /// The five names ending in Parameters (Brush, Guide, HairGroup, Hair, Texture) are
        /// independent strings, not containers for the values listed near them.
        /// </summary>
        public string GuideParameters { get; }
        public string Hair { get; }
        public string HairCount { get; }
        public string HairGroup { get; }
        public string HairGroupParameters { get; }
        public string HairParameters { get; }
        public string Height { get; }
        public string Length { get; }
        public string Material { get; }
        public string Offset { get; }
        public string PartingAngle { get; }
        public string PartingBias { get; }
        public string PartingLength { get; }
        /// <summary>
        /// PositionOffsetX/Y and UVCenterX/Y come in pairs. Swapping an X and a Y argument compiles
        /// and just exchanges the two stored strings.
        /// </summary>
        public string PositionOffsetX { get; }
        public string PositionOffsetY { get; }
        public string ResetPosition { get; }
        public string ResetRotate { get; }
        public string ResetScale { get; }
        public string SideFitness { get; }
        public string TextureHeightDistortion { get; }
        public string TextureParameters { get; }
        public string TextureWidthScale { get; }
        public string Thickness { get; }
        /// <summary>
        /// The three ThicknessJitter strings sit side by side and share a type, so they are the
        /// easiest to swap by accident in a positional call.
        /// </summary>
        public string ThicknessJitterAmplitude { get; }
        public string ThicknessJitterFrequency { get; }
        public string ThicknessJitterShift { get; }
        public string ThicknessScale { get; }
        public string TipsCurliness { get; }
        public string TwistAmplitude { get; }
        public string TwistDistortion { get; }
        public string UVCenterX { get; }
        public string UVCenterY { get; }
        public string Width { get; }
        public string WidthScale { get; }
        
        /// <summary>
        /// Fifty-one string parameters, matched one-to-one and in the same order to the properties.
        /// With this many same-typed arguments, named arguments bind each value by name instead of
        /// position, so ordering mistakes cannot occur.
        /// </summary>
        public HairPropertyViewModelBase(string AngleForm, string AngleWidth, string BaseHair, string BrushHairGroup, string BrushingBrushHairGroup, string BrushParameters, string BrushSamplingInterval, string CrossSection, string Curve, string Custom, string DivisionCount, string FlowConvergence, string FlowCurvePointDiff, string FlowCurvePointT, string FlowDirection, string FrontFitness, string GrowFrom, string GuideParameters, string Hair, string HairCount, string HairGroup, string HairGroupParameters, string HairParameters, string Height, string Length, string Material, string Offset, string PartingAngle, string PartingBias, string PartingLength, string PositionOffsetX, string PositionOffsetY, string ResetPosition, string ResetRotate, string ResetScale, string SideFitness, string TextureHeightDistortion, string TextureParameters, string TextureWidthScale, string Thickness, string ThicknessJitterAmplitude, string ThicknessJitterFrequency, string ThicknessJitterShift, string ThicknessScale, string TipsCurliness, string TwistAmplitude, string TwistDistortion, string UVCenterX, string UVCenterY, string Width, string WidthScale)
        {
            // Every line follows the this.X = X form. The prefix is what separates the property
            // from the same-named parameter; dropping it would leave that property null.
            this.AngleForm = AngleForm;
            this.AngleWidth = AngleWidth;
            this.BaseHair = BaseHair;
            this.BrushHairGroup = BrushHairGroup;
            this.BrushingBrushHairGroup = BrushingBrushHairGroup;
            this.BrushParameters = BrushParameters;
            this.BrushSamplingInterval = BrushSamplingInterval;
            this.CrossSection = CrossSection;
            this.Curve = Curve;
            this.Custom = Custom;
            this.DivisionCount = DivisionCount;
            this.FlowConvergence = FlowConvergence;
            this.FlowCurvePointDiff = FlowCurvePointDiff;
            this.FlowCurvePointT = FlowCurvePointT;
            this.FlowDirection = FlowDirection;
            this.FrontFitness = FrontFitness;
            this.GrowFrom = GrowFrom;
            this.GuideParameters = GuideParameters;
            this.Hair = Hair;
            this.HairCount = HairCount;
            this.HairGroup = HairGroup;
            this.HairGroupParameters = HairGroupParameters;
            this.HairParameters = HairParameters;
            this.Height = Height;
            this.Length = Length;
            this.Material = Material;
            this.Offset = Offset;
            this.PartingAngle = PartingAngle;
            this.PartingBias = PartingBias;
            this.PartingLength = PartingLength;
            this.PositionOffsetX = PositionOffsetX;
            this.PositionOffsetY = PositionOffsetY;
            this.ResetPosition = ResetPosition;
            this.ResetRotate = ResetRotate;
            this.ResetScale = ResetScale;
            this.SideFitness = SideFitness;
            this.TextureHeightDistortion = TextureHeightDistortion;
            this.TextureParameters = TextureParameters;
            this.TextureWidthScale = TextureWidthScale;
            this.Thickness = Thickness;
            this.ThicknessJitterAmplitude = ThicknessJitterAmplitude;
            this.ThicknessJitterFrequency = ThicknessJitterFrequency;
            this.ThicknessJitterShift = ThicknessJitterShift;
            this.ThicknessScale = ThicknessScale;
            this.TipsCurliness = TipsCurliness;
            this.TwistAmplitude = TwistAmplitude;
            this.TwistDistortion = TwistDistortion;
            this.UVCenterX = UVCenterX;
            this.UVCenterY = UVCenterY;
            this.Width = Width;
            // This is the final assignment, and no post-processing or defaulting follows, so empty
            // or null strings are kept exactly as passed.
            this.WidthScale = WidthScale;
        }
    }
}
