/*
 * Keeps the observable list of palette wells shown by the view in step with the color history held
 * by ColorHistoryManager. The constructor puts the add well first, then one select well for each
 * stored entry. Adding a color creates a GUID-keyed well and appends it to both the view list and
 * the history. Removing looks the id up and deletes it from both.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// カラーパレットを管理するクラスのviewModelです。
    /// </summary>
    public class ColorPaletteViewModel : ViewModelBase
    {
        private ObservableCollection<IPaletteWell> _colorCollection;

        public ObservableCollection<IPaletteWell> ColorCollection
        {
            get {
                return this._colorCollection;
            }
        }

        public ColorPaletteViewModel(BindableResources resources) : base(resources)
        {
            _colorCollection = new ObservableCollection<IPaletteWell>();

            // The add well always sits at index 0, so the select wells after it keep the order of
            // the stored history.
            _colorCollection.Add(new AddColorWellViewModel(resources, this));

            foreach (var wellInfo in ColorHistory.ColorHistoryManager.Instance.ColorHistory.Wells)
            {
                _colorCollection.Add(
                    new SelectColorWellViewModel(resources, wellInfo.Color, wellInfo.Id, this));
            }
        }

        public void AddToColorPalette(UnityEngine.Color color)
        {
            // The new GUID string keys the well in both the view list and the history entry, so
            // RemoveFromColorPalette can find it in each by id.
            var id = Guid.NewGuid().ToString();
            
            var selectColorWell = 
                    new SelectColorWellViewModel(Resources, color, id, this);

            _colorCollection.Add(selectColorWell);
            ColorHistory.ColorHistoryManager.Instance.ColorHistory.Wells.Add(new UserPaletteData(selectColorWell));
            OnPropertyChanged(nameof(AddToColorPalette));
        }

        public void RemoveFromColorPalette(string id)
        {
            // OfType skips the add well, which has no id, so only select wells are matched.
            var item = _colorCollection.OfType<SelectColorWellViewModel>().FirstOrDefault(x => x.Id == id);
            
            if (item != null)
            {
                _colorCollection.Remove(item);
            }

            // The history removal runs even when no well matched in the view list; RemoveById does
            // nothing for an unknown id.
            ColorHistory.ColorHistoryManager.Instance.ColorHistory
                    .RemoveById(id);
            OnPropertyChanged(nameof(RemoveFromColorPalette));
        }
    }
}
