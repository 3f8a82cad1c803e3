/*
 * Button view model in the preset list that only forwards clicks to OnClick; when nothing is
 * subscribed, a click does nothing.
 */
using System;

namespace MilaBex.UI
{
    public class RemovePresetItemButtonViewModel : ViewModelBase, IPresetItemViewModel
    {
        public event Action OnClick;

        public RemovePresetItemButtonViewModel(BindableResources resources) : base(resources)
        {
        }

        public void OnClickRemoveButtonDelegate()
        {
            OnClick?.Invoke();
        }
    }
}
