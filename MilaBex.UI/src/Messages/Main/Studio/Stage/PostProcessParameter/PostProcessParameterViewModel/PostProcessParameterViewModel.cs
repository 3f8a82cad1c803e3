/*
 * Holds one Label reference fixed at construction and exposes it through a read-only property,
 * giving the chain PostProcessParameter, then view model, then Label.
 */
using UnityEngine;
using MilaBex.UI.Messages.Main.Studio.Stage.PostProcessParameter.PostProcessParameterViewModel.Label;

namespace MilaBex.UI.Messages.Main.Studio.Stage.PostProcessParameter.PostProcessParameterViewModel
{
    /// <summary>
    /// ポストプロセスパラメータビューモデル
    /// </summary>
    public sealed class PostProcessParameterViewModel
    {
        readonly Label.Label _label;

        /// <summary>
        /// ラベル
        /// </summary>
        public Label.Label Label => _label;

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Label">ラベル</param>
        public PostProcessParameterViewModel
            (
                Label.Label Label
            )
        {
            // Stored as given, null included.
            _label = Label;
        }
    }
}
