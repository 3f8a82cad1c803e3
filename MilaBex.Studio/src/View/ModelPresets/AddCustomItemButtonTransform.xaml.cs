/*
 * A XAML-backed transform for the add-custom-item button whose click handler first raises OnClick
 * to subscribers and then asks the bound AddCustomItemOptionViewModel to add an item, with
 * Interactable as a one-way bindable flag defaulting to true.
 */
using System;
using UnityEngine.UI;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.UI;
using MilaBex.UI.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.View.ModelPresets
{
    public partial class AddCustomItemButtonTransform : Mux.Markup.RectTransform
    {
        public event Action OnClick;

        public static readonly BindableProperty InteractableProperty = BindableProperty.Create(
            nameof(Interactable),
            typeof(bool),
            typeof(AddCustomItemButtonTransform),
            true,
            BindingMode.OneWay
        );

        public bool Interactable
        {
            get => (bool) GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        /// <summary>
        /// Subscribers run before the item is added, so they see the state from before AddItem, and
        /// a subscriber that throws stops the add.
        /// </summary>
        private void OnClickDelegate()
        {
            OnClick?.Invoke();

            AddItem();
        }

        /// <summary>
        /// The direct cast means a BindingContext of another type throws, and a null context fails
        /// on the call.
        /// </summary>
        private void AddItem()
        {
            ((AddCustomItemOptionViewModel) BindingContext).AddItem();
        }

        public AddCustomItemButtonTransform()
        {
            InitializeComponent();
        }
    }
}
