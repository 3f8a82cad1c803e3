/*
 * Base for each tool panel: keeps the shared MainViewModel and the panel's display name, which
 * each subclass passes as a fixed label.
 */
using MilaBex.UI;

namespace MilaBex.Tools.Transferable.ViewModel
{
    public abstract class PanelViewModelBase : ViewModelBase
    {
        public MainViewModel Main { get; }

        public string DisplayName { get; }

        protected PanelViewModelBase(BindableResources resources, MainViewModel main, string displayName) : base(resources)
        {
            Main = main;
            DisplayName = displayName;
        }
    }
}
