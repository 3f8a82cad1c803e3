/*
 * View model for one uploaded item with an image and a name. Clicks on the item and on its menu
 * button go to two separate events; when nothing is subscribed, a click does nothing.
 */
using System;
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// アップロードしたアイテムのViewModel
    /// </summary>
    public class UploadedModelViewModel : ViewModelBase
    {
        public event Action OnClickItem;
        public event Action OnClickMenuButton;

        public Sprite Image { get; set; }

        public string Name { get; set; } = string.Empty;

        public UploadedModelViewModel(BindableResources resources) : base(resources)
        {
        }

        public void OnClickItemDelegate()
        {
            OnClickItem?.Invoke();
        }

        public void OnClickMenuButtonDelegate()
        {
            OnClickMenuButton?.Invoke();
        }
    }
}
