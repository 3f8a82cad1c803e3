/*
 * Holds four strings, Accessory, Base, Clothing and Shoes, set once in the constructor and
 * read-only afterwards; it is reached through ClothingEditorViewModel.PartCategory.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingEditorViewModel.PartCategory
{
    public sealed class PartCategory
    {
        public string Accessory { get; }
        public string Base { get; }
        public string Clothing { get; }
        public string Shoes { get; }

        public PartCategory(
            string Accessory,
            string Base,
            string Clothing,
            string Shoes)
        {
            this.Accessory = Accessory;
            this.Base = Base;
            this.Clothing = Clothing;
            this.Shoes = Shoes;
        }
    }
}
