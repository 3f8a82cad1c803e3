/*
 * Loads the colour well's XAML markup onto this instance at runtime.
 */
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View {

    public partial class AddColorWellTransform {
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<AddColorWellTransform>(this, typeof(AddColorWellTransform));
        }
    }
}
