/*
 * Stores 24 strings plus two nested group objects, PartCategory and PartSubCategory, in an
 * immutable view model whose values are fixed when its constructor runs. The nested groups are
 * separate immutable classes declared in child namespaces here and must be constructed before the
 * outer object, which keeps only their references. Several names recur across the three classes
 * (Foot in the view model and in PartSubCategory, Shoes in PartCategory and PartSubCategory), yet
 * nothing links them: each is its own property filled from its own constructor argument, so they
 * can hold different values.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Scripting;
using MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.PartCategory;
using MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.PartSubCategory;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel
{
    /// <summary>
    /// Sealed and setter-free, so once built an instance reads the same for its whole lifetime.
    /// </summary>
    public sealed class AccessoryEditorViewModel
    {
        public string AnimalEar { get; }
        public string BaseModel { get; }
        public string BlendShapeBottomsCrease { get; }
        public string BlendShapeBottomsWide { get; }
        public string BlendShapeOnePieceSkirtWeight { get; }
        public string BlendShapeOnePieceSleeve1 { get; }
        public string BlendShapeOnePieceSleeve2 { get; }
        public string Categories { get; }
        public string Delete { get; }
        public string Foot { get; }
        public string FootPart0 { get; }
        public string FootPart1 { get; }
        public string FootPart2 { get; }
        public string FootPart3 { get; }
        public string Glasses { get; }
        public string Horns { get; }
        public string Name { get; }
        public string None { get; }
        public string OnePiece { get; }
        public string Pants { get; }
        /// <summary>
        /// Written as namespace.type because the nested namespace PartCategory is found before the
        /// type brought in by the using directive; the same holds for PartSubCategory below.
        /// </summary>
        public PartCategory.PartCategory PartCategory { get; }
        public PartSubCategory.PartSubCategory PartSubCategory { get; }
        public string Preset { get; }
        public string Save { get; }
        public string Slot { get; }
        public string Uniform { get; }

        /// <summary>
        /// Takes 26 arguments in the alphabetical order of the properties; with 24 of them strings,
        /// reordered positional arguments compile silently, and null values pass through unchecked.
        /// </summary>
        public AccessoryEditorViewModel(string AnimalEar, string BaseModel, string BlendShapeBottomsCrease, string BlendShapeBottomsWide, string BlendShapeOnePieceSkirtWeight, string BlendShapeOnePieceSleeve1, string BlendShapeOnePieceSleeve2, string Categories, string Delete, string Foot, string FootPart0, string FootPart1, string FootPart2, string FootPart3, string Glasses, string Horns, string Name, string None, string OnePiece, string Pants, PartCategory.PartCategory PartCategory, PartSubCategory.PartSubCategory PartSubCategory, string Preset, string Save, string Slot, string Uniform)
        {
            // The this. prefix separates each property from the identically named parameter;
            // dropping it would turn the line into a self-assignment and leave the property null.
            this.AnimalEar = AnimalEar;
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
            this.Glasses = Glasses;
            this.Horns = Horns;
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

    namespace PartSubCategory
    {
        /// <summary>
        /// Thirteen strings, each set once; its Foot and Shoes properties are independent of the
        /// same-named properties on the parent view model and on PartCategory.
        /// </summary>
        public sealed class PartSubCategory
        {
            public string AccessoryFace { get; }
            public string AccessoryHand { get; }
            public string AccessoryHead { get; }
            public string AccessoryLeg { get; }
            public string AccessoryNeck { get; }
            public string Body { get; }
            public string ClothingBottoms { get; }
            public string ClothingTops { get; }
            public string Face { get; }
            public string Foot { get; }
            public string Hand { get; }
            public string Head { get; }
            public string Shoes { get; }

            /// <summary>
            /// Stores each of the 13 arguments as given; none is checked for null or for being
            /// distinct from the others.
            /// </summary>
            public PartSubCategory(string AccessoryFace, string AccessoryHand, string AccessoryHead, string AccessoryLeg, string AccessoryNeck, string Body, string ClothingBottoms, string ClothingTops, string Face, string Foot, string Hand, string Head, string Shoes)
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

    namespace PartCategory
    {
        /// <summary>
        /// Four strings set once through the constructor; the outer view model receives an
        /// already-built instance and never creates one itself.
        /// </summary>
        public sealed class PartCategory
        {
            public string Accessory { get; }
            public string Base { get; }
            public string Clothing { get; }
            public string Shoes { get; }

            /// <summary>
            /// Arguments map by position to Accessory, Base, Clothing and Shoes in that order, so
            /// swapping two compiles but mislabels the stored values.
            /// </summary>
            public PartCategory(string Accessory, string Base, string Clothing, string Shoes)
            {
                this.Accessory = Accessory;
                this.Base = Base;
                this.Clothing = Clothing;
                this.Shoes = Shoes;
            }
        }
    }
}
