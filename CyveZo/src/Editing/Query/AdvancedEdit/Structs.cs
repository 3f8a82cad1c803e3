/*
 * Read-only result types of the advanced edit queries. A ClothingTemplate owns an array of
 * sections such as colour groups and textures, and a ColorGroup owns an array of IColor entries. A
 * ColorSubGroup nests further IColor entries inside a group. Leaf entries point at model values
 * either by ids (BaseColor) or by paths (CommonColor, CommonBool, CommonFloat), each with a
 * translation key. Every constructor copies its sequence argument into a new array, so the
 * caller's list can change afterwards without affecting the result.
 */
namespace CyveZo.Editing.Query.AdvancedEdit
{
    using System.Collections.Generic;
    using System.Linq;
    using CyveZo.Common.SpecificTypes;
    using CyveZo.Common.TransferableTypes;
    using CyveZo.Common.TransferableTypes.Path;

    /// <summary>
    /// クロスプラットフォーム設定で使用される基本パラメータのカラーを表します。
    /// </summary>
    public sealed class BaseColor : IColor
    {
        /// <summary>
        /// カラーのIDです。
        /// </summary>
        public readonly string colorId;

        /// <summary>
        /// このカラーを無効にするフラグのブールのIDを指定します。
        /// </summary>
        public readonly string disableFlagBoolId;

        public readonly string translationKey;

        public BaseColor(string colorId, string disableFlagBoolId, string translationKey)
        {
            this.colorId = colorId;
            this.disableFlagBoolId = disableFlagBoolId;
            this.translationKey = translationKey;
        }
    }

    /// <summary>
    /// TransferableGroupEditableTemplateElement をクエリに対応する形にしたものです。
    /// TransferableGroupEditableTemplateElement 列挙時に、限定された項目が抽出され、組み合わせて１つの ClothingTemplate が成り立ちます。
    /// ただし、VRoid Studio テンプレートと異なり、ColorGroup、ColorSubGroup、Texture を含むことがあります。
    /// </summary>
    public sealed class ClothingTemplate : ISection
    {
        public readonly string transferableGroupId;

        /// <summary>
        /// テンプレートが所属するトランスファラブルのIDです。
        /// </summary>
        public readonly string transferableId;

        /// <summary>
        /// 下層 Accessory 直下にある Template の内容です。
        /// </summary>
        public readonly ISection[] childSections;

        /// <summary>
        /// Template type copied from the source template element.
        /// </summary>
        public readonly TransferableGroupEditableTemplateType transferableGroupEditableTemplateType;

        /// <summary>
        /// The section key is the transferable id, so two templates of the same transferable report
        /// equal keys.
        /// </summary>
        public object Key
        {
            get
            {
                return this.transferableId;
            }
        }

        public ClothingTemplate(string transferableGroupId, string transferableId, IEnumerable<ISection> childSections, TransferableGroupEditableTemplateType transferableGroupEditableTemplateType)
        {
            this.transferableGroupId = transferableGroupId;
            this.transferableId = transferableId;
            // ToArray enumerates childSections once here, so a lazy query passed in is evaluated
            // at construction.
            this.childSections = childSections.ToArray();
            this.transferableGroupEditableTemplateType = transferableGroupEditableTemplateType;
        }
    }

    /// <summary>
    /// ClothingTemplate 直下にあるカラー群を表します。
    /// </summary>
    public sealed class ColorGroup : ISection
    {
        public readonly string transferableId;

        /// <summary>
        /// GetAccessoryQuery passes either a transferable id or one prefixed with FrameColor- or
        /// LensColor-, which keeps the frame and lens groups of one transferable distinct.
        /// </summary>
        public readonly object key;

        public readonly string translationKey;

        /// <summary>
        /// May mix CommonColor entries with ColorSubGroup entries that nest further colours.
        /// </summary>
        public readonly IColor[] colors;

        public object Key
        {
            get
            {
                return this.key;
            }
        }

        public ColorGroup(string transferableId, object key, string translationKey, IEnumerable<IColor> colors)
        {
            this.transferableId = transferableId;
            this.key = key;
            this.translationKey = translationKey;
            this.colors = colors.ToArray();
        }
    }

    /// <summary>
    /// ClothingTemplate 直下にあるカラーサブグループを表します。
    /// </summary>
    public sealed class ColorSubGroup : IColor
    {
        public readonly string translationKey;

        /// <summary>
        /// ColorSubGroup is itself an IColor, so sub-groups can nest to any depth.
        /// </summary>
        public readonly IColor[] colors;

        public ColorSubGroup(string translationKey, IEnumerable<IColor> colors)
        {
            this.translationKey = translationKey;
            this.colors = colors.ToArray();
        }
    }

    /// <summary>
    /// ClothingTemplate 直下にあるブールを表します。
    /// </summary>
    public sealed class CommonBool : IColor
    {
        public readonly string transferableGroupId;

        /// <summary>
        /// Holds a bool path, not a key string.
        /// </summary>
        public readonly IBoolPath elementKey;

        public readonly string translationKey;

        public CommonBool(string transferableGroupId, IBoolPath elementKey, string translationKey)
        {
            this.transferableGroupId = transferableGroupId;
            this.elementKey = elementKey;
            this.translationKey = translationKey;
        }
    }

    /// <summary>
    /// ClothingTemplate 直下にあるカラーを表します。
    /// </summary>
    public sealed class CommonColor : IColor
    {
        public readonly string transferableGroupId;

        /// <summary>
        /// In GetAccessoryQuery, a template colour path under the template root key.
        /// </summary>
        public readonly IColorPath elementKey;

        /// <summary>
        /// Path to the bool that disables this colour; GetAccessoryQuery builds it from the colour
        /// key with DisableFlag appended.
        /// </summary>
        public readonly IBoolPath disableFlagElementKey;

        public readonly string translationKey;

        public CommonColor(string transferableGroupId, IColorPath elementKey, IBoolPath disableFlagElementKey, string translationKey)
        {
            this.transferableGroupId = transferableGroupId;
            this.elementKey = elementKey;
            this.disableFlagElementKey = disableFlagElementKey;
            this.translationKey = translationKey;
        }
    }

    /// <summary>
    /// ClothingTemplate 直下にあるフロートを表します。
    /// </summary>
    public sealed class CommonFloat : IColor
    {
        public readonly string transferableGroupId;

        /// <summary>
        /// Path to the float value; the class sits among colours because it implements IColor.
        /// </summary>
        public readonly IFloatPath elementKey;

        public readonly IBoolPath disableFlagElementKey;

        public readonly string translationKey;

        public CommonFloat(string transferableGroupId, IFloatPath elementKey, IBoolPath disableFlagElementKey, string translationKey)
        {
            this.transferableGroupId = transferableGroupId;
            this.elementKey = elementKey;
            this.disableFlagElementKey = disableFlagElementKey;
            this.translationKey = translationKey;
        }
    }
}
