/*
 * Code-behind for a log entry. On click it copies the bound LogItemViewModel's Detail text to the
 * system clipboard through Unity's GUIUtility.systemCopyBuffer.
 */
using MilaBex.Tools.Transferable.View;
using MilaBex.UI;
using Xamarin.Forms.Xaml;

#pragma warning disable XFC1000 // 生成された __InitComponent() は Roslyn の analyzer に対して到達不能

namespace MilaBex.Tools.Transferable.View
{
    public sealed partial class LogItemTransform : Mux.Markup.RectTransform
    {
        public LogItemTransform()
        {
            InitializeComponent();
        }

        /// <summary>ログのクリック処理</summary>
        private void OnClick()
        {
            UnityEngine.GUIUtility.systemCopyBuffer = ((ViewModel.LogItemViewModel)BindingContext).Detail;
        }
    }
}
