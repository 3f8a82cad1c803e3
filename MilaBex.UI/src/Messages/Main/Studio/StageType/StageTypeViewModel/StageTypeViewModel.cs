/*
 * Holds one string, MarkDownloadFailed, set once in the constructor and exposed through a get-only
 * auto-property, so the text cannot change after construction.
 */
using UnityEngine;

namespace MilaBex.UI.Messages.Main.Studio.StageType.StageTypeViewModel
{
    /// <summary>
    /// ステージタイプビューモデル
    /// </summary>
    public sealed class StageTypeViewModel
    {
        /// <summary>
        /// マークのダウンロードに失敗
        /// </summary>
        public string MarkDownloadFailed { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="MarkDownloadFailed">マークのダウンロードに失敗</param>
        public StageTypeViewModel
            (
                string MarkDownloadFailed
            )
        {
            // Stored as passed, including null or empty.
            this.MarkDownloadFailed = MarkDownloadFailed;
        }
    }
}
