/*
 * Defines the categories of the fitting screen menu. Each category pairs a display label with a
 * regex that selects Selectables by ResourceName, and one of two factories builds it. The static
 * s_categories table fixes the entries and their order, starting with the one that matches
 * everything. The dictionary built from that table maps each group-type string to its label for
 * recipe display. Each instance serves as its own element for ElementToIndexConverter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MilaBex.UI.View;

namespace MilaBex.Tools.Transferable
{
    /// <summary>
    /// Immutable: all three values are set once in the constructor and only have getters.
    /// </summary>
    public sealed class FittingCategory : ElementToIndexConverter.IElement
    {
        /// <summary>仕立て画面左側のメニュー上の表記</summary>
        public string DisplayName { get; }
        
        /// <summary>
        /// The transferable group type string. It is null for the unfiltered category, which is why
        /// the dictionary below skips null Types.
        /// </summary>
        public string Type { get; }
        
        /// <summary>仕立て対象Selectableのフィルター用に使われる、ResourceNameに対するマッチパターン</summary>
        public Regex ResourceNamePattern { get; }

        /// <summary>
        /// Stores the values as given, without checks. CreateUnfiltered passes a null type, and
        /// CreateFiltered passes the group type it also used to build the pattern.
        /// </summary>
        public FittingCategory(
            string displayName,
            string type,
            Regex resourceNamePattern)
        {
            this.DisplayName = displayName;
            this.Type = type;
            this.ResourceNamePattern = resourceNamePattern;
        }
        
        /// <summary>
        /// すべてのSelectableを対象とする
        /// </summary>
        public static FittingCategory CreateUnfiltered(
            string displayName)
        {
            // An empty pattern matches at position 0 of any string, so IsMatch is true for every
            // non-null resource name.
            var resourceNamePattern = new Regex("");
            return new FittingCategory(
                displayName: displayName,
                type: null,
                resourceNamePattern: resourceNamePattern);
        }

        public static FittingCategory CreateFiltered(
            string displayName,
            string transferableGroupType)
        {
            // Escape keeps the dots literal, so they do not match any character. The leading slash
            // and the $ anchor require the type to be the complete last path segment. For example,
            // "TransferableGroupType.N00.Level1.Nose" matches
            // "x/TransferableGroupType.N00.Level1.Nose.transferablegroup" but not the same name
            // with anything appended after ".transferablegroup".
            var resourceNamePattern = new Regex($"/{Regex.Escape(transferableGroupType)}\\.transferablegroup$");
            return new FittingCategory(
                displayName: displayName,
                type: transferableGroupType,
                resourceNamePattern: resourceNamePattern);
        }

        /// <summary>
        /// Returns the category itself, so the element handed to the converter is the same object
        /// that is listed.
        /// </summary>
        public object Element => this;

        /// <summary>
        /// The array order is the menu order. Static initializers run in textual order, so this
        /// array must stay above the dictionary that reads it. The dictionary is built with
        /// ToDictionary, so two entries with the same transferableGroupType would throw when the
        /// type is initialized.
        /// </summary>
        public static readonly FittingCategory[] s_categories =
        {
            CreateUnfiltered(
                displayName: "全て"),
            CreateFiltered(
                displayName: "セット/全身",
                transferableGroupType: "TransferableGroupType.N00.All"),
            CreateFiltered(
                displayName: "セット/顔",
                transferableGroupType: "TransferableGroupType.N00.Level0.FaceSet"),
            CreateFiltered(
                displayName: "セット/髪型",
                transferableGroupType: "TransferableGroupType.N00.Level0.HairSet"),
            CreateFiltered(
                displayName: "セット/体型",
                transferableGroupType: "TransferableGroupType.N00.Level0.BodySet"),
            CreateFiltered(
                displayName: "セット/衣装",
                transferableGroupType: "TransferableGroupType.N00.Level0.ClothingSet"),
            CreateFiltered(
                displayName: "セット/肌",
                transferableGroupType: "TransferableGroupType.N00.Level0.Skin"),
            CreateFiltered(
                displayName: "セット/目",
                transferableGroupType: "TransferableGroupType.N00.Level1.EyeSet"),
            CreateFiltered(
                displayName: "セット/目玉",
                transferableGroupType: "TransferableGroupType.N00.Level2.EyeballSet"),
            CreateFiltered(
                displayName: "肌/顔",
                transferableGroupType: "TransferableGroupType.N00.Level1.FaceSkin"),
            CreateFiltered(
                displayName: "肌/体",
                transferableGroupType: "TransferableGroupType.N00.Level1.BodySkin"),
            CreateFiltered(
                displayName: "顔/眉毛",
                transferableGroupType: "TransferableGroupType.N00.Level1.Eyebrow"),
            CreateFiltered(
                displayName: "顔/鼻",
                transferableGroupType: "TransferableGroupType.N00.Level1.Nose"),
            CreateFiltered(
                displayName: "顔/口",
                transferableGroupType: "TransferableGroupType.N00.Level1.Mouth"),
            CreateFiltered(
                displayName: "顔/耳",
                transferableGroupType: "TransferableGroupType.N00.Level1.Ear"),
            CreateFiltered(
                displayName: "顔/顔の輪郭",
                transferableGroupType: "TransferableGroupType.N00.Level1.FaceShape"),
            CreateFiltered(
                displayName: "顔/チーク",
                transferableGroupType: "TransferableGroupType.N00.Level1.Cheek"),
            CreateFiltered(
                displayName: "顔/リップ",
                transferableGroupType: "TransferableGroupType.N00.Level1.Lip"),
            CreateFiltered(
                displayName: "顔/鼻の陰,ハイライト",
                transferableGroupType: "TransferableGroupType.N00.Level1.NoseLighting"),
            CreateFiltered(
                displayName: "顔/フェイスペイント",
                transferableGroupType: "TransferableGroupType.N00.Level1.FacePaint"),
            CreateFiltered(
                displayName: "顔/マウスライン",
                transferableGroupType: "TransferableGroupType.N00.Level1.MouthLine"),
            CreateFiltered(
                displayName: "顔/目の周り",
                transferableGroupType: "TransferableGroupType.N00.Level2.EyeSurrounding"),
            CreateFiltered(
                displayName: "顔/アイライン",
                transferableGroupType: "TransferableGroupType.N00.Level2.Eyeline"),
            CreateFiltered(
                displayName: "顔/まつげ",
                transferableGroupType: "TransferableGroupType.N00.Level2.Eyelash"),
            CreateFiltered(
                displayName: "顔/二重",
                transferableGroupType: "TransferableGroupType.N00.Level2.Eyelid"),
            CreateFiltered(
                displayName: "顔/瞳",
                transferableGroupType: "TransferableGroupType.N00.Level3.Iris"),
            CreateFiltered(
                displayName: "顔/白目",
                transferableGroupType: "TransferableGroupType.N00.Level3.EyeWhite"),
            CreateFiltered(
                displayName: "顔/瞳のハイライト",
                transferableGroupType: "TransferableGroupType.N00.Level3.EyeHighlight"),
            CreateFiltered(
                displayName: "髪/ベースヘア",
                transferableGroupType: "TransferableGroupType.N00.Level1.BaseHair"),
            CreateFiltered(
                displayName: "髪/全体髪",
                transferableGroupType: "TransferableGroupType.N00.Level1.AllHair"),
            CreateFiltered(
                displayName: "髪/前髪",
                transferableGroupType: "TransferableGroupType.N00.Level1.HairFront"),
            CreateFiltered(
                displayName: "髪/後ろ髪",
                transferableGroupType: "TransferableGroupType.N00.Level1.HairBack"),
            CreateFiltered(
                displayName: "髪/結った髪",
                transferableGroupType: "TransferableGroupType.N00.Level1.HairTied"),
            CreateFiltered(
                displayName: "髪/アホ毛",
                transferableGroupType: "TransferableGroupType.N00.Level1.HairAhoge"),
            CreateFiltered(
                displayName: "髪/ハネ毛",
                transferableGroupType: "TransferableGroupType.N00.Level1.HairHanege"),
            CreateFiltered(
                displayName: "髪/もみあげ",
                transferableGroupType: "TransferableGroupType.N00.Level1.HairSideburns"),
            CreateFiltered(
                displayName: "体型/初期固定プリセット",
                transferableGroupType: "TransferableGroupType.N00.Level1.FixedPreset"),
            CreateFiltered(
                displayName: "体型/全身",
                transferableGroupType: "TransferableGroupType.N00.Level1.WholeBody"),
            CreateFiltered(
                displayName: "体型/頭",
                transferableGroupType: "TransferableGroupType.N00.Level1.Head"),
            CreateFiltered(
                displayName: "体型/首",
                transferableGroupType: "TransferableGroupType.N00.Level1.Neck"),
            CreateFiltered(
                displayName: "体型/肩",
                transferableGroupType: "TransferableGroupType.N00.Level1.Shoulder"),
            CreateFiltered(
                displayName: "体型/腕",
                transferableGroupType: "TransferableGroupType.N00.Level1.Arm"),
            CreateFiltered(
                displayName: "体型/手",
                transferableGroupType: "TransferableGroupType.N00.Level1.Hand"),
            CreateFiltered(
                displayName: "体型/胸",
                transferableGroupType: "TransferableGroupType.N00.Level1.Chest"),
            CreateFiltered(
                displayName: "体型/胴",
                transferableGroupType: "TransferableGroupType.N00.Level1.Torso"),
            CreateFiltered(
                displayName: "体型/腰",
                transferableGroupType: "TransferableGroupType.N00.Level1.Waist"),
            CreateFiltered(
                displayName: "体型/脚",
                transferableGroupType: "TransferableGroupType.N00.Level1.Leg"),
            CreateFiltered(
                displayName: "衣装/トップス",
                transferableGroupType: "TransferableGroupType.N00.Level1.Tops"),
            CreateFiltered(
                displayName: "衣装/ボトムス",
                transferableGroupType: "TransferableGroupType.N00.Level1.Bottoms"),
            CreateFiltered(
                displayName: "衣装/ワンピース",
                transferableGroupType: "TransferableGroupType.N00.Level1.Onepiece"),
            CreateFiltered(
                displayName: "衣装/靴",
                transferableGroupType: "TransferableGroupType.N00.Level1.Shoes"),
            CreateFiltered(
                displayName: "衣装/インナートップス",
                transferableGroupType: "TransferableGroupType.N00.Level1.InnerTop"),
            CreateFiltered(
                displayName: "衣装/インナーボトムス",
                transferableGroupType: "TransferableGroupType.N00.Level1.InnerBottom"),
            CreateFiltered(
                displayName: "衣装/靴下",
                transferableGroupType: "TransferableGroupType.N00.Level1.Socks"),
            CreateFiltered(
                displayName: "衣装/首アクセ",
                transferableGroupType: "TransferableGroupType.N00.Level1.NeckAccessory"),
            CreateFiltered(
                displayName: "衣装/腕アクセ",
                transferableGroupType: "TransferableGroupType.N00.Level1.ArmAccessory"),
            CreateFiltered(
                displayName: "衣装/セーフティ",
                transferableGroupType: "TransferableGroupType.N00.Level1.Safety"),
            CreateFiltered(
                displayName: "アタッチメント/角",
                transferableGroupType: "TransferableGroupType.N00.Level1.Horns"),
            CreateFiltered(
                displayName: "アタッチメント/けもみみ",
                transferableGroupType: "TransferableGroupType.N00.Level1.AnimalEar"),
            CreateFiltered(
                displayName: "アタッチメント/メガネ",
                transferableGroupType: "TransferableGroupType.N00.Level1.Glasses"),
        };
        
        // レシピ用（TransferableGroupTypeToDisplayName）表記
        public static Dictionary<string, string> s_transferableGroupTypeToDisplayName = 
            s_categories
                .Where(category => category.Type != null)
                .ToDictionary(category => category.Type, category => category.DisplayName);
    }
}
