using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.CancelDialog
{
    /// <summary>
    /// キャンセルダイアログ
    /// </summary>
    public sealed class CancelDialog
    {
        /// <summary>
        /// 確認テキスト
        /// </summary>
        public string ConfirmationText { get; }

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
        /// <param name="ConfirmationText">確認テキスト</param>
        /// <param name="Description">説明文</param>
        /// <param name="Title">タイトル</param>
        public CancelDialog
            (
                string ConfirmationText,
                string Description,
                string Title
            )
        {
            // Three strings in alphabetical order. A mix-up at a call site still compiles.
            this.ConfirmationText = ConfirmationText;
            this.Description = Description;
            this.Title = Title;
        }
    }
}
