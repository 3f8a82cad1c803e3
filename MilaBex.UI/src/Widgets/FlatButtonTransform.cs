/*
 * Combines a Button component, a padded horizontal layout and a child text, all added to this
 * transform. The button's clicks are relayed to Click, and its interactability follows
 * IsInteractable.
 */
using System;
using Xamarin.Forms;

namespace MilaBex.UI.Widgets
{
    /// <summary>A flat button showing Text in the bold font, sized to it with padding; while interactable, a click raises Click.</summary>
    public sealed class FlatButtonTransform : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(FlatButtonTransform), null);

        public static readonly BindableProperty IsInteractableProperty = BindableProperty.Create(
            nameof(IsInteractable), typeof(bool), typeof(FlatButtonTransform), true);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public bool IsInteractable { get => (bool)GetValue(IsInteractableProperty); set => SetValue(IsInteractableProperty, value); }

        public event Action Click;

        public FlatButtonTransform()
        {
            var button = new Mux.Markup.Button();
            button.SetBinding(Mux.Markup.Button.InteractableProperty, new Binding(nameof(IsInteractable), source: this));
            // Relayed through a lambda, so Click handlers added at any time are reached.
            button.Click += () => Click?.Invoke();
            Add(button);
            // Sets 16 units of padding left and right, and 8 top and bottom, around the label
            // child.
            Add(new Mux.Markup.HorizontalLayoutGroup { PaddingLeft = 16, PaddingRight = 16, PaddingTop = 8, PaddingBottom = 8 });
            var label = new Mux.Markup.RectTransform();
            var text = new Mux.Markup.Text();
            text.SetBinding(Mux.Markup.Text.ContentProperty, new Binding(nameof(Text), source: this));
            // No source is given, so the font comes from the inherited BindingContext's
            // Resources.BoldFont, unlike the text, which is bound to this button.
            text.SetBinding(Mux.Markup.Text.FontProperty, new Binding("Resources.BoldFont"));
            label.Add(text);
            Add(label);
        }
    }
}
