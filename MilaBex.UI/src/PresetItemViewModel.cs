/*
 * View model for one preset icon, with its price, ownership, image and selection state. A click
 * reaches OnSelectedDelegate, which only reports itself through OnSelected. Changing the selection
 * is done with SetIsSelected, which stores the flag and notifies bindings.
 */
using System;
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// プリセットアイコンのViewModelです。
    /// </summary>
    public class PresetItemViewModel : ViewModelBase, IPresetItemViewModel, ISelectableItemViewModel
    {
        public event Action<PresetItemViewModel> OnSelected;

        private bool _isSelected { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
        }

        /// <summary>
        /// セットの値段。
        /// </summary>
        public int Price { get; set; }
        /// <summary>
        /// セットを買ったかどうか。
        /// </summary>
        public bool IsOwned { get; set; }
        /// <summary>
        /// セットが売り物かどうか。
        /// </summary>
        public bool IsForSale
        {
            // Computed from IsOwned on every read; neither property raises a change notification
            // when IsOwned is set.
            get { return !IsOwned; }
        }

        public Sprite Image { get; set; }

        public void OnSelectedDelegate()
        {
            OnSelected?.Invoke(this);
        }

        public void SetIsSelected(bool isSelected)
        {
            _isSelected = isSelected;
            OnPropertyChanged(nameof(IsSelected));
            // Both the public name and the backing property name are notified, so bindings to
            // either one refresh.
            OnPropertyChanged("_isSelected");
        }

        public PresetItemViewModel(BindableResources resources) : base(resources)
        {
        }
    }
}
