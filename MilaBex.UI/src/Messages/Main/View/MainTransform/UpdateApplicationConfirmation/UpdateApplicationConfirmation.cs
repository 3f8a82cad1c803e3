/*
 * Holds two strings, ConfirmationText and Description, both set once by the constructor and
 * read-only afterward; unlike several sibling types it has no Title.
 */
using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.UpdateApplicationConfirmation
{
    /// <summary>
    /// アプリケーションアップデート確認
    /// </summary>
    public sealed class UpdateApplicationConfirmation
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
        public UpdateApplicationConfirmation
            (
                string ConfirmationText,
                string Description
            )
        {
            // Both parameters are strings, so calls must keep ConfirmationText first and
            // Description second; swapped arguments still compile.
            this.ConfirmationText = ConfirmationText;
            this.Description = Description;
        }
    }
}
