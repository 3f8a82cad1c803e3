/*
 * Wraps a DefaultTextButtonTransform, binding its text to Label and relaying its clicks.
 */
using System;
using Mux.Markup;
using MilaBex.UI.View;
using Xamarin.Forms;

namespace MilaBex.UI
{
    /// <summary>
    /// A labelled button row of a property panel; a click raises Click.
    /// </summary>
    public sealed class PropertyButton : RectTransform
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(
            nameof(Label), typeof(string), typeof(PropertyButton), null);

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }

        public event Action Click;

        public PropertyButton()
        {
            var button = new DefaultTextButtonTransform();
            button.SetBinding(TextButtonTransform.TextProperty, new Binding(nameof(Label), source: this));
            // Relays through a lambda, so handlers attached to Click after construction are still
            // reached. With no handler attached, the click is dropped.
            button.OnClick += () => Click?.Invoke();
            Add(button);
        }
    }
}
