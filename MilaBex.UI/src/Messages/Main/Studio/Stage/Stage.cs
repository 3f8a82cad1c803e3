/*
 * Groups four parts into one immutable object: the photo view model, the post-process parameter
 * wrapper, the progress wrapper whose tip model holds per-mode titles and bodies, and the stage
 * view model with three strings. Each part is passed in once through the constructor, kept in a
 * readonly field and returned unchanged by its property. Stage does no work of its own, so callers
 * build its children first.
 */
using System;
using UnityEngine;
using MilaBex.UI.Messages.Main.Studio.Stage.PhotoViewModel;
using MilaBex.UI.Messages.Main.Studio.Stage.PostProcessParameter;
using MilaBex.UI.Messages.Main.Studio.Stage.Progress;
using MilaBex.UI.Messages.Main.Studio.Stage.StageViewModel;

namespace MilaBex.UI.Messages.Main.Studio.Stage
{
    /// <summary>
    /// ステージ
    /// </summary>
    public sealed class Stage
    {
        readonly PhotoViewModel.PhotoViewModel _photoViewModel;

        /// <summary>
        /// 写真ビューモデル
        /// </summary>
        public PhotoViewModel.PhotoViewModel PhotoViewModel => _photoViewModel;

        /// <summary>
        /// Reached from outside as Stage.PostProcessParameter.PostProcessParameterViewModel.Label.
        /// </summary>
        readonly PostProcessParameter.PostProcessParameter _postProcessParameter;

        /// <summary>
        /// ポストプロセスパラメータ
        /// </summary>
        public PostProcessParameter.PostProcessParameter PostProcessParameter => _postProcessParameter;

        /// <summary>
        /// Tip text path: Stage.Progress.TipModel.Title or .Body, then a mode such as Hub.
        /// </summary>
        readonly Progress.Progress _progress;

        /// <summary>
        /// 進捗
        /// </summary>
        public Progress.Progress Progress => _progress;

        readonly StageViewModel.StageViewModel _stageViewModel;

        /// <summary>
        /// ステージビューモデル
        /// </summary>
        public StageViewModel.StageViewModel StageViewModel => _stageViewModel;

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="PhotoViewModel">写真ビューモデル</param>
        /// <param name="PostProcessParameter">ポストプロセスパラメータ</param>
        /// <param name="Progress">進捗</param>
        /// <param name="StageViewModel">ステージビューモデル</param>
        public Stage
            (
                PhotoViewModel.PhotoViewModel PhotoViewModel,
                PostProcessParameter.PostProcessParameter PostProcessParameter,
                Progress.Progress Progress,
                StageViewModel.StageViewModel StageViewModel
            )
        {
            // Arguments are stored in declaration order with no null checks.
            _photoViewModel = PhotoViewModel;
            _postProcessParameter = PostProcessParameter;
            _progress = Progress;
            _stageViewModel = StageViewModel;
        }
    }
}
