/*
 * Rect transform whose constructor only calls InitializeComponent, so all of its structure comes
 * from the compiled markup.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.View {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class GroupColorTransform : RectTransform {
        public GroupColorTransform() {
            InitializeComponent();
        }
    }
}
