/*
 * Palette slot that adds colors. It keeps a reference to the owning palette and passes each new
 * color to AddToColorPalette, which creates the new well and saves it to the color history.
 */
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// 「＋」がついてる色の枠です。
    /// </summary>
    public class AddColorWellViewModel : ViewModelBase, IPaletteWell
    {
        public ColorPaletteViewModel ColorPalette { get; set; }

        public AddColorWellViewModel(BindableResources resources, ColorPaletteViewModel colorPalette) : base(resources)
        {
            ColorPalette = colorPalette;
        }

        public void AddColor(UnityEngine.Color color)
        {
            ColorPalette.AddToColorPalette(color);
        }
    }
}
