/*
 * Read-only container of twenty-two strings for the main hair editor view. It covers entries for
 * adding bangs, tail and brush-guide hair, preset import and export, a missing-material notice,
 * and short keys such as Diamond, Flat, Ika and Triangle. Everything is set once in the
 * constructor and only read afterwards.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorViewModel
{
    public sealed class HairEditorViewModel
    {
        public string AddBangsHair { get; }
        public string AddBrushGuide { get; }
        public string AddTailHair { get; }
        public string Diamond { get; }
        public string ExportAsPreset { get; }
        public string Flat { get; }
        public string Fluffy { get; }
        public string Hair { get; }
        public string HairList { get; }
        public string Ika { get; }
        public string Ikachan { get; }
        public string ImportPreset { get; }
        public string MissingMaterialReferenceDetected { get; }
        public string Preset { get; }
        /// <summary>
        /// PresetWithNumber is stored as a plain string. Nothing in this class inserts a number
        /// into it.
        /// </summary>
        public string PresetWithNumber { get; }
        public string Straight { get; }
        public string Tail { get; }
        public string Triangle { get; }
        /// <summary>
        /// Triangle2, UnfilledTriangle2 and UnfilledTriangleCompatibleWithTriangle are separate
        /// slots from their unnumbered counterparts, not values derived from them.
        /// </summary>
        public string Triangle2 { get; }
        public string UnfilledTriangle { get; }
        public string UnfilledTriangle2 { get; }
        public string UnfilledTriangleCompatibleWithTriangle { get; }
        
        /// <summary>
        /// Twenty-two string parameters in alphabetical order. Because they all share one type,
        /// positional calls must keep that order, or values land in the wrong properties without
        /// any compiler error.
        /// </summary>
        public HairEditorViewModel(string AddBangsHair, string AddBrushGuide, string AddTailHair, string Diamond, string ExportAsPreset, string Flat, string Fluffy, string Hair, string HairList, string Ika, string Ikachan, string ImportPreset, string MissingMaterialReferenceDetected, string Preset, string PresetWithNumber, string Straight, string Tail, string Triangle, string Triangle2, string UnfilledTriangle, string UnfilledTriangle2, string UnfilledTriangleCompatibleWithTriangle)
        {
            this.AddBangsHair = AddBangsHair;
            this.AddBrushGuide = AddBrushGuide;
            this.AddTailHair = AddTailHair;
            this.Diamond = Diamond;
            this.ExportAsPreset = ExportAsPreset;
            this.Flat = Flat;
            this.Fluffy = Fluffy;
            this.Hair = Hair;
            this.HairList = HairList;
            this.Ika = Ika;
            this.Ikachan = Ikachan;
            this.ImportPreset = ImportPreset;
            this.MissingMaterialReferenceDetected = MissingMaterialReferenceDetected;
            this.Preset = Preset;
            this.PresetWithNumber = PresetWithNumber;
            this.Straight = Straight;
            this.Tail = Tail;
            this.Triangle = Triangle;
            this.Triangle2 = Triangle2;
            this.UnfilledTriangle = UnfilledTriangle;
            this.UnfilledTriangle2 = UnfilledTriangle2;
            this.UnfilledTriangleCompatibleWithTriangle = UnfilledTriangleCompatibleWithTriangle;
        }
    }
}
