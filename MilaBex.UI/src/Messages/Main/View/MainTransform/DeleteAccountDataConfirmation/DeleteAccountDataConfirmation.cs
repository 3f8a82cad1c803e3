using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.DeleteAccountDataConfirmation
{
    /// <summary>
    /// アカウントデータ削除確認
    /// </summary>
    public sealed class DeleteAccountDataConfirmation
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
        public DeleteAccountDataConfirmation
            (
                string Description,
                string Title
            )
        {
            // Description comes before Title. Both are stored as given, including null.
            this.Description = Description;
            this.Title = Title;
        }
    }
}
