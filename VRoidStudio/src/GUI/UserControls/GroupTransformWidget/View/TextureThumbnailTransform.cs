/*
 * Rect transform whose whole content comes from compiled markup, loaded by the single
 * InitializeComponent call in its constructor.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.View {
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public sealed partial class TextureThumbnailTransform : RectTransform {
        public TextureThumbnailTransform() {
            InitializeComponent();
        }
    }
}
