/*
 * Rect transform built entirely by InitializeComponent from compiled markup; the class adds no
 * behavior of its own.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.View {
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public sealed partial class GroupCheckBoxTransform : RectTransform {
        public GroupCheckBoxTransform() {
            InitializeComponent();
        }
    }
}
