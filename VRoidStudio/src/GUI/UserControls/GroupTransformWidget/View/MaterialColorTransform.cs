/*
 * Rect transform built only from compiled markup; its constructor does nothing except call
 * InitializeComponent.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.View {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class MaterialColorTransform : RectTransform {
        public MaterialColorTransform() {
            InitializeComponent();
        }
    }
}
