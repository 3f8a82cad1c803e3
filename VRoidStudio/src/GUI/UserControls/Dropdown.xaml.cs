/*
 * Declares a dropdown control whose layout comes from XAML, with bindable properties for the
 * selected index, the option source and the option template. DropdownOptionData wraps a
 * UnityEngine.UI.Dropdown.OptionData. Each change to its Image or Text is copied into that object
 * through Mux.Forms.mainThread, and the attached dropdown's shown value is then refreshed.
 */
using System.Collections;
using System.Collections.Generic;
using Mux.Markup;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RectTransform = Mux.Markup.RectTransform;
using Color = UnityEngine.Color;

namespace VRoidStudio.GUI.UserControls
{
    public sealed partial class Dropdown : RectTransform
    {
        /// <summary>
        /// This property is two-way, with a default index of 0.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(int), typeof(Dropdown), default(int), BindingMode.TwoWay);
        public static readonly BindableProperty OptionsSourceProperty = BindableProperty.Create(nameof(OptionsSource), typeof(IEnumerable), typeof(Dropdown));
        public static readonly BindableProperty OptionTemplateProperty = BindableProperty.Create(nameof(OptionTemplate), typeof(DataTemplate), typeof(Dropdown));

        /// <summary>
        /// Computed once when the type is initialized, from the track background and the press
        /// overlay.
        /// </summary>
        public static readonly Color HighlightedColor = Style.Blend(Style.TrackBgColor, Style.PressOverlay);

        public int Value {
            get => (int) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public IEnumerable OptionsSource {
            get => (IEnumerable) GetValue(OptionsSourceProperty);
            set => SetValue(OptionsSourceProperty, value);
        }
        public DataTemplate OptionTemplate {
            get => (DataTemplate) GetValue(OptionTemplateProperty);
            set => SetValue(OptionTemplateProperty, value);
        }

        public Dropdown()
        {
            // Builds the children declared in the XAML.
            InitializeComponent();
        }
    }

    public class DropdownOptionData : BindableObject
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(Sprite), typeof(DropdownOptionData), default(Sprite), BindingMode.OneWay, null, OnImageChanged);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(DropdownOptionData), default(string), BindingMode.OneWay, null, OnTextChanged);

        /// <summary>
        /// The sender is passed as the Send state, and the callback casts it back to copy the new
        /// value into data. A missing dropdown or Body skips the refresh.
        /// </summary>
        private static void OnImageChanged(BindableObject sender, object oldValue, object newValue) {
            Mux.Forms.mainThread.Send((state) => {
                var self = (DropdownOptionData) state;
                self.data.image = self.Image;
                self.dropdown?.Body?.RefreshShownValue();
            }, sender);
        }
        private static void OnTextChanged(BindableObject sender, object oldValue, object newValue) {
            Mux.Forms.mainThread.Send((state) => {
                var self = (DropdownOptionData) state;
                self.data.text = self.Text;
                self.dropdown?.Body?.RefreshShownValue();
            }, sender);
        }

        public Sprite Image {
            get => (Sprite) GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }
        public string Text {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// This is the Unity option object that mirrors Image and Text.
        /// </summary>
        internal readonly UnityEngine.UI.Dropdown.OptionData data = new UnityEngine.UI.Dropdown.OptionData();

        /// <summary>
        /// While this is null, changes only update data.
        /// </summary>
        internal DropdownComponent dropdown;
    }
}
