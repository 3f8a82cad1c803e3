/*
 * A dropdown whose selection runs the base handling first, then publishes the chosen item's
 * Element through SelectedValue.
 */
using MilaBex.UI.View;
using Xamarin.Forms;

namespace MilaBex.UI
{
    /// <summary>
    /// A dropdown over ElementToIndexConverter.IElement items whose selection is the chosen
    /// item's Element.
    /// </summary>
    public sealed class SelectBox : Component.Dropdown
    {
        /// <summary>
        /// Two-way by default, so each selected Element flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty SelectedValueProperty = BindableProperty.Create(
            nameof(SelectedValue), typeof(object), typeof(SelectBox), null, BindingMode.TwoWay);

        public object SelectedValue { get => GetValue(SelectedValueProperty); set => SetValue(SelectedValueProperty, value); }

        protected override void Select(object item)
        {
            base.Select(item);
            // Each item must implement ElementToIndexConverter.IElement, or this cast throws.
            SelectedValue = ((ElementToIndexConverter.IElement)item).Element;
        }
    }
}
