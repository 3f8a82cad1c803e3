/*
 * A XAML-backed colour well whose BindingContext is a SelectColorWellViewModel. A right click
 * opens the palette's context menu with this well's view model as the item to remove. ApplyColor
 * writes the view model's SavedColor into the two-way Color property.
 */
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;
using Extensions = Xamarin.Forms.Xaml.Extensions;

namespace MilaBex.UI.View
{
    public sealed partial class SelectColorWellTransform : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty SingleColorPaletteProperty = BindableProperty.Create("SingleColorPalette", typeof(SingleColorPaletteTransform), typeof(SelectColorWellTransform), null, BindingMode.TwoWay);

        /// <summary>
        /// Magenta until a colour is bound or applied.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(SelectColorWellTransform), Color.magenta, BindingMode.TwoWay);

        public SelectColorWellTransform()
        {
            InitializeComponent();
        }

        public SingleColorPaletteTransform SingleColorPalette
        {
            get => (SingleColorPaletteTransform) GetValue(SingleColorPaletteProperty);
            set => SetValue(SingleColorPaletteProperty, value);
        }

        public Color Color
        {
            get => (Color) GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        private void ContextMenuOpen(UnityEngine.EventSystems.BaseEventData data)
        {
            // The cast throws for event data that is not pointer data. Any button other than the
            // right one returns without effect.
            if (((UnityEngine.EventSystems.PointerEventData) data).button != UnityEngine.EventSystems.PointerEventData.InputButton.Right)
            {
                return;
            }

            var position = UnityEngine.Input.mousePosition;
            // The remove target is set before the menu opens, so the menu acts on this well. The
            // position is Input.mousePosition, in screen pixels.
            SingleColorPalette.SetRemoveTarget((SelectColorWellViewModel) BindingContext);
            SingleColorPalette.OpenContextMenu(position);
        }

        private void ApplyColor()
        {
            Color = ((SelectColorWellViewModel) BindingContext).SavedColor;
        }

        private void __InitComponentRuntime()
        {
            Extensions.LoadFromXaml(this, typeof(SelectColorWellTransform));
        }
    }
}
