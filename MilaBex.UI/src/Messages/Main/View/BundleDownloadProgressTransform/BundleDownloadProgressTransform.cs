/*
 * Carries one Description string, fixed by the constructor and read through a get-only property.
 */
using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.BundleDownloadProgressTransform
{
    /// <summary>
    /// バンドルダウンロード進捗
    /// </summary>
    public sealed class BundleDownloadProgressTransform
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public BundleDownloadProgressTransform
            (
                string Description
            )
        {
            // Stored as given; null or empty is not rejected.
            this.Description = Description;
        }
    }
}
