/*
 * Defines a layout element for one preset cell whose size, corner radius, image, caption, font
 * size and interactable flag are bindable properties, so markup and bindings can drive them. Each
 * property is registered once as a static BindableProperty with a default. Each CLR property
 * forwards to GetValue or SetValue on its key, so reading a property before any set or binding
 * returns the registered default. The constructor builds the element's content by calling
 * InitializeComponent.
 */
using MilaBex.Studio.ModelPresetsSelector;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.View.ModelPresets
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class PresetItemTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Because the default is true, Interactable reads true until a setter or binding changes
        /// it.
        /// </summary>
        public static readonly BindableProperty InteractableProperty =
            BindableProperty.Create(
                nameof(Interactable),
                typeof(bool),
                typeof(PresetItemTransform),
                true
            );

        /// <summary>
        /// The (float) casts on this and the other numeric defaults matter because the getters
        /// unbox with (float), and unboxing a boxed int that way throws. By default the cell is 107
        /// by 161 and the image is 103 by 137, so the image is 4 narrower and 24 shorter than the
        /// cell.
        /// </summary>
        public static readonly BindableProperty CellWidthProperty =
            BindableProperty.Create(
                nameof(CellWidth),
                typeof(float),
                typeof(PresetItemTransform),
                (float)107
            );

        public static readonly BindableProperty CellHeightProperty =
            BindableProperty.Create(
                nameof(CellHeight),
                typeof(float),
                typeof(PresetItemTransform),
                (float)161
            );

        public static readonly BindableProperty ImageWidthProperty =
            BindableProperty.Create(
                nameof(ImageWidth),
                typeof(float),
                typeof(PresetItemTransform),
                (float)103
            );

        public static readonly BindableProperty ImageHeightProperty =
            BindableProperty.Create(
                nameof(ImageHeight),
                typeof(float),
                typeof(PresetItemTransform),
                (float)137
            );

        /// <summary>
        /// The corner-radius defaults are 107 by 141, separate from the cell size, so each pair can
        /// be bound on its own.
        /// </summary>
        public static readonly BindableProperty CornerRadiusWidthProperty =
            BindableProperty.Create(
                nameof(CornerRadiusWidth),
                typeof(float),
                typeof(PresetItemTransform),
                (float)107
            );

        public static readonly BindableProperty CornerRadiusHeightProperty =
            BindableProperty.Create(
                nameof(CornerRadiusHeight),
                typeof(float),
                typeof(PresetItemTransform),
                (float)141
            );

        /// <summary>
        /// No default is given, so Image reads null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(
                nameof(Image),
                typeof(Image),
                typeof(PresetItemTransform)
            );

        /// <summary>
        /// With string.Empty as the default, Text is never null unless null is set explicitly.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(PresetItemTransform),
                string.Empty
            );

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(
                nameof(FontSize),
                typeof(float),
                typeof(PresetItemTransform),
                (float)30
            );

        /// <summary>
        /// Each wrapper only forwards to its key, so setting through the key or through the
        /// property has the same effect and raises the same change notification.
        /// </summary>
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

        public float ImageWidth
        {
            get => (float)GetValue(ImageWidthProperty);
            set => SetValue(ImageWidthProperty, value);
        }

        public float ImageHeight
        {
            get => (float)GetValue(ImageHeightProperty);
            set => SetValue(ImageHeightProperty, value);
        }

        public float CornerRadiusWidth
        {
            get => (float)GetValue(CornerRadiusWidthProperty);
            set => SetValue(CornerRadiusWidthProperty, value);
        }

        public float CornerRadiusHeight
        {
            get => (float)GetValue(CornerRadiusHeightProperty);
            set => SetValue(CornerRadiusHeightProperty, value);
        }

        public Image Image
        {
            get => (Image)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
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
        /// InitializeComponent builds the child elements. Because XamlCompilationOptions.Skip is
        /// set, the markup is parsed when this runs rather than ahead of time, so errors in it
        /// surface at construction.
        /// </summary>
        public PresetItemTransform()
        {
            InitializeComponent();
        }
    }
}
