/*
 * A button that, when clicked, writes its own Tool value into CurrentTool, so buttons sharing one
 * CurrentTool source each write into that source. IsEnabled controls whether the button accepts
 * clicks, and Label is shown in a text child.
 */
using Mux.Markup;
using Xamarin.Forms;
using Button = Mux.Markup.Button;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// A labelled button for one value of a shared choice, such as a tool or a gizmo mode: a click
    /// makes Tool the CurrentTool.
    /// </summary>
    public sealed class ToolButton : RectTransform
    {
        public static readonly BindableProperty ToolProperty = BindableProperty.Create(
            nameof(Tool), typeof(object), typeof(ToolButton), null);

        public static readonly BindableProperty CurrentToolProperty = BindableProperty.Create(
            nameof(CurrentTool), typeof(object), typeof(ToolButton), null, BindingMode.TwoWay);

        public static readonly BindableProperty LabelProperty = BindableProperty.Create(
            nameof(Label), typeof(string), typeof(ToolButton), null);

        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(
            nameof(IsEnabled), typeof(bool), typeof(ToolButton), true);

        public object Tool { get => GetValue(ToolProperty); set => SetValue(ToolProperty, value); }

        public object CurrentTool { get => GetValue(CurrentToolProperty); set => SetValue(CurrentToolProperty, value); }

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }

        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }

        public ToolButton()
        {
            var button = new Button();
            button.SetBinding(Button.InteractableProperty, new Binding(nameof(IsEnabled), source: this));
            // Assigns even when Tool is already current. A null Tool sets CurrentTool to null.
            button.Click += () => CurrentTool = Tool;
            var text = new Text();
            text.SetBinding(Text.ContentProperty, new Binding(nameof(Label), source: this));
            Add(button);
            Add(new RectTransform { text });
        }
    }
}
