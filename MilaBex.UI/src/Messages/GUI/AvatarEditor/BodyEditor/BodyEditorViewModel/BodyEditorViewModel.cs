/*
 * Holds 61 strings in one sealed, immutable object filled by a single 61-parameter constructor,
 * with no nested types, logic or validation. Property names fall into prefix groups (Arm, Bust,
 * Figure, Finger, Foot, Hand, Head, Leg, Neck, Shoulder, Waist, plus a few single entries), and
 * declaration, parameter and assignment order all follow the same alphabetical sequence. A new
 * value needs a property, a parameter and an assignment, and a parameter inserted mid-list shifts
 * every later positional argument onto the wrong property.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Scripting;
using MilaBex.UI.Messages.GUI.AvatarEditor.BodyEditor.BodyEditorViewModel;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.BodyEditor.BodyEditorViewModel
{
    /// <summary>
    /// Sealed with only get-only auto-properties, so nothing can change a value after the
    /// constructor returns.
    /// </summary>
    public sealed class BodyEditorViewModel
    {
        /// <summary>
        /// ArmLength, ArmLong and ArmShort are three independent strings; the class keeps no
        /// relation among them, and the same holds for the other prefix groups.
        /// </summary>
        public string ArmLength { get; }
        public string ArmLong { get; }
        public string ArmShort { get; }
        public string BodyScale { get; }
        public string BustClose { get; }
        public string BustDirection { get; }
        public string BustDistance { get; }
        public string BustDown { get; }
        public string BustOpen { get; }
        public string BustScale { get; }
        /// <summary>
        /// The Mag and Shrink variants are separate properties from the base BustScale entry, and
        /// BustScaleShrink2 is one more independent string taken from its own parameter, not
        /// derived from BustScaleShrink.
        /// </summary>
        public string BustScaleMag { get; }
        public string BustScaleShrink { get; }
        public string BustScaleShrink2 { get; }
        public string BustUp { get; }
        public string ClavicleLow { get; }
        public string FemaleStandardPhysique { get; }
        public string FigureHeight { get; }
        /// <summary>
        /// FigureHeightFemale and FigureHeightMale are stored side by side; the object holds both
        /// at once and has no logic that picks one.
        /// </summary>
        public string FigureHeightFemale { get; }
        public string FigureHeightMale { get; }
        public string FigureSlender { get; }
        public string FingerThick { get; }
        public string FingerThickness { get; }
        public string FingerThin { get; }
        public string FootScale { get; }
        public string FootScaleMag { get; }
        public string FootScaleShrink { get; }
        public string HandScale { get; }
        public string HandScaleMag { get; }
        public string HandScaleShrink { get; }
        public string HeadNarrow { get; }
        public string HeadScale { get; }
        public string HeadScaleMag { get; }
        public string HeadScaleShrink { get; }
        public string HeadShapeFemale { get; }
        public string HeadShapeMale { get; }
        public string HeadWide { get; }
        public string LegLength { get; }
        public string LegLong { get; }
        public string LegShort { get; }
        public string MaleStandardPhysique { get; }
        public string NeckAdamsApple { get; }
        public string NeckHeight { get; }
        public string NeckLong { get; }
        /// <summary>
        /// The X- and Z-suffixed neck entries are six distinct strings, each from its own
        /// parameter; none is computed from another.
        /// </summary>
        public string NeckNarrowX { get; }
        public string NeckNarrowZ { get; }
        public string NeckPositionFemale { get; }
        public string NeckPositionMale { get; }
        public string NeckShort { get; }
        public string NeckSpreadX { get; }
        public string NeckSpreadZ { get; }
        public string NeckWidthX { get; }
        public string NeckWidthZ { get; }
        public string ShoulderBroad { get; }
        public string ShoulderNarrow { get; }
        public string ShoulderWidth { get; }
        public string WaistLength { get; }
        public string WaistLong { get; }
        public string WaistScale { get; }
        public string WaistScaleMag { get; }
        public string WaistScaleShrink { get; }
        public string WaistShort { get; }

        /// <summary>
        /// All 61 parameters are strings, so the compiler cannot catch two swapped arguments; named
        /// arguments tie each value to its property regardless of position. Null arguments are
        /// stored unchanged.
        /// </summary>
        public BodyEditorViewModel(string ArmLength, string ArmLong, string ArmShort, string BodyScale, string BustClose, string BustDirection, string BustDistance, string BustDown, string BustOpen, string BustScale, string BustScaleMag, string BustScaleShrink, string BustScaleShrink2, string BustUp, string ClavicleLow, string FemaleStandardPhysique, string FigureHeight, string FigureHeightFemale, string FigureHeightMale, string FigureSlender, string FingerThick, string FingerThickness, string FingerThin, string FootScale, string FootScaleMag, string FootScaleShrink, string HandScale, string HandScaleMag, string HandScaleShrink, string HeadNarrow, string HeadScale, string HeadScaleMag, string HeadScaleShrink, string HeadShapeFemale, string HeadShapeMale, string HeadWide, string LegLength, string LegLong, string LegShort, string MaleStandardPhysique, string NeckAdamsApple, string NeckHeight, string NeckLong, string NeckNarrowX, string NeckNarrowZ, string NeckPositionFemale, string NeckPositionMale, string NeckShort, string NeckSpreadX, string NeckSpreadZ, string NeckWidthX, string NeckWidthZ, string ShoulderBroad, string ShoulderNarrow, string ShoulderWidth, string WaistLength, string WaistLong, string WaistScale, string WaistScaleMag, string WaistScaleShrink, string WaistShort)
        {
            // The this. prefix sends each value to the property; because the parameter has the
            // same name, the line without it would assign the parameter to itself and the property
            // would stay null.
            this.ArmLength = ArmLength;
            this.ArmLong = ArmLong;
            this.ArmShort = ArmShort;
            this.BodyScale = BodyScale;
            this.BustClose = BustClose;
            this.BustDirection = BustDirection;
            this.BustDistance = BustDistance;
            this.BustDown = BustDown;
            this.BustOpen = BustOpen;
            this.BustScale = BustScale;
            this.BustScaleMag = BustScaleMag;
            this.BustScaleShrink = BustScaleShrink;
            this.BustScaleShrink2 = BustScaleShrink2;
            this.BustUp = BustUp;
            this.ClavicleLow = ClavicleLow;
            this.FemaleStandardPhysique = FemaleStandardPhysique;
            this.FigureHeight = FigureHeight;
            this.FigureHeightFemale = FigureHeightFemale;
            this.FigureHeightMale = FigureHeightMale;
            this.FigureSlender = FigureSlender;
            this.FingerThick = FingerThick;
            this.FingerThickness = FingerThickness;
            this.FingerThin = FingerThin;
            this.FootScale = FootScale;
            this.FootScaleMag = FootScaleMag;
            this.FootScaleShrink = FootScaleShrink;
            this.HandScale = HandScale;
            this.HandScaleMag = HandScaleMag;
            this.HandScaleShrink = HandScaleShrink;
            this.HeadNarrow = HeadNarrow;
            this.HeadScale = HeadScale;
            this.HeadScaleMag = HeadScaleMag;
            this.HeadScaleShrink = HeadScaleShrink;
            this.HeadShapeFemale = HeadShapeFemale;
            this.HeadShapeMale = HeadShapeMale;
            this.HeadWide = HeadWide;
            this.LegLength = LegLength;
            this.LegLong = LegLong;
            this.LegShort = LegShort;
            this.MaleStandardPhysique = MaleStandardPhysique;
            this.NeckAdamsApple = NeckAdamsApple;
            this.NeckHeight = NeckHeight;
            this.NeckLong = NeckLong;
            this.NeckNarrowX = NeckNarrowX;
            this.NeckNarrowZ = NeckNarrowZ;
            this.NeckPositionFemale = NeckPositionFemale;
            this.NeckPositionMale = NeckPositionMale;
            this.NeckShort = NeckShort;
            this.NeckSpreadX = NeckSpreadX;
            this.NeckSpreadZ = NeckSpreadZ;
            this.NeckWidthX = NeckWidthX;
            this.NeckWidthZ = NeckWidthZ;
            this.ShoulderBroad = ShoulderBroad;
            this.ShoulderNarrow = ShoulderNarrow;
            this.ShoulderWidth = ShoulderWidth;
            this.WaistLength = WaistLength;
            this.WaistLong = WaistLong;
            this.WaistScale = WaistScale;
            this.WaistScaleMag = WaistScaleMag;
            this.WaistScaleShrink = WaistScaleShrink;
            // Last of the 61 assignments; the constructor does nothing after storing values, so
            // the object is complete and fixed once this line runs.
            this.WaistShort = WaistShort;
        }
    }
}
