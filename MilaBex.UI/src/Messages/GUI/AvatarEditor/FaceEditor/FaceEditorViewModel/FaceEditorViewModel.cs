/*
 * Holds sixty strings plus a nested ExpressionEditor, every one get-only and set once by the
 * constructor. Most properties come in opposite-named pairs, such as ChinTipDown and ChinTipUp or
 * EarScaleMag and EarScaleShrink. Each member of a pair is still an independent string, and
 * nothing ties the two together. The object carries no behaviour, so all of its content comes from
 * the values supplied by whoever constructs it.
 */
using MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.FaceEditorViewModel.ExpressionEditor;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.FaceEditorViewModel
{
    public sealed class FaceEditorViewModel
    {
        /// <summary>
        /// ChinRound and ChinRoundness are two separate strings despite the similar names; setting
        /// one leaves the other unchanged.
        /// </summary>
        public string ChinRound { get; }
        public string ChinRoundness { get; }
        public string ChinSharp { get; }
        public string ChinSlim { get; }
        public string ChinTipDown { get; }
        public string ChinTipUp { get; }
        public string EarScaleMag { get; }
        public string EarScaleShrink { get; }
        public string EarTipBack { get; }
        public string EarTipDown { get; }
        public string EarTipUp { get; }
        public string EarTipWide { get; }
        /// <summary>
        /// ExpressionEditor is the only member that is not a string. It is typed as
        /// ExpressionEditor.ExpressionEditor because, inside this namespace, the bare name resolves
        /// to the child namespace of the same name, and it is held by reference rather than copied.
        /// </summary>
        public ExpressionEditor.ExpressionEditor ExpressionEditor { get; }
        /// <summary>
        /// Eyebrow entries come before EyeCenter entries because the order compares letters without
        /// regard to case: 'eyeb' sorts before 'eyec', whereas an ordinal sort would put
        /// EyeCenterDown first, since upper-case C precedes lower-case b.
        /// </summary>
        public string EyebrowDown { get; }
        public string EyebrowDrooping { get; }
        public string EyebrowGather { get; }
        public string EyebrowRise { get; }
        public string EyebrowSeparate { get; }
        public string EyebrowUp { get; }
        public string EyeCenterDown { get; }
        public string EyeCenterUp { get; }
        public string EyeInsideDown { get; }
        public string EyeInsideUp { get; }
        /// <summary>
        /// Iris scaling is split per axis into four strings, X and Y each with a Mag and a Shrink
        /// entry.
        /// </summary>
        public string EyeIrisScaleXMag { get; }
        public string EyeIrisScaleXShrink { get; }
        public string EyeIrisScaleYMag { get; }
        public string EyeIrisScaleYShrink { get; }
        public string EyeOutsideDown { get; }
        public string EyeOutsideUp { get; }
        public string EyePosDown { get; }
        public string EyePosIn { get; }
        public string EyePosOut { get; }
        public string EyePosUp { get; }
        /// <summary>
        /// EyeSizeX and EyeSizeY carry no suffix while their partners end in Shrink, so a search
        /// for a Mag suffix will not find them.
        /// </summary>
        public string EyeSizeX { get; }
        public string EyeSizeXShrink { get; }
        public string EyeSizeY { get; }
        public string EyeSizeYShrink { get; }
        /// <summary>
        /// FaceFemale, FacelineBackward and FaceMale interleave in the same case-insensitive order
        /// ('facef' &lt; 'facel' &lt; 'facem'), and the constructor parameters repeat it.
        /// </summary>
        public string FaceFemale { get; }
        public string FacelineBackward { get; }
        public string FacelineDown { get; }
        public string FacelineForward { get; }
        public string FacelineUp { get; }
        public string FaceMale { get; }
        public string GazeDownward { get; }
        public string GazeInside { get; }
        public string GazeOutside { get; }
        public string GazeUpward { get; }
        /// <summary>
        /// MandibleSize is a single string with no paired counterpart, unlike most of its
        /// neighbours.
        /// </summary>
        public string MandibleSize { get; }
        public string MouthCornerDown { get; }
        public string MouthCornerUp { get; }
        public string MouthDown { get; }
        public string MouthNarrow { get; }
        public string MouthUp { get; }
        public string MouthWide { get; }
        public string NoseBig { get; }
        public string NoseDown { get; }
        public string NoseSmall { get; }
        public string NoseUp { get; }
        public string NoseWide { get; }
        public string SinciputDown { get; }
        public string SinciputUp { get; }

        /// <summary>
        /// Sixty-one positional parameters, sixty of them strings, must be passed in exactly this
        /// order. A swapped pair such as NoseUp and NoseDown compiles without error and simply
        /// stores each value under the other name; named arguments at the call site keep each value
        /// on its own property.
        /// </summary>
        public FaceEditorViewModel(
            string ChinRound,
            string ChinRoundness,
            string ChinSharp,
            string ChinSlim,
            string ChinTipDown,
            string ChinTipUp,
            string EarScaleMag,
            string EarScaleShrink,
            string EarTipBack,
            string EarTipDown,
            string EarTipUp,
            string EarTipWide,
            ExpressionEditor.ExpressionEditor ExpressionEditor,
            string EyebrowDown,
            string EyebrowDrooping,
            string EyebrowGather,
            string EyebrowRise,
            string EyebrowSeparate,
            string EyebrowUp,
            string EyeCenterDown,
            string EyeCenterUp,
            string EyeInsideDown,
            string EyeInsideUp,
            string EyeIrisScaleXMag,
            string EyeIrisScaleXShrink,
            string EyeIrisScaleYMag,
            string EyeIrisScaleYShrink,
            string EyeOutsideDown,
            string EyeOutsideUp,
            string EyePosDown,
            string EyePosIn,
            string EyePosOut,
            string EyePosUp,
            string EyeSizeX,
            string EyeSizeXShrink,
            string EyeSizeY,
            string EyeSizeYShrink,
            string FaceFemale,
            string FacelineBackward,
            string FacelineDown,
            string FacelineForward,
            string FacelineUp,
            string FaceMale,
            string GazeDownward,
            string GazeInside,
            string GazeOutside,
            string GazeUpward,
            string MandibleSize,
            string MouthCornerDown,
            string MouthCornerUp,
            string MouthDown,
            string MouthNarrow,
            string MouthUp,
            string MouthWide,
            string NoseBig,
            string NoseDown,
            string NoseSmall,
            string NoseUp,
            string NoseWide,
            string SinciputDown,
            string SinciputUp)
        {
            // Each line needs this. because parameter and property share a name; without it the
            // parameter would be assigned to itself and the property would stay null. Adding a
            // property means adding a parameter at the matching position and an assignment here.
            this.ChinRound = ChinRound;
            this.ChinRoundness = ChinRoundness;
            this.ChinSharp = ChinSharp;
            this.ChinSlim = ChinSlim;
            this.ChinTipDown = ChinTipDown;
            this.ChinTipUp = ChinTipUp;
            this.EarScaleMag = EarScaleMag;
            this.EarScaleShrink = EarScaleShrink;
            this.EarTipBack = EarTipBack;
            this.EarTipDown = EarTipDown;
            this.EarTipUp = EarTipUp;
            this.EarTipWide = EarTipWide;
            // ExpressionEditor is stored without a null check, so a null argument reaches readers
            // of FaceEditorViewModel.ExpressionEditor.Title as a NullReferenceException.
            this.ExpressionEditor = ExpressionEditor;
            this.EyebrowDown = EyebrowDown;
            this.EyebrowDrooping = EyebrowDrooping;
            this.EyebrowGather = EyebrowGather;
            this.EyebrowRise = EyebrowRise;
            this.EyebrowSeparate = EyebrowSeparate;
            this.EyebrowUp = EyebrowUp;
            this.EyeCenterDown = EyeCenterDown;
            this.EyeCenterUp = EyeCenterUp;
            this.EyeInsideDown = EyeInsideDown;
            this.EyeInsideUp = EyeInsideUp;
            this.EyeIrisScaleXMag = EyeIrisScaleXMag;
            this.EyeIrisScaleXShrink = EyeIrisScaleXShrink;
            this.EyeIrisScaleYMag = EyeIrisScaleYMag;
            this.EyeIrisScaleYShrink = EyeIrisScaleYShrink;
            this.EyeOutsideDown = EyeOutsideDown;
            this.EyeOutsideUp = EyeOutsideUp;
            this.EyePosDown = EyePosDown;
            this.EyePosIn = EyePosIn;
            this.EyePosOut = EyePosOut;
            this.EyePosUp = EyePosUp;
            this.EyeSizeX = EyeSizeX;
            this.EyeSizeXShrink = EyeSizeXShrink;
            this.EyeSizeY = EyeSizeY;
            this.EyeSizeYShrink = EyeSizeYShrink;
            this.FaceFemale = FaceFemale;
            this.FacelineBackward = FacelineBackward;
            this.FacelineDown = FacelineDown;
            this.FacelineForward = FacelineForward;
            this.FacelineUp = FacelineUp;
            this.FaceMale = FaceMale;
            this.GazeDownward = GazeDownward;
            this.GazeInside = GazeInside;
            this.GazeOutside = GazeOutside;
            this.GazeUpward = GazeUpward;
            this.MandibleSize = MandibleSize;
            this.MouthCornerDown = MouthCornerDown;
            this.MouthCornerUp = MouthCornerUp;
            this.MouthDown = MouthDown;
            this.MouthNarrow = MouthNarrow;
            this.MouthUp = MouthUp;
            this.MouthWide = MouthWide;
            this.NoseBig = NoseBig;
            this.NoseDown = NoseDown;
            this.NoseSmall = NoseSmall;
            this.NoseUp = NoseUp;
            this.NoseWide = NoseWide;
            this.SinciputDown = SinciputDown;
            // SinciputUp is the last assignment; after it the instance is complete and cannot be
            // changed, since get-only auto-properties are writable only during construction.
            this.SinciputUp = SinciputUp;
        }
    }
}
