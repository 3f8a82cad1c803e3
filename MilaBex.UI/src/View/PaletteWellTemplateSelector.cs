/*
 * Picks the well template for each palette item by view model type and binds the chosen template's
 * Color to the palette that owns the container.
 */
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    /// <summary>
    /// カラーパレットの template 切り替え
    /// </summary>
    public class PaletteWellTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _addColorWell = new DataTemplate(() => new AddColorWellTransform());
        private readonly DataTemplate _selectColorWell = new DataTemplate(() => new SelectColorWellTransform());
        private Binding _addColorWellBinding = new Binding("Color", BindingMode.OneWay);
        private Binding _selectColorWellBinding = new Binding("Color", BindingMode.TwoWay);

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The container must be a SingleColorPaletteContainerTransform; its
            // ContainerParentTransform is the binding source for both templates.
            var singleColorPalette = ((SingleColorPaletteContainerTransform)container).ContainerParentTransform;
            if (item is AddColorWellViewModel)
            {
                // The same Binding and DataTemplate objects are reused on every call and
                // re-pointed at the current palette.
                _addColorWellBinding.Source = singleColorPalette;
                _addColorWell.SetBinding(AddColorWellTransform.ColorProperty, _addColorWellBinding);
                return _addColorWell;
            }
            else if (item is SelectColorWellViewModel)
            {
                // Two-way so a select well can write its color back to the palette; the template
                // also receives the palette itself.
                _selectColorWellBinding.Source = singleColorPalette;
                _selectColorWell.SetBinding(SelectColorWellTransform.ColorProperty, _selectColorWellBinding);
                _selectColorWell.SetValue(SelectColorWellTransform.SingleColorPaletteProperty, singleColorPalette);
                return _selectColorWell;
            }
            // Any other item type has no template.
            throw new System.Exception();
        }
    }
}
