/*
 * Vertical divider line layout whose only behaviour is loading its markup-defined content in the
 * constructor.
 */
using Mux.Markup;
using Xamarin.Forms;


namespace MilaBex.UI.View
{
    /// <summary>
    /// 罫線のレイアウト（垂直方向）
    /// </summary>
    public sealed partial class VerticalDividerTransform : RectTransform
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VerticalDividerTransform()
        {
            InitializeComponent();
        }
    }
}
