using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.CharacterRenaming
{
    /// <summary>
    /// キャラクター改名
    /// </summary>
    public sealed class CharacterRenaming
    {
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Title">タイトル</param>
        public CharacterRenaming
            (
                string Title
            )
        {
            // Only a Title is held. It is stored unchecked.
            this.Title = Title;
        }
    }
}
