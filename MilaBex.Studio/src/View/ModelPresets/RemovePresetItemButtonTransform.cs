/*
 * Defines a layout element whose click handler clears a transferable group through the view model
 * held in its BindingContext. Its size, caption, font size and interactable flag are bindable
 * properties. Each property has a static key with a default and a CLR wrapper that forwards to
 * GetValue or SetValue. The constructor builds the content through InitializeComponent.
 */
using MilaBex.Studio.ModelPresetsSelector;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.View.ModelPresets
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class RemovePresetItemButtonTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// A null BindingContext casts to null, so the ?. skips the call. A non-null context of any
        /// type other than ClearOptionViewModel makes the explicit cast throw InvalidCastException.
        /// </summary>
        private void OnClickDelegate()
        {
            ((ClearOptionViewModel)BindingContext)?.ClearTransferableGroup();
        }

        public static readonly BindableProperty InteractableProperty =
            BindableProperty.Create(
                nameof(Interactable),
                typeof(bool),
                typeof(RemovePresetItemButtonTransform),
                true
            );

        /// <summary>
        /// The defaults give a 103 by 157 cell and a 103 by 137 button, so the button matches the
        /// cell width and is 20 shorter. The (float) casts keep the boxed defaults unboxable by the
        /// getters' (float) casts.
        /// </summary>
        public static readonly BindableProperty CellWidthProperty =
            BindableProperty.Create(
                nameof(CellWidth),
                typeof(float),
                typeof(PresetItemTransform),
                (float)103
            );

        public static readonly BindableProperty CellHeightProperty =
            BindableProperty.Create(
                nameof(CellHeight),
                typeof(float),
                typeof(PresetItemTransform),
                (float)157
            );

        public static readonly BindableProperty ButtonWidthProperty =
            BindableProperty.Create(
                nameof(ButtonWidth),
                typeof(float),
                typeof(PresetItemTransform),
                (float)103
            );

        public static readonly BindableProperty ButtonHeightProperty =
            BindableProperty.Create(
                nameof(ButtonHeight),
                typeof(float),
                typeof(PresetItemTransform),
                (float)137
            );

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(RemovePresetItemButtonTransform),
                string.Empty
            );

        /// <summary>
        /// The font size defaults to 20 here, against 30 in PresetItemTransform.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(
                nameof(FontSize),
                typeof(float),
                typeof(RemovePresetItemButtonTransform),
                (float)20
            );

        public bool Interactable
        {
            get => (bool)GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        public float CellWidth
        {
            get => (float)GetValue(CellWidthProperty);
            set => SetValue(CellWidthProperty, value);
        }

        public float CellHeight
        {
            get => (float)GetValue(CellHeightProperty);
            set => SetValue(CellHeightProperty, value);
        }

        public float ButtonWidth
        {
            get => (float)GetValue(ButtonWidthProperty);
            set => SetValue(ButtonWidthProperty, value);
        }

        public float ButtonHeight
        {
            get => (float)GetValue(ButtonHeightProperty);
            set => SetValue(ButtonHeightProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public float FontSize
        {
            get => (float)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        /// <summary>
        /// InitializeComponent builds the children, parsing the markup at run time because
        /// compilation is skipped.
        /// </summary>
        public RemovePresetItemButtonTransform()
        {
            InitializeComponent();
        }
    }
}
