/*
 * Root view built from its markup; Reload, from IReloadable, rebuilds it by running
 * InitializeComponent again.
 */
namespace MilaBex.Tools.Transferable.View
{
    using Mux.Markup;

    public sealed partial class UIRoot : RectTransform, IReloadable
    {
        public UIRoot()
        {
            this.InitializeComponent();
        }

        public void Reload()
        {
            this.InitializeComponent();
        }
    }
}
