/*
 * Declares a navigation action button transform with a bindable Interactable flag, which defaults
 * to true, and an OnClick event. DelegateOnClick forwards clicks to that event.
 */
using System;
using MilaBex.UI;
using Xamarin.Forms;
using Mux.Markup;

namespace MilaBex.Studio.View.Navigation
{
    public partial class NavigationActionButtonTransform : RectTransform
    {
        public static readonly BindableProperty InteractableProperty =
            BindableProperty.Create(
                nameof(Interactable),
                typeof(bool),
                typeof(NavigationActionButtonTransform),
                true
            );

        public bool Interactable
        {
            get => (bool)GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        public event Action OnClick;

        public NavigationActionButtonTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raises OnClick. If no handler is attached, the null-conditional call makes a click do
        /// nothing.
        /// </summary>
        private void DelegateOnClick()
        {
            OnClick?.Invoke();
        }
    }
}
