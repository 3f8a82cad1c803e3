/*
 * Holds one string per named parameter in an object that ParameterModel exposes as its name
 * property, for example ParameterModel.name.ArmLength. The constructor takes every value by
 * position and stores each in the get-only property of the same name, after which the object never
 * changes. Nothing is validated, trimmed or derived, so a null or empty argument is returned
 * exactly as it was passed. Properties, parameters and assignments share one order: alphabetical
 * ignoring case, with the underscore-prefixed entries first. That shared order is what keeps the
 * three long lists easy to match up.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Category.ParameterModel.name
{
    /// <summary>
    /// The class is sealed, has only get-only properties and has no methods, so an instance keeps
    /// the values it was constructed with for its whole lifetime.
    /// </summary>
    public sealed class name
    {
        /// <summary>
        /// The _01 and _02 prefixes make these names legal, because a C# identifier may not begin
        /// with a digit, and the underscore also sorts them ahead of AdamsApple. There are five _01
        /// entries and five _02 entries.
        /// </summary>
        public string _01AccessoryTieKnotWidth
        {
            get;
        }

        /// <summary>
        /// Spelled Neckiln here, so readers must use this exact name. In the alphabetical order it
        /// comes before _01AccessoryTieNecklinePositionY because Necki sorts before Neckl.
        /// </summary>
        public string _01AccessoryTieNeckilnePositionSlide
        {
            get;
        }

        public string _01AccessoryTieNecklinePositionY
        {
            get;
        }

        public string _01AccessoryTieNecklineWidth
        {
            get;
        }

        public string _01AccessoryTieTieWidth
        {
            get;
        }

        /// <summary>
        /// Independent of _01AccessoryTieNecklineWidth despite the shared suffix, since each has
        /// its own constructor parameter. Both are strings, so a call that swaps the two still
        /// compiles and stores each value under the other name.
        /// </summary>
        public string _02AccessoryTieNecklineWidth
        {
            get;
        }

        public string _02AccessoryTiePositionSlide
        {
            get;
        }

        public string _02AccessoryTiePositionY
        {
            get;
        }

        /// <summary>
        /// Left and right loops are two separate strings. Nothing here mirrors one into the other,
        /// so both arguments must be supplied.
        /// </summary>
        public string _02AccessoryTieTightenLeftLoop
        {
            get;
        }

        public string _02AccessoryTieTightenRightLoop
        {
            get;
        }

        /// <summary>
        /// First unprefixed entry. From here the list runs alphabetically to WholeBodyScale, and
        /// the constructor parameters and assignment lines follow exactly the same sequence.
        /// </summary>
        public string AdamsApple
        {
            get;
        }

        public string ArmLength
        {
            get;
        }

        public string BodySuitNeckThickness
        {
            get;
        }

        public string BodySuitNeckWidth
        {
            get;
        }

        /// <summary>
        /// The six Bust entries sit together only because of the alphabetical order. The class has
        /// no nested grouping, so each is reached directly, as in name.BustSize.
        /// </summary>
        public string BustDirectionX
        {
            get;
        }

        public string BustDirectionY
        {
            get;
        }

        public string BustPos
        {
            get;
        }

        public string BustShape
        {
            get;
        }

        public string BustSize
        {
            get;
        }

        public string BustThickness
        {
            get;
        }

        public string CheekPosZ
        {
            get;
        }

        /// <summary>
        /// ChinTipPosY, ChinTipPosZ and ChinTipScaleX below are three separate values. An axis
        /// suffix such as Y or Z is part of the name only and adds no structure.
        /// </summary>
        public string ChinDown
        {
            get;
        }

        public string ChinRoundness
        {
            get;
        }

        public string ChinTipPosY
        {
            get;
        }

        public string ChinTipPosZ
        {
            get;
        }

        public string ChinTipScaleX
        {
            get;
        }

        public string ClavicleLow
        {
            get;
        }

        /// <summary>
        /// The Ear entries sort among themselves by suffix: Direction, Off, Round, Size, TipPosY,
        /// TipWide. A new Ear entry belongs at its sorted place among these.
        /// </summary>
        public string EarDirection
        {
            get;
        }

        public string EarOff
        {
            get;
        }

        public string EarRound
        {
            get;
        }

        public string EarSize
        {
            get;
        }

        public string EarTipPosY
        {
            get;
        }

        public string EarTipWide
        {
            get;
        }

        public string EyebrowDistance
        {
            get;
        }

        /// <summary>
        /// EyebrowFemale and EyebrowMale are two stored strings, not one value picked by a flag,
        /// and no member here chooses between them. The same Female and Male split appears for
        /// EyeShape, FaceContour, FaceShape, HeadShape, MouthShape and Nose.
        /// </summary>
        public string EyebrowFemale
        {
            get;
        }

        public string EyebrowHeight
        {
            get;
        }

        public string EyebrowMale
        {
            get;
        }

        public string EyebrowPosZ
        {
            get;
        }

        /// <summary>
        /// EyebrowRotate and EyebrowRotateY differ only by the trailing Y and are adjacent
        /// parameters of the same type. A positional call that swaps them compiles without any
        /// warning.
        /// </summary>
        public string EyebrowRotate
        {
            get;
        }

        public string EyebrowRotateY
        {
            get;
        }

        public string EyebrowScaleX
        {
            get;
        }

        public string EyebrowScaleY
        {
            get;
        }

        public string EyebrowTilt
        {
            get;
        }

        /// <summary>
        /// Comes after EyebrowTilt because the ordering ignores case, so Eyeb sorts before EyeC.
        /// EyeCenterPosYDown and EyeCenterPosYUp are stored separately, and neither is derived from
        /// EyeCenterPosY.
        /// </summary>
        public string EyeCenterPosY
        {
            get;
        }

        public string EyeCenterPosYDown
        {
            get;
        }

        public string EyeCenterPosYUp
        {
            get;
        }

        public string EyeInsidePosY
        {
            get;
        }

        public string EyeInsideSuppressCurve
        {
            get;
        }

        /// <summary>
        /// It sorts after EyeInsideSuppressCurve and before EyelashLow because j precedes l when
        /// case is ignored.
        /// </summary>
        public string EyeJitome
        {
            get;
        }

        public string EyelashLow
        {
            get;
        }

        public string EyelidStraightLower
        {
            get;
        }

        public string EyelidStraightUpper
        {
            get;
        }

        public string EyeOutsidePosY
        {
            get;
        }

        /// <summary>
        /// EyePosX and EyePosY form a pair, like EyeSizeX and EyeSizeY further on. Each axis is its
        /// own string and its own constructor argument.
        /// </summary>
        public string EyePosX
        {
            get;
        }

        public string EyePosY
        {
            get;
        }

        public string EyeRotate
        {
            get;
        }

        public string EyeShapeFemale
        {
            get;
        }

        public string EyeShapeMale
        {
            get;
        }

        public string EyeSizeX
        {
            get;
        }

        public string EyeSizeY
        {
            get;
        }

        public string EyeTareme
        {
            get;
        }

        public string FaceContourFemale
        {
            get;
        }

        public string FaceContourMale
        {
            get;
        }

        public string FacelinePosY
        {
            get;
        }

        public string FacelinePosZ
        {
            get;
        }

        public string FaceShapeFemale
        {
            get;
        }

        public string FaceShapeMale
        {
            get;
        }

        public string FigureSizeY
        {
            get;
        }

        public string FingerThickness
        {
            get;
        }

        public string FootSize
        {
            get;
        }

        public string FullCheeked
        {
            get;
        }

        /// <summary>
        /// A separate required argument next to FullCheeked. The constructor has no optional
        /// parameters, so this value must be passed too, and a null passed here is stored as null.
        /// </summary>
        public string FullCheekedTestVersion
        {
            get;
        }

        public string HandSize
        {
            get;
        }

        public string HeadShapeFemale
        {
            get;
        }

        public string HeadShapeMale
        {
            get;
        }

        /// <summary>
        /// HeadSize and HeadSizeX are distinct properties. The shorter name sorts first because a
        /// name comes before any longer name that extends it.
        /// </summary>
        public string HeadSize
        {
            get;
        }

        public string HeadSizeX
        {
            get;
        }

        /// <summary>
        /// Height is split three ways (Female, Male and Neutral), whereas the other gendered
        /// entries have only two. All three are stored, and none is picked here.
        /// </summary>
        public string HeightFemale
        {
            get;
        }

        public string HeightMale
        {
            get;
        }

        public string HeightNeutral
        {
            get;
        }

        public string IrisDistance
        {
            get;
        }

        public string IrisGazeY
        {
            get;
        }

        public string IrisScaleX
        {
            get;
        }

        public string IrisScaleY
        {
            get;
        }

        public string JawZ
        {
            get;
        }

        public string LegLength
        {
            get;
        }

        public string LipsFlat
        {
            get;
        }

        /// <summary>
        /// The four LipsThick entries form a grid of 1 and 2 by Lower and Upper. Within each number
        /// Lower sorts before Upper, the same rule the Tooth entries follow.
        /// </summary>
        public string LipsThick1Lower
        {
            get;
        }

        public string LipsThick1Upper
        {
            get;
        }

        public string LipsThick2Lower
        {
            get;
        }

        public string LipsThick2Upper
        {
            get;
        }

        public string MandibleSize
        {
            get;
        }

        /// <summary>
        /// Easily confused with MouthCornersY on the next property. The two differ by one segment,
        /// share a type and are adjacent arguments, so a mix-up at the call site compiles.
        /// </summary>
        public string MouthCornerPosY
        {
            get;
        }

        public string MouthCornersY
        {
            get;
        }

        public string MouthPosY
        {
            get;
        }

        public string MouthShapeFemale
        {
            get;
        }

        public string MouthShapeMale
        {
            get;
        }

        public string MouthSizeX
        {
            get;
        }

        /// <summary>
        /// MouthSkinFung, MouthSkinFungL and MouthSkinFungR are three independent strings. The
        /// plain name is not built from the left and right values.
        /// </summary>
        public string MouthSkinFung
        {
            get;
        }

        public string MouthSkinFungL
        {
            get;
        }

        public string MouthSkinFungR
        {
            get;
        }

        public string MouthZ
        {
            get;
        }

        public string NeckLength
        {
            get;
        }

        public string NeckScaleX
        {
            get;
        }

        public string NeckScaleZ
        {
            get;
        }

        public string NoseBottomPosY
        {
            get;
        }

        public string NoseBottomPosZ
        {
            get;
        }

        public string NoseBridgeScaleX
        {
            get;
        }

        public string NoseCurve
        {
            get;
        }

        public string NoseFemale
        {
            get;
        }

        public string NoseMale
        {
            get;
        }

        public string NosePosY
        {
            get;
        }

        public string NoseRootLow
        {
            get;
        }

        /// <summary>
        /// NoseScale and NoseSize, like NoseWide and NoseWidth below, are separate properties whose
        /// names differ by a few letters. Check the exact name when reading one.
        /// </summary>
        public string NoseScale
        {
            get;
        }

        public string NoseSize
        {
            get;
        }

        public string NoseWholePosY
        {
            get;
        }

        public string NoseWide
        {
            get;
        }

        public string NoseWidth
        {
            get;
        }

        public string NoseWingScaleX
        {
            get;
        }

        public string ShoulderBreadth
        {
            get;
        }

        public string SinciputPosY
        {
            get;
        }

        /// <summary>
        /// The Tooth entries follow one pattern: a plain name, then Lower, then Upper, for each of
        /// Fung1, Fung2, Fung3, Hide and Short. That makes fifteen properties, each a separate
        /// constructor argument.
        /// </summary>
        public string ToothFung1
        {
            get;
        }

        public string ToothFung1Lower
        {
            get;
        }

        public string ToothFung1Upper
        {
            get;
        }

        public string ToothFung2
        {
            get;
        }

        public string ToothFung2Lower
        {
            get;
        }

        public string ToothFung2Upper
        {
            get;
        }

        public string ToothFung3
        {
            get;
        }

        public string ToothFung3Lower
        {
            get;
        }

        public string ToothFung3Upper
        {
            get;
        }

        public string ToothHide
        {
            get;
        }

        public string ToothHideLower
        {
            get;
        }

        public string ToothHideUpper
        {
            get;
        }

        public string ToothShort
        {
            get;
        }

        public string ToothShortLower
        {
            get;
        }

        public string ToothShortUpper
        {
            get;
        }

        public string WaistLength
        {
            get;
        }

        public string WaistWidth
        {
            get;
        }

        /// <summary>
        /// Last property and last constructor parameter. An entry added after it keeps the order
        /// only if its name sorts after WholeBodyScale.
        /// </summary>
        public string WholeBodyScale
        {
            get;
        }

        /// <summary>
        /// Takes all 139 values by position in declaration order, with no defaults and no
        /// overloads, so every call must pass each one. Because all are strings, the compiler
        /// cannot detect misplaced arguments; naming them at the call site makes the mapping
        /// explicit. Parameter names equal property names, which is why each assignment below uses
        /// this.
        /// </summary>
        public name(string _01AccessoryTieKnotWidth, string _01AccessoryTieNeckilnePositionSlide, string _01AccessoryTieNecklinePositionY, string _01AccessoryTieNecklineWidth, string _01AccessoryTieTieWidth, string _02AccessoryTieNecklineWidth, string _02AccessoryTiePositionSlide, string _02AccessoryTiePositionY, string _02AccessoryTieTightenLeftLoop, string _02AccessoryTieTightenRightLoop, string AdamsApple, string ArmLength, string BodySuitNeckThickness, string BodySuitNeckWidth, string BustDirectionX, string BustDirectionY, string BustPos, string BustShape, string BustSize, string BustThickness, string CheekPosZ, string ChinDown, string ChinRoundness, string ChinTipPosY, string ChinTipPosZ, string ChinTipScaleX, string ClavicleLow, string EarDirection, string EarOff, string EarRound, string EarSize, string EarTipPosY, string EarTipWide, string EyebrowDistance, string EyebrowFemale, string EyebrowHeight, string EyebrowMale, string EyebrowPosZ, string EyebrowRotate, string EyebrowRotateY, string EyebrowScaleX, string EyebrowScaleY, string EyebrowTilt, string EyeCenterPosY, string EyeCenterPosYDown, string EyeCenterPosYUp, string EyeInsidePosY, string EyeInsideSuppressCurve, string EyeJitome, string EyelashLow, string EyelidStraightLower, string EyelidStraightUpper, string EyeOutsidePosY, string EyePosX, string EyePosY, string EyeRotate, string EyeShapeFemale, string EyeShapeMale, string EyeSizeX, string EyeSizeY, string EyeTareme, string FaceContourFemale, string FaceContourMale, string FacelinePosY, string FacelinePosZ, string FaceShapeFemale, string FaceShapeMale, string FigureSizeY, string FingerThickness, string FootSize, string FullCheeked, string FullCheekedTestVersion, string HandSize, string HeadShapeFemale, string HeadShapeMale, string HeadSize, string HeadSizeX, string HeightFemale, string HeightMale, string HeightNeutral, string IrisDistance, string IrisGazeY, string IrisScaleX, string IrisScaleY, string JawZ, string LegLength, string LipsFlat, string LipsThick1Lower, string LipsThick1Upper, string LipsThick2Lower, string LipsThick2Upper, string MandibleSize, string MouthCornerPosY, string MouthCornersY, string MouthPosY, string MouthShapeFemale, string MouthShapeMale, string MouthSizeX, string MouthSkinFung, string MouthSkinFungL, string MouthSkinFungR, string MouthZ, string NeckLength, string NeckScaleX, string NeckScaleZ, string NoseBottomPosY, string NoseBottomPosZ, string NoseBridgeScaleX, string NoseCurve, string NoseFemale, string NoseMale, string NosePosY, string NoseRootLow, string NoseScale, string NoseSize, string NoseWholePosY, string NoseWide, string NoseWidth, string NoseWingScaleX, string ShoulderBreadth, string SinciputPosY, string ToothFung1, string ToothFung1Lower, string ToothFung1Upper, string ToothFung2, string ToothFung2Lower, string ToothFung2Upper, string ToothFung3, string ToothFung3Lower, string ToothFung3Upper, string ToothHide, string ToothHideLower, string ToothHideUpper, string ToothShort, string ToothShortLower, string ToothShortUpper, string WaistLength, string WaistWidth, string WholeBodyScale)
        {
            // The this. qualifier is what targets the property. Without it the parameter, which
            // shadows the property, would be assigned to itself and the property would stay null.
            this._01AccessoryTieKnotWidth = _01AccessoryTieKnotWidth;
            this._01AccessoryTieNeckilnePositionSlide = _01AccessoryTieNeckilnePositionSlide;
            this._01AccessoryTieNecklinePositionY = _01AccessoryTieNecklinePositionY;
            this._01AccessoryTieNecklineWidth = _01AccessoryTieNecklineWidth;
            this._01AccessoryTieTieWidth = _01AccessoryTieTieWidth;
            this._02AccessoryTieNecklineWidth = _02AccessoryTieNecklineWidth;
            this._02AccessoryTiePositionSlide = _02AccessoryTiePositionSlide;
            this._02AccessoryTiePositionY = _02AccessoryTiePositionY;
            this._02AccessoryTieTightenLeftLoop = _02AccessoryTieTightenLeftLoop;
            this._02AccessoryTieTightenRightLoop = _02AccessoryTieTightenRightLoop;
            this.AdamsApple = AdamsApple;
            this.ArmLength = ArmLength;
            this.BodySuitNeckThickness = BodySuitNeckThickness;
            this.BodySuitNeckWidth = BodySuitNeckWidth;
            this.BustDirectionX = BustDirectionX;
            this.BustDirectionY = BustDirectionY;
            this.BustPos = BustPos;
            this.BustShape = BustShape;
            this.BustSize = BustSize;
            this.BustThickness = BustThickness;
            this.CheekPosZ = CheekPosZ;
            this.ChinDown = ChinDown;
            this.ChinRoundness = ChinRoundness;
            this.ChinTipPosY = ChinTipPosY;
            this.ChinTipPosZ = ChinTipPosZ;
            this.ChinTipScaleX = ChinTipScaleX;
            this.ClavicleLow = ClavicleLow;
            this.EarDirection = EarDirection;
            this.EarOff = EarOff;
            this.EarRound = EarRound;
            this.EarSize = EarSize;
            this.EarTipPosY = EarTipPosY;
            this.EarTipWide = EarTipWide;
            this.EyebrowDistance = EyebrowDistance;
            this.EyebrowFemale = EyebrowFemale;
            this.EyebrowHeight = EyebrowHeight;
            this.EyebrowMale = EyebrowMale;
            this.EyebrowPosZ = EyebrowPosZ;
            this.EyebrowRotate = EyebrowRotate;
            this.EyebrowRotateY = EyebrowRotateY;
            this.EyebrowScaleX = EyebrowScaleX;
            this.EyebrowScaleY = EyebrowScaleY;
            this.EyebrowTilt = EyebrowTilt;
            this.EyeCenterPosY = EyeCenterPosY;
            this.EyeCenterPosYDown = EyeCenterPosYDown;
            this.EyeCenterPosYUp = EyeCenterPosYUp;
            this.EyeInsidePosY = EyeInsidePosY;
            this.EyeInsideSuppressCurve = EyeInsideSuppressCurve;
            this.EyeJitome = EyeJitome;
            this.EyelashLow = EyelashLow;
            this.EyelidStraightLower = EyelidStraightLower;
            this.EyelidStraightUpper = EyelidStraightUpper;
            this.EyeOutsidePosY = EyeOutsidePosY;
            this.EyePosX = EyePosX;
            this.EyePosY = EyePosY;
            this.EyeRotate = EyeRotate;
            this.EyeShapeFemale = EyeShapeFemale;
            this.EyeShapeMale = EyeShapeMale;
            this.EyeSizeX = EyeSizeX;
            this.EyeSizeY = EyeSizeY;
            this.EyeTareme = EyeTareme;
            this.FaceContourFemale = FaceContourFemale;
            this.FaceContourMale = FaceContourMale;
            this.FacelinePosY = FacelinePosY;
            this.FacelinePosZ = FacelinePosZ;
            this.FaceShapeFemale = FaceShapeFemale;
            this.FaceShapeMale = FaceShapeMale;
            this.FigureSizeY = FigureSizeY;
            this.FingerThickness = FingerThickness;
            this.FootSize = FootSize;
            this.FullCheeked = FullCheeked;
            this.FullCheekedTestVersion = FullCheekedTestVersion;
            this.HandSize = HandSize;
            this.HeadShapeFemale = HeadShapeFemale;
            this.HeadShapeMale = HeadShapeMale;
            this.HeadSize = HeadSize;
            this.HeadSizeX = HeadSizeX;
            this.HeightFemale = HeightFemale;
            this.HeightMale = HeightMale;
            this.HeightNeutral = HeightNeutral;
            this.IrisDistance = IrisDistance;
            this.IrisGazeY = IrisGazeY;
            this.IrisScaleX = IrisScaleX;
            this.IrisScaleY = IrisScaleY;
            this.JawZ = JawZ;
            this.LegLength = LegLength;
            this.LipsFlat = LipsFlat;
            this.LipsThick1Lower = LipsThick1Lower;
            this.LipsThick1Upper = LipsThick1Upper;
            this.LipsThick2Lower = LipsThick2Lower;
            this.LipsThick2Upper = LipsThick2Upper;
            this.MandibleSize = MandibleSize;
            this.MouthCornerPosY = MouthCornerPosY;
            this.MouthCornersY = MouthCornersY;
            this.MouthPosY = MouthPosY;
            this.MouthShapeFemale = MouthShapeFemale;
            this.MouthShapeMale = MouthShapeMale;
            this.MouthSizeX = MouthSizeX;
            this.MouthSkinFung = MouthSkinFung;
            this.MouthSkinFungL = MouthSkinFungL;
            this.MouthSkinFungR = MouthSkinFungR;
            this.MouthZ = MouthZ;
            this.NeckLength = NeckLength;
            this.NeckScaleX = NeckScaleX;
            this.NeckScaleZ = NeckScaleZ;
            this.NoseBottomPosY = NoseBottomPosY;
            this.NoseBottomPosZ = NoseBottomPosZ;
            this.NoseBridgeScaleX = NoseBridgeScaleX;
            this.NoseCurve = NoseCurve;
            this.NoseFemale = NoseFemale;
            this.NoseMale = NoseMale;
            this.NosePosY = NosePosY;
            this.NoseRootLow = NoseRootLow;
            this.NoseScale = NoseScale;
            this.NoseSize = NoseSize;
            this.NoseWholePosY = NoseWholePosY;
            this.NoseWide = NoseWide;
            this.NoseWidth = NoseWidth;
            this.NoseWingScaleX = NoseWingScaleX;
            this.ShoulderBreadth = ShoulderBreadth;
            this.SinciputPosY = SinciputPosY;
            this.ToothFung1 = ToothFung1;
            this.ToothFung1Lower = ToothFung1Lower;
            this.ToothFung1Upper = ToothFung1Upper;
            this.ToothFung2 = ToothFung2;
            this.ToothFung2Lower = ToothFung2Lower;
            this.ToothFung2Upper = ToothFung2Upper;
            this.ToothFung3 = ToothFung3;
            this.ToothFung3Lower = ToothFung3Lower;
            this.ToothFung3Upper = ToothFung3Upper;
            this.ToothHide = ToothHide;
            this.ToothHideLower = ToothHideLower;
            this.ToothHideUpper = ToothHideUpper;
            this.ToothShort = ToothShort;
            this.ToothShortLower = ToothShortLower;
            this.ToothShortUpper = ToothShortUpper;
            this.WaistLength = WaistLength;
            this.WaistWidth = WaistWidth;
            // A property declared above but not assigned here would stay null for good, because a
            // get-only auto property can be set only in the constructor or an initializer.
            this.WholeBodyScale = WholeBodyScale;
        }
    }
}
