/*
 * A TextButtonTransform built from its paired XAML; __InitComponentRuntime loads that markup into
 * the instance through LoadFromXaml.
 */
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    public sealed partial class PrimaryTextButtonTransform : TextButtonTransform
    {
        public PrimaryTextButtonTransform()
        {
            InitializeComponent();
        }

        private void __InitComponentRuntime()
        {
            Extensions.LoadFromXaml(this, typeof(PrimaryTextButtonTransform));
        }
    }
}
