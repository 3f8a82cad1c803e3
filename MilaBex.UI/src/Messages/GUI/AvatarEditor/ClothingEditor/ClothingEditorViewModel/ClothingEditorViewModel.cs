/*
 * Holds twenty-one strings together with two nested string groups, PartCategory and
 * PartSubCategory, all fixed at construction. Every property is get-only, so once the constructor
 * returns the object cannot change, and the nested groups are held by reference rather than
 * copied. Nothing is validated: null or empty strings are stored as given.
 */
using MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingEditorViewModel.PartCategory;
using MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingEditorViewModel.PartSubCategory;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingEditorViewModel
{
    /// <summary>
    /// Sealed with no Equals override, so two instances holding identical strings still compare
    /// unequal under Equals and ==.
    /// </summary>
    public sealed class ClothingEditorViewModel
    {
        public string BaseModel { get; }
        public string BlendShapeBottomsCrease { get; }
        public string BlendShapeBottomsWide { get; }
        public string BlendShapeOnePieceSkirtWeight { get; }
        public string BlendShapeOnePieceSleeve1 { get; }
        public string BlendShapeOnePieceSleeve2 { get; }
        public string Categories { get; }
        public string Delete { get; }
        public string Foot { get; }
        /// <summary>
        /// FootPart0 to FootPart3 are four separate strings, not a collection; code that wants them
        /// by index has to map 0 to 3 onto these properties itself.
        /// </summary>
        public string FootPart0 { get; }
        public string FootPart1 { get; }
        public string FootPart2 { get; }
        public string FootPart3 { get; }
        public string Name { get; }
        public string None { get; }
        public string OnePiece { get; }
        public string Pants { get; }
        /// <summary>
        /// Both types are written as Namespace.Class because, inside this namespace, the bare names
        /// PartCategory and PartSubCategory resolve to the child namespaces of the same name.
        /// </summary>
        public PartCategory.PartCategory PartCategory { get; }
        public PartSubCategory.PartSubCategory PartSubCategory { get; }
        public string Preset { get; }
        public string Save { get; }
        public string Slot { get; }
        public string Uniform { get; }

        /// <summary>
        /// All 23 parameters are positional and 21 of them are strings, so swapping two string
        /// arguments compiles without error; named arguments at the call site keep each value on
        /// its own property.
        /// </summary>
        public ClothingEditorViewModel(
            string BaseModel,
            string BlendShapeBottomsCrease,
            string BlendShapeBottomsWide,
            string BlendShapeOnePieceSkirtWeight,
            string BlendShapeOnePieceSleeve1,
            string BlendShapeOnePieceSleeve2,
            string Categories,
            string Delete,
            string Foot,
            string FootPart0,
            string FootPart1,
            string FootPart2,
            string FootPart3,
            string Name,
            string None,
            string OnePiece,
            string Pants,
            PartCategory.PartCategory PartCategory,
            PartSubCategory.PartSubCategory PartSubCategory,
            string Preset,
            string Save,
            string Slot,
            string Uniform)
        {
            // The assignments follow declaration order, so a new property needs both a parameter
            // and an assignment here, or it stays null.
            this.BaseModel = BaseModel;
            this.BlendShapeBottomsCrease = BlendShapeBottomsCrease;
            this.BlendShapeBottomsWide = BlendShapeBottomsWide;
            this.BlendShapeOnePieceSkirtWeight = BlendShapeOnePieceSkirtWeight;
            this.BlendShapeOnePieceSleeve1 = BlendShapeOnePieceSleeve1;
            this.BlendShapeOnePieceSleeve2 = BlendShapeOnePieceSleeve2;
            this.Categories = Categories;
            this.Delete = Delete;
            this.Foot = Foot;
            this.FootPart0 = FootPart0;
            this.FootPart1 = FootPart1;
            this.FootPart2 = FootPart2;
            this.FootPart3 = FootPart3;
            this.Name = Name;
            this.None = None;
            this.OnePiece = OnePiece;
            this.Pants = Pants;
            this.PartCategory = PartCategory;
            this.PartSubCategory = PartSubCategory;
            this.Preset = Preset;
            this.Save = Save;
            this.Slot = Slot;
            this.Uniform = Uniform;
        }
    }
}
