using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.CoinChargeWarning
{
    /// <summary>
    /// コインチャージの注意書き
    /// </summary>
    public sealed class CoinChargeWarning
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
        public CoinChargeWarning
            (
                string ConfirmationText,
                string Description,
                string Title
            )
        {
            // Order is ConfirmationText, Description, Title. Positional string arguments can be
            // swapped without a compile error.
            this.ConfirmationText = ConfirmationText;
            this.Description = Description;
            this.Title = Title;
        }
    }
}
