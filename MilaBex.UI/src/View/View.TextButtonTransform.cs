/*
 * A clickable text button view whose interactability, text, colour block, font size and height are
 * one-way bindable properties. CornerRadiusSize is derived from Height as half its value, and the
 * Height changed callback raises a notice for it. The XamlCompilation attribute has the
 * Xamarin.Forms markup compiled at build time rather than parsed at run time. Clicks leave the
 * view through the private OnClickDelegate, which forwards to the public OnClick event.
 */
using System;
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class TextButtonTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Defaults to true, so a button is interactable until a binding or caller sets it false.
        /// </summary>
        public static readonly BindableProperty InteractableProperty = BindableProperty.Create(
            nameof(Interactable),
            typeof(bool),
            typeof(TextButtonTransform),
            true,
            BindingMode.OneWay
        );

        /// <summary>
        /// Defaults to null rather than an empty string.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(TextButtonTransform),
            null,
            BindingMode.OneWay
        );

        /// <summary>
        /// Defaults to Unity UI's ColorBlock.defaultColorBlock, the stock tint set for the normal,
        /// highlighted, pressed, selected and disabled states. ColorBlock is a struct, so each read
        /// returns a copy.
        /// </summary>
        public static readonly BindableProperty ColorsProperty = BindableProperty.Create(
            nameof(Colors),
            typeof(ColorBlock),
            typeof(TextButtonTransform),
            ColorBlock.defaultColorBlock,
            defaultBindingMode: BindingMode.OneWay
        );

        /// <summary>
        /// Font size defaults to 12 and is stored as an int.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
            nameof(FontSize),
            typeof(int),
            typeof(TextButtonTransform),
            12,
            defaultBindingMode: BindingMode.OneWay
        );

        /// <summary>
        /// CornerRadiusSize is computed from Height and has no bindable property of its own, so
        /// bindings to it are told whenever Height changes.
        /// </summary>
        public static readonly BindableProperty HeightProperty = BindableProperty.Create(
            nameof(Height),
            typeof(int),
            typeof(TextButtonTransform),
            28,
            BindingMode.OneWay,
            null,
            (bindable, oldValue, newValue) =>
            {
                ((TextButtonTransform)bindable).OnPropertyChanged(nameof(CornerRadiusSize));
            }
        );


        public TextButtonTransform() => InitializeComponent();

        public bool Interactable
        {
            get => (bool)GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public ColorBlock Colors
        {
            get => (ColorBlock)GetValue(ColorsProperty);
            set => SetValue(ColorsProperty, value);
        }

        public int FontSize
        {
            get => (int)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        /// <summary>
        /// Setting Height fires the changed callback only when the new value differs from the
        /// stored one, so an equal value raises no CornerRadiusSize notice either.
        /// </summary>
        public int Height
        {
            get => (int)GetValue(HeightProperty);
            set => SetValue(HeightProperty, value);
        }

        /// <summary>
        /// Half the height with integer division gives fully rounded ends. For example, 28 gives
        /// 14, and 29 also gives 14.
        /// </summary>
        public int CornerRadiusSize => (int)GetValue(HeightProperty) / 2;

        /// <summary>
        /// A plain C# event with no arguments, so handlers are not told which button raised it.
        /// </summary>
        public event Action OnClick;

        /// <summary>
        /// Nothing happens when no handler is subscribed.
        /// </summary>
        private void OnClickDelegate() => OnClick?.Invoke();
    }
}
