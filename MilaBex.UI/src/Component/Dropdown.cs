/*
 * A dropdown whose ItemTemplate hides the base one. Each change wraps the given template in a row
 * with a button that selects that row's binding context.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// Lists its ItemsSource, one row a element made from ItemTemplate under a button; clicking a
    /// row selects its element.
    /// </summary>
    public class Dropdown : RectTransform
    {
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
            nameof(SelectedItem), typeof(object), typeof(Dropdown), null, BindingMode.TwoWay);

        public new static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(Dropdown), null,
            propertyChanged: (sender, oldValue, newValue) => ((Dropdown)sender).WrapItemTemplate());

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        public new DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        /// <summary>
        /// A null template clears the base template. Otherwise each created row holds the button
        /// first, then the template's content.
        /// </summary>
        private void WrapItemTemplate() => base.ItemTemplate = ItemTemplate == null ? null : new DataTemplate(() =>
        {
            var row = new RectTransform();
            var button = new Mux.Markup.Button();
            // Reads row.BindingContext when clicked, so the click selects the element the row is
            // bound to at that moment.
            button.Click += () => Select(row.BindingContext);
            row.Add(button);
            row.Add((Node)ItemTemplate.CreateContent());
            return row;
        });

        /// <summary>
        /// Virtual, so a subclass can change what a click does. Here it only sets SelectedItem,
        /// which writes back through its TwoWay binding.
        /// </summary>
        protected virtual void Select(object item) => SelectedItem = item;
    }
}
