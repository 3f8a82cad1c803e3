/*
 * Code-behind for a generation panel. Its click handlers read the BindingContext as a
 * GenerationPanelViewModel and pass start and stop requests on to it, keeping the generation logic
 * in the view model.
 */
using MilaBex.Tools.Transferable.View;
using MilaBex.UI;
using Xamarin.Forms.Xaml;

#pragma warning disable XFC1000 // 生成された __InitComponent() は Roslyn の analyzer に対して到達不能

namespace MilaBex.Tools.Transferable.View
{
    /// <summary>生成</summary>
    public sealed partial class GenerationPanelTransform : Mux.Markup.RectTransform
    {
        public GenerationPanelTransform()
        {
            InitializeComponent();
        }

        /// <summary>生成開始ボタンクリック</summary>
        private void OnClickStartGeneration()
        {
            // The cast throws if BindingContext holds another type. A null context makes the next
            // call throw.
            var viewModel = (ViewModel.GenerationPanelViewModel)BindingContext;
            viewModel.StartGeneration();
        }

        /// <summary>生成停止ボタンクリック</summary>
        private void OnClickStopGeneration()
        {
            var viewModel = (ViewModel.GenerationPanelViewModel)BindingContext;
            viewModel.StopGeneration();
        }
    }
}
