/*
 * Mux cell exposing Label and a Unity LabelFont as Xamarin.Forms bindable properties. Both are
 * read and written through GetValue and SetValue so bindings can supply them. The constructor
 * builds the content with InitializeComponent.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public partial class AccessoryCell : RectTransform
    {
        /// <summary>
        /// The default is an empty string, and values flow one way, from the binding source into
        /// the cell.
        /// </summary>
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create("Label", typeof(string), typeof(AccessoryCell),
                "", BindingMode.OneWay);

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// The default font is null, with one-way binding like Label.
        /// </summary>
        public static readonly BindableProperty LabelFontProperty =
            BindableProperty.Create("LabelFont", typeof(UnityEngine.Font), typeof(AccessoryCell),
                null, BindingMode.OneWay);

        public UnityEngine.Font LabelFont
        {
            get { return (UnityEngine.Font)GetValue(LabelFontProperty); }
            set { SetValue(LabelFontProperty, value); }
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
        }

        public AccessoryCell()
        {
            InitializeComponent();
        }
    }
}
