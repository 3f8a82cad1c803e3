/*
 * Root of a popup screen with a bindable SortingOrder and its own ColorSet. Its content is built
 * by InitializeComponent in the constructor.
 */
using Mux.Markup;
using MilaBex.Studio.ShapeParameter;
using MilaBex.UI;
using MilaBex.UI.View;
using Xamarin.Forms;

namespace MilaBex.Studio.View
{
    public sealed partial class PopupAccessorySelectorScreen : RectTransform
    {
        public static readonly BindableProperty SortingOrderProperty = BindableProperty.Create(
            propertyName: "SortingOrder",
            returnType: typeof(int),
            declaringType: typeof(PopupAccessorySelectorScreen),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay
        );

        public int SortingOrder
        {
            get => (int) GetValue(SortingOrderProperty);
            set => SetValue(SortingOrderProperty, value);
        }

        /// <summary>
        /// A plain public field, so replacing it sends no change notification. Each screen gets a
        /// new ColorSet.
        /// </summary>
        public ColorSet ColorSet = new MilaBex.UI.ColorSet();

        public PopupAccessorySelectorScreen()
        {
            InitializeComponent();
        }
    }
}
