using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.ValidateProductInHome
{
    /// <summary>
    /// ホーム製品の検証
    /// </summary>
    public sealed class ValidateProductInHome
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
        public ValidateProductInHome
            (
                string ConfirmationText,
                string Description
            )
        {
            // ConfirmationText comes before Description, as in every two-field confirmation type
            // here. Both are plain strings, so a swap compiles silently.
            this.ConfirmationText = ConfirmationText;
            this.Description = Description;
        }
    }
}
