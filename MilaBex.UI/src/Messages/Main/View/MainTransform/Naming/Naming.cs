using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.Naming
{
    /// <summary>
    /// 命名
    /// </summary>
    public sealed class Naming
    {
        /// <summary>
        /// 確認テキスト
        /// </summary>
        public string ConfirmationText { get; }

        /// <summary>
        /// プレースホルダ
        /// </summary>
        public string Placeholder { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="ConfirmationText">確認テキスト</param>
        /// <param name="Placeholder">プレースホルダ</param>
        public Naming
            (
                string ConfirmationText,
                string Placeholder
            )
        {
            // Placeholder is a second string after ConfirmationText. Swapped arguments are not
            // detected.
            this.ConfirmationText = ConfirmationText;
            this.Placeholder = Placeholder;
        }
    }
}
