/*
 * Keeps one string, Guest, in a ViewModel that AccountIcon holds. Each value is set only through a
 * constructor and is stored without a null check.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.AccountIcon
{
    public sealed class AccountIcon
    {
        public ViewModel.ViewModel ViewModel { get; }

        public AccountIcon(ViewModel.ViewModel ViewModel)
        {
            this.ViewModel = ViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.AccountIcon.ViewModel
{
    public sealed class ViewModel
    {
        public string Guest { get; }

        public ViewModel(string Guest)
        {
            this.Guest = Guest;
        }
    }
}
