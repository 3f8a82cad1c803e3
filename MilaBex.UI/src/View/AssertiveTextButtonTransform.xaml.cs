/*
 * Loads this button's XAML markup onto the instance at runtime, keyed by its own type.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View {

    public partial class AssertiveTextButtonTransform {
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<AssertiveTextButtonTransform>(this,
                typeof(AssertiveTextButtonTransform));
        }
    }
}
