/*
 * Rect transform whose constructor only loads its compiled markup, so its layout and bindings come
 * from that markup.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.View {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class ExpanderArrowTransform : RectTransform {
        public ExpanderArrowTransform() {
            InitializeComponent();
        }
    }
}
