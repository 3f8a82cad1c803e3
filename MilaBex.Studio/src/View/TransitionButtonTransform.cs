/*
 * A translatable button view whose label text, interactable flag, help icon text and text color
 * are bindable properties, each OneWay by default. Text and help text default to empty strings,
 * Interactable to true and TextColor to Colors.White.
 */
using Mux.Markup;
using UnityEngine;
using MilaBex.UI;
using MilaBex.UI.Messages;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace MilaBex.Studio.View
{
    public partial class TransitionButtonTransform : TranslatableRectTransform
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(TransitionButtonTransform), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty InteractableProperty = BindableProperty.Create("Interactable", typeof(bool), typeof(TransitionButtonTransform), true, BindingMode.OneWay);
        public static readonly BindableProperty HelpIconTextProperty = BindableProperty.Create("HelpIconText", typeof(string), typeof(TransitionButtonTransform), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(TransitionButtonTransform), Colors.White, BindingMode.OneWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool Interactable
        {
            get { return (bool)GetValue(InteractableProperty); }
            set { SetValue(InteractableProperty, value); }
        }

        public string HelpIconText
        {
            get { return (string)GetValue(HelpIconTextProperty); }
            set { SetValue(HelpIconTextProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public TransitionButtonTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty override: when the base class invokes this on a text change, nothing happens here.
        /// </summary>
        protected override void TextPropertyChange()
        {
        }

        /// <summary>
        /// Reads the URL from Messages.Current at click time and opens it with Application.OpenURL,
        /// so the current Messages instance decides which address opens.
        /// </summary>
        public void OnClickJumpToHelp()
        {
            UnityEngine.Application.OpenURL(Messages.Current.URL.AboutItemAndCustomize);
        }
    }
}
