/*
 * Bindable base for context-menu entries, holding what each entry view binds to: active state,
 * label text, interactability and shared resources. MenuButton builds on it. ActiveSelf and
 * Interactable default to true, and Header and Resources stay null until set.
 */
using MilaBex.UI;
using Xamarin.Forms;


namespace MilaBex.Studio.ContextMenu.View
{
    internal class MenuItem : BindableObject
    {
        public bool ActiveSelf
        {
            get { return (bool) GetValue(ActiveSelfProperty); }
            set { SetValue(ActiveSelfProperty, value); }
        }

        public string Header
        {
            get { return (string) GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public bool Interactable
        {
            get => (bool) GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        /// <summary>
        /// Set by the view model from its own BindableResources when it creates each button.
        /// </summary>
        public BindableResources Resources
        {
            get => (BindableResources) GetValue(ResourcesProperty);
            set => SetValue(ResourcesProperty, value);
        }

        /// <summary>
        /// Defaults to true, so a new entry is active without being set.
        /// </summary>
        public static readonly BindableProperty ActiveSelfProperty = BindableProperty.Create(
            "ActiveSelf",
            typeof(bool),
            typeof(MenuItem),
            true
        );

        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(
            "Header",
            typeof(string),
            typeof(MenuItem)
        );

        public static readonly BindableProperty InteractableProperty = BindableProperty.Create(
            "Interactable",
            typeof(bool),
            typeof(MenuItem),
            true
        );

        public static readonly BindableProperty ResourcesProperty = BindableProperty.Create(
            "Resources",
            typeof(BindableResources),
            typeof(MenuItem)
        );
    }
}
