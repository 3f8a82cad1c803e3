/*
 * Holds a single Description string set once in the constructor; the get-only property makes each
 * instance immutable.
 */
using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.BundleDownloadConfirmation
{
    /// <summary>
    /// バンドルダウンロード確認
    /// </summary>
    public sealed class BundleDownloadConfirmation
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public BundleDownloadConfirmation
            (
                string Description
            )
        {
            // There is no validation here, so an empty string passes through unchanged.
            this.Description = Description;
        }
    }
}
