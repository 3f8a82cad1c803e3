/*
 * View model for one saved color well, holding its color and the id that links it to its entry in
 * the color history.
 */
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// 追加された色の表示を管理するクラスのviewModelです。
    /// </summary>
    public class SelectColorWellViewModel : ViewModelBase, IPaletteWell
    {
        public ColorPaletteViewModel ColorPalette { get; set; }

        public UnityEngine.Color SavedColor { get; }

        public string Id { get; }

        public SelectColorWellViewModel(BindableResources resources, Color color, string id, ColorPaletteViewModel colorPalette) : base(resources)
        {
            ColorPalette = colorPalette;
            Id = id;
            SavedColor = color;
        }

        public void RemoveColor()
        {
            // The palette removes the well from both its view list and the stored history, using
            // this id.
            ColorPalette.RemoveFromColorPalette(Id);
        }
    }
}
