/*
 * Holds thirteen read-only strings reached through ClothingEditorViewModel.PartSubCategory; the
 * constructor stores each argument unchanged, so null or empty values pass straight through to
 * readers.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.ClothingEditor.ClothingEditorViewModel.PartSubCategory
{
    public sealed class PartSubCategory
    {
        /// <summary>
        /// The five Accessory-prefixed properties are separate strings, and nothing in this class
        /// links them to PartCategory.Accessory.
        /// </summary>
        public string AccessoryFace { get; }
        public string AccessoryHand { get; }
        public string AccessoryHead { get; }
        public string AccessoryLeg { get; }
        public string AccessoryNeck { get; }
        public string Body { get; }
        public string ClothingBottoms { get; }
        public string ClothingTops { get; }
        public string Face { get; }
        /// <summary>
        /// Foot and Shoes here are distinct from ClothingEditorViewModel.Foot and
        /// PartCategory.Shoes; each is its own argument, so changing one leaves the others as they
        /// were.
        /// </summary>
        public string Foot { get; }
        public string Hand { get; }
        public string Head { get; }
        public string Shoes { get; }

        /// <summary>
        /// The parameters are all strings in alphabetical order, so a positional call that swaps
        /// two of them, such as Hand and Head, still compiles.
        /// </summary>
        public PartSubCategory(
            string AccessoryFace,
            string AccessoryHand,
            string AccessoryHead,
            string AccessoryLeg,
            string AccessoryNeck,
            string Body,
            string ClothingBottoms,
            string ClothingTops,
            string Face,
            string Foot,
            string Hand,
            string Head,
            string Shoes)
        {
            this.AccessoryFace = AccessoryFace;
            this.AccessoryHand = AccessoryHand;
            this.AccessoryHead = AccessoryHead;
            this.AccessoryLeg = AccessoryLeg;
            this.AccessoryNeck = AccessoryNeck;
            this.Body = Body;
            this.ClothingBottoms = ClothingBottoms;
            this.ClothingTops = ClothingTops;
            this.Face = Face;
            this.Foot = Foot;
            this.Hand = Hand;
            this.Head = Head;
            this.Shoes = Shoes;
        }
    }
}
