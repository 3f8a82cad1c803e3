using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.CharacterTypeSelectorTransform
{
    /// <summary>
    /// キャラクタータイプ選択
    /// </summary>
    public sealed class CharacterTypeSelectorTransform
    {
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Title">タイトル</param>
        public CharacterTypeSelectorTransform
            (
                string Title
            )
        {
            // Only a Title is held. It is stored as given.
            this.Title = Title;
        }
    }
}
