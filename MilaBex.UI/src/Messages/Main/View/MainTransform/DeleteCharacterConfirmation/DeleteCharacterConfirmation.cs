using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.DeleteCharacterConfirmation
{
    /// <summary>
    /// キャラクター削除確認
    /// </summary>
    public sealed class DeleteCharacterConfirmation
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        /// <param name="Title">タイトル</param>
        public DeleteCharacterConfirmation
            (
                string Description,
                string Title
            )
        {
            // Description comes before Title. Both are kept unchecked.
            this.Description = Description;
            this.Title = Title;
        }
    }
}
