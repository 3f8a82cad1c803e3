/*
 * View model for one entry of the edit mode list, pairing an EditMode with its display name as
 * translated through MessagesMap.Current.
 */
using MilaBex.UI;
using VRoidSDK;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    /// <summary>
    /// 編集モードリストに表示するアイテムビューモデル
    /// </summary>
    internal class EditModeListItem : ViewModelBase
    {
        /// <summary>
        /// モード種別の表示名
        /// </summary>
        private string displayName;

        /// <summary>
        /// 上記を翻訳したやつ
        /// </summary>
        public string TranslatedDisplayName { get; private set; }

        /// <summary>
        /// モード種別
        /// </summary>
        public EditMode EditMode { get; private set; }

        public EditModeListItem(string givenDisplayName, EditMode mode, BindableResources resources) : base(resources)
        {
            this.displayName = givenDisplayName;
            this.EditMode = mode;
            // The untranslated key is kept so the text can be looked up again later.
            this.TranslatedDisplayName = MessagesMap.Current[this.displayName];
        }

        /// <summary>
        /// 翻訳後の表示名を更新しなおす
        /// UI リソースの言語を切り替えたときに呼ぶ
        /// </summary>
        public void UpdateTranslatedDisplayName()
        {
            // Re-reads from the current map, so the result follows whichever language
            // MessagesMap.Current now holds.
            this.TranslatedDisplayName = MessagesMap.Current[this.displayName];
        }
    }
}
