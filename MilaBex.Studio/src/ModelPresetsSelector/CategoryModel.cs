/*
 * Plain data for one node of the category tree, with helpers to derive a custom-item category and
 * to refresh the localized name.
 */
using MilaBex.UI;
using CyveZo;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public class CategoryModel
    {
        public string name;
        public string icon;
        public string transferableGroupType;
        public CategoryModel[] children;
        public bool isCustomable;
        public string translationKey;

        /// <summary>
        /// Strings default to empty and children to an empty array so readers need no null checks;
        /// isCustomable stays false.
        /// </summary>
        public CategoryModel()
        {
            name = "";
            icon = "";
            transferableGroupType = "";
            children = new CategoryModel[0];
            translationKey = "";
        }

        /// <summary> カスタムアイテム系のカテゴリ初期化 </summary>
        public CustomItemCategoryModel CreateCustomItemCategoryModel()
        {
            // Returns null unless the category is customable, has a non-null name and has a
            // non-empty group type.
            if (!isCustomable || name == null || string.IsNullOrEmpty(transferableGroupType))
            {
                return null;
            }

            return new CustomItemCategoryModel(transferableGroupType, name, translationKey);
        }
        
        /// <summary>
        /// Overwrites name with the current language's text for translationKey.
        /// </summary>
        public void UpdateDisplayNameLanguage()
        {
            this.name = MessagesMap.Current[this.translationKey];
        }
    }
}
