using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.DeleteModelConfirmation
{
    /// <summary>
    /// モデル削除確認
    /// </summary>
    public sealed class DeleteModelConfirmation
    {
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Title">タイトル</param>
        public DeleteModelConfirmation
            (
                string Title
            )
        {
            // Only a Title is held. It has no description, unlike the character delete
            // confirmation.
            this.Title = Title;
        }
    }
}
