/*
 * Holds one model entry's state and turns its clicks into events. An item click raises OnClickItem
 * with no argument, while a menu click passes this instance, so one shared handler can tell the
 * entries apart.
 */
using System;
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.Studio.StartScreen.View
{
    public class ModelSelectItemViewModel : ViewModelBase, IModelSelectItemViewModel
    {
        public ModelSelectItemViewModel(BindableResources resources) : base(resources)
        {
        }

        /// <summary>
        /// These auto-properties raise no change notification; only Rename notifies bindings.
        /// </summary>
        public bool IsSelected { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Path { get; set; } = string.Empty;
        public bool HasMenu { get; set; }
        public Sprite Image { get; set; }


        public event Action OnClickItem;

        public void OnClickItemDelegate()
        {
            OnClickItem?.Invoke();
        }

        public event Action<ModelSelectItemViewModel> OnClickMenuButton;

        public void OnClickMenuButtonDelegate()
        {
            OnClickMenuButton?.Invoke(this);
        }

        /// <summary>
        /// Both values are assigned before either notification fires, so a handler for either
        /// property already sees the new path and name together.
        /// </summary>
        public void Rename(string newPath, string newName)
        {
            Path = newPath;
            Name = newName;
            OnPropertyChanged(nameof(Path));
            OnPropertyChanged(nameof(Name));
        }
    }
}
