/*
 * Popup view for editing a color group. Its only added state is SortingOrder, which the preset
 * selector item sets from the popup layer it pushes when it opens this screen.
 */
using Mux.Markup;
using MilaBex.Studio.ColorSelection.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.ColorSelection.View
{
    public sealed partial class PopupColorGroupEditorScreen : RectTransform
    {
        public static readonly BindableProperty SortingOrderProperty = BindableProperty.Create(
            nameof(SortingOrder), typeof(int), typeof(PopupColorGroupEditorScreen));

        public int SortingOrder
        {
            get { return (int)GetValue(SortingOrderProperty); }
            set { SetValue(SortingOrderProperty, value); }
        }

        public PopupColorGroupEditorScreen()
        {
            InitializeComponent();
        }
    }
}
