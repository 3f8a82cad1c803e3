using Xamarin.Forms;

namespace MilaBex.UI
{
    /// <summary>
    /// The tabs of a colour group's items, side by side: one tab per element of ItemsSource showing
    /// its TranslatedDisplayName. A click on a tab makes its item the ActiveItem, which follows the
    /// bound group editor's ColorGroup.ActiveItem both ways.
    /// </summary>
    public sealed class ColorItemTabs : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty ActiveItemProperty = BindableProperty.Create(
            nameof(ActiveItem), typeof(object), typeof(ColorItemTabs), null, BindingMode.TwoWay);

        public object ActiveItem { get => GetValue(ActiveItemProperty); set => SetValue(ActiveItemProperty, value); }

        public ColorItemTabs()
        {
            SetBinding(ActiveItemProperty, new Binding("ColorGroup.ActiveItem", BindingMode.TwoWay));
            Add(new Mux.Markup.HorizontalLayoutGroup());
            ItemTemplate = new DataTemplate(() =>
            {
                var tab = new Mux.Markup.RectTransform();
                var button = new Mux.Markup.Button();
                button.Click += () => ActiveItem = tab.BindingContext;
                tab.Add(button);
                var text = new Mux.Markup.Text();
                text.SetBinding(Mux.Markup.Text.ContentProperty, "TranslatedDisplayName");
                tab.Add(text);
                return tab;
            });
        }
    }
}
