/*
 * Wraps a StageTypeViewModel, which carries the single MarkDownloadFailed string, behind a
 * read-only property set once by the constructor.
 */
using UnityEngine;

namespace MilaBex.UI.Messages.Main.Studio.StageType
{
    /// <summary>
    /// ステージタイプ
    /// </summary>
    public sealed class StageType
    {
        readonly StageTypeViewModel.StageTypeViewModel _stageTypeViewModel;

        /// <summary>
        /// ステージタイプビューモデル
        /// </summary>
        public StageTypeViewModel.StageTypeViewModel StageTypeViewModel => _stageTypeViewModel;

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="StageTypeViewModel">ステージタイプビューモデル</param>
        public StageType
            (
                StageTypeViewModel.StageTypeViewModel StageTypeViewModel
            )
        {
            // The reference is kept as given, so a null argument makes the property return null.
            _stageTypeViewModel = StageTypeViewModel;
        }
    }
}
