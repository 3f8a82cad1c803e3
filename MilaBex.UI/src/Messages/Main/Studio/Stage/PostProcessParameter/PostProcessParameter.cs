/*
 * Wraps one PostProcessParameterViewModel in an immutable holder: the constructor stores the
 * reference it is given, and the read-only property returns that same reference, so callers reach
 * the view model's Label through this object.
 */
using UnityEngine;
using MilaBex.UI.Messages.Main.Studio.Stage.PostProcessParameter.PostProcessParameterViewModel;

namespace MilaBex.UI.Messages.Main.Studio.Stage.PostProcessParameter
{
    /// <summary>
    /// ポストプロセスパラメータ
    /// </summary>
    public sealed class PostProcessParameter
    {
        readonly PostProcessParameterViewModel.PostProcessParameterViewModel _postProcessParameterViewModel;

        /// <summary>
        /// ポストプロセスパラメータビューモデル
        /// </summary>
        public PostProcessParameterViewModel.PostProcessParameterViewModel PostProcessParameterViewModel => _postProcessParameterViewModel;

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="PostProcessParameterViewModel">ポストプロセスパラメータビューモデル</param>
        public PostProcessParameter
            (
                PostProcessParameterViewModel.PostProcessParameterViewModel PostProcessParameterViewModel
            )
        {
            // There is no null check, so a null argument is stored and later returned as null.
            _postProcessParameterViewModel = PostProcessParameterViewModel;
        }
    }
}
