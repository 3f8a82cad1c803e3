/*
 * Declares the thumbnail's bindable properties. Its visual tree is built by InitializeComponent
 * from the class's XAML, which the XamlCompilation attribute compiles at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;

namespace MilaBex.UI.View
{
    using Mux.Markup;
    using TextureSource;

    /// <summary>
    /// A thumbnail: the texture of its source over a background, framed by a one-pixel border.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class ThumbnailImage : RectTransform
    {
        /// <summary>
        /// No default is given, so Source starts as null.
        /// </summary>
        public static readonly BindableProperty SourceProperty
            = BindableProperty.Create(nameof(Source), typeof(ITextureSource), typeof(ThumbnailImage));
        /// <summary>
        /// Both colours default to Color.clear, which is fully transparent.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty
            = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(ThumbnailImage), Color.clear);
        public static readonly BindableProperty BorderColorProperty
            = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ThumbnailImage), Color.clear);

        public ITextureSource Source
        {
            get { return (ITextureSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public Color BackgroundColor
        {
            get { return (Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public ThumbnailImage()
        {
            // Builds the children from XAML, after which bindings to the properties above take
            // effect.
            InitializeComponent();
        }
    }
}
