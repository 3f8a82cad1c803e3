/*
 * Defines a horizontal divider element whose whole structure comes from its partial class's
 * InitializeComponent, called in the constructor.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    /// <summary>
    /// ViewModelをバインドした横線の要素
    /// </summary>
    public sealed partial class HorizontalDividerTransform : RectTransform
    {
        /// <summary>
        /// 横線要素のインスタンスを作成する
        /// </summary>
        public HorizontalDividerTransform()
        {
            InitializeComponent();
        }
    }
}
