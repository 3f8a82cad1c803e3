/*
 * Defines the choices of the generation menu. Each choice pairs a label with an IFilter that
 * decides what to generate and a flag for clearing all existing transferables. The "all" entry
 * uses an All filter and sets the flag. Every other entry uses an Allow filter built from a fixed
 * set pattern plus a prefix of its own, and leaves the flag off. s_categories lists the entries in
 * menu order.
 */
using System.Text.RegularExpressions;
using MilaBex.UI.View;
using CyveZo.TransferableGenerator.Batch;
using CyveZo.TransferableGenerator.Batch.Filters;

namespace MilaBex.Tools.Transferable
{
    public sealed class GenerationCategory : ElementToIndexConverter.IElement
    {
        /// <summary>メニュー上の表記</summary>
        public string DisplayName { get; }

        /// <summary>
        /// Set to true only by CreateUnfiltered. Every filtered category carries false.
        /// </summary>
        public bool ClearAllTransferables { get; }

        /// <summary>
        /// The filter handed to the generator batch. Its concrete type is All or Allow, depending
        /// on the factory that built the category.
        /// </summary>
        public IFilter GenerationFilter { get; }

        public GenerationCategory(
            string displayName, 
            bool clearAllTransferables,
            IFilter generationFilter)
        {
            this.DisplayName = displayName;
            this.ClearAllTransferables = clearAllTransferables;
            this.GenerationFilter = generationFilter;
        }
        
        /// <summary>
        /// すべてを生成するよう設定する
        /// </summary>
        public static GenerationCategory CreateUnfiltered(
            string displayName)
        {
            // No patterns are involved here. The category pairs the All filter with clearing
            // everything.
            var generationFilter = new All();
            return new GenerationCategory(
                displayName: displayName,
                clearAllTransferables: true,
                generationFilter: generationFilter);
        }

        /// <summary>
        /// 一部を選択的に生成するよう設定する
        /// </summary>
        public static GenerationCategory CreateFiltered(
            string displayName,
            string generationPattern)
        {
            // Every filtered category carries two patterns. The first, ^\w*Set/, accepts names
            // whose first segment is word characters ending in Set, such as "Set/" or "FaceSet/".
            // The second is the escaped prefix. For example, "Clothing/Socks" gives
            // ^Clothing/Socks, which accepts "Clothing/Socks/N00/..." and also any name that
            // merely begins with that text, because there is no end anchor.
            var generationFilter = new Allow(new[]
            {
                new Regex("^\\w*Set/"),
                new Regex($"^{Regex.Escape(generationPattern)}")
            });
            return new GenerationCategory(
                displayName: displayName,
                clearAllTransferables: false,
                generationFilter: generationFilter);
        }

        /// <summary>
        /// Returns the category itself, so the element handed to the converter is the listed
        /// object.
        /// </summary>
        public object Element => this;

        /// <summary>
        /// Listed in menu order. A broad prefix such as "Clothing" also covers every "Clothing/..."
        /// entry below it. The Hair sub-entries include the N00 segment in their prefixes, while
        /// the other sub-entries do not.
        /// </summary>
        public static readonly GenerationCategory[] s_categories =
        {
            CreateUnfiltered(
                displayName: "全て"),
            CreateFiltered(
                displayName: "アタッチメント (Attachment)",
                generationPattern: "Attachment"),
            CreateFiltered(
                displayName: "体型 (Body)",
                generationPattern: "Body"),
            CreateFiltered(
                displayName: "衣装 (Clothing)",
                generationPattern: "Clothing"),
            CreateFiltered(
                displayName: "衣装/腕アクセ (AccessoryArm)",
                generationPattern: "Clothing/AccessoryArm"),
            CreateFiltered(
                displayName: "衣装/首アクセ (AccessoryNeck)",
                generationPattern: "Clothing/AccessoryNeck"),
            CreateFiltered(
                displayName: "衣装/ボトムス (Bottoms)",
                generationPattern: "Clothing/Bottoms"),
            CreateFiltered(
                displayName: "衣装/インナーボトムス (InnerBottom)",
                generationPattern: "Clothing/InnerBottom"),
            CreateFiltered(
                displayName: "衣装/インナートップス (InnerTop)",
                generationPattern: "Clothing/InnerTop"),
            CreateFiltered(
                displayName: "衣装/ワンピース (Onepiece)",
                generationPattern: "Clothing/Onepiece"),
            CreateFiltered(
                displayName: "衣装/靴 (Shoes)",
                generationPattern: "Clothing/Shoes"),
            CreateFiltered(
                displayName: "衣装/靴下 (Socks)",
                generationPattern: "Clothing/Socks"),
            CreateFiltered(
                displayName: "衣装/トップス (Tops)",
                generationPattern: "Clothing/Tops"),
            CreateFiltered(
                displayName: "顔 (Face)",
                generationPattern: "Face"),
            CreateFiltered(
                displayName: "顔/耳 (Ear)",
                generationPattern: "Face/Ear"),
            CreateFiltered(
                displayName: "顔/眉毛 (Eyebrow)",
                generationPattern: "Face/Eyebrow"),
            CreateFiltered(
                displayName: "顔/瞳のハイライト (EyeHighlight)",
                generationPattern: "Face/EyeHighlight"),
            CreateFiltered(
                displayName: "顔/まつげ (Eyelash)",
                generationPattern: "Face/Eyelash"),
            CreateFiltered(
                displayName: "顔/アイライン (Eyeline)",
                generationPattern: "Face/Eyeline"),
            CreateFiltered(
                displayName: "顔/二重 (Eyelid)",
                generationPattern: "Face/Eyelid"),
            CreateFiltered(
                displayName: "顔/目の周り (EyeSurrounding)",
                generationPattern: "Face/EyeSurrounding"),
            CreateFiltered(
                displayName: "顔/白目 (EyeWhite)",
                generationPattern: "Face/EyeWhite"),
            CreateFiltered(
                displayName: "顔/顔の形 (FaceShape)",
                generationPattern: "Face/FaceShape"),
            CreateFiltered(
                displayName: "顔/瞳 (Iris)",
                generationPattern: "Face/Iris"),
            CreateFiltered(
                displayName: "顔/口 (Mouth)",
                generationPattern: "Face/Mouth"),
            CreateFiltered(
                displayName: "顔/鼻 (Nose)",
                generationPattern: "Face/Nose"),
            CreateFiltered(
                displayName: "髪 (Hair)",
                generationPattern: "Hair"),
            CreateFiltered(
                displayName: "髪/アホ毛 (Ahoge)",
                generationPattern: "Hair/N00/Ahoge"),
            CreateFiltered(
                displayName: "髪/全体髪 (AllHair)",
                generationPattern: "Hair/N00/AllHair"),
            CreateFiltered(
                displayName: "髪/後ろ髪 (Back)",
                generationPattern: "Hair/N00/Back"),
            CreateFiltered(
                displayName: "髪/ベースヘア (Base)",
                generationPattern: "Hair/N00/Base"),
            CreateFiltered(
                displayName: "髪/前髪 (Front)",
                generationPattern: "Hair/N00/Front"),
            CreateFiltered(
                displayName: "髪/ハネ毛 (Hanege)",
                generationPattern: "Hair/N00/Hanege"),
            CreateFiltered(
                displayName: "髪/もみあげ (Sideburns)",
                generationPattern: "Hair/N00/Sideburns"),
            CreateFiltered(
                displayName: "髪/結った髪 (Tied)",
                generationPattern: "Hair/N00/Tied"),
            CreateFiltered(
                displayName: "オーバーレイ (Overlay)",
                generationPattern: "Overlay"),
            CreateFiltered(
                displayName: "オーバーレイ/チーク (Cheek)",
                generationPattern: "Overlay/Cheek"),
            CreateFiltered(
                displayName: "オーバーレイ/リップ (Lip)",
                generationPattern: "Overlay/Lip"),
            CreateFiltered(
                displayName: "オーバーレイ/セーフティ (Safety)",
                generationPattern: "Overlay/Safety"),
            CreateFiltered(
                displayName: "オーバーレイ/鼻の陰,ハイライト",
                generationPattern: "Overlay/NoseLighting"),
            CreateFiltered(
                displayName: "オーバーレイ/フェイスペイント",
                generationPattern: "Overlay/FacePaint"),
            CreateFiltered(
                displayName: "オーバーレイ/マウスライン",
                generationPattern: "Overlay/MouthLine"),
            CreateFiltered(
                displayName: "セット (Set)",
                generationPattern: "Set"),
            CreateFiltered(
                displayName: "肌 (Skin)",
                generationPattern: "Skin"),
            CreateFiltered(
                displayName: "肌/体 (Body)",
                generationPattern: "Skin/Body"),
            CreateFiltered(
                displayName: "肌/顔 (Face)",
                generationPattern: "Skin/Face"),
        };
    }
}
