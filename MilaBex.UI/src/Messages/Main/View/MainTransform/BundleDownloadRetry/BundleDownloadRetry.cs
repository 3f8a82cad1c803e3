using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.BundleDownloadRetry
{
    /// <summary>
    /// バンドルダウンロードリトライ
    /// </summary>
    public sealed class BundleDownloadRetry
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public BundleDownloadRetry
            (
                string Description
            )
        {
            // Description is the only text. It is stored as given.
            this.Description = Description;
        }
    }
}
