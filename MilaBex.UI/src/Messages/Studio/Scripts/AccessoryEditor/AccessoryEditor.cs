/*
 * Wraps one string, Rename, in a ViewModel held by AccessoryEditor. Both are read-only once built,
 * and the ViewModel must be created first.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.AccessoryEditor
{
    public sealed class AccessoryEditor
    {
        public ViewModel.ViewModel ViewModel { get; }

        public AccessoryEditor(ViewModel.ViewModel ViewModel)
        {
            this.ViewModel = ViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.AccessoryEditor.ViewModel
{
    public sealed class ViewModel
    {
        public string Rename { get; }

        public ViewModel(string Rename)
        {
            this.Rename = Rename;
        }
    }
}
