using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.ValidateProductInCoinCharge
{
    /// <summary>
    /// コインチャージ製品の検証
    /// </summary>
    public sealed class ValidateProductInCoinCharge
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
        ///  初期化する
        /// </summary>
        /// <param name="ConfirmationText">確認テキスト</param>
        /// <param name="Description">説明文</param>
        public ValidateProductInCoinCharge
            (
                string ConfirmationText,
                string Description
            )
        {
            // This holds the same field layout as ValidateProductInHome, but it is a distinct
            // type. The two cannot be passed in each other's place.
            this.ConfirmationText = ConfirmationText;
            this.Description = Description;
        }
    }
}
