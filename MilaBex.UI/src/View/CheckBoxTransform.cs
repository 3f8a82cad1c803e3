/*
 * Concrete checkbox whose visual tree is loaded from its XAML markup; all state and colour logic
 * lives in the base.
 */
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    public sealed partial class CheckBoxTransform : CheckBoxTransformBase
    {
        public CheckBoxTransform()
        {
            InitializeComponent();
        }

        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(CheckBoxTransform));
        }
    }
}
