/*
 * Chooses which view to build for each option view model in the preset list by testing the item's
 * runtime type. Five templates are created once in the constructor and the same instances are
 * returned for every item. Any other item type, including null, throws.
 */
using System;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.View.ModelPresets;
using Xamarin.Forms;

namespace MilaBex.Studio.View.ModelPresets
{
    public class PresetItemDataTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate _presetItemTemplate;
        readonly DataTemplate _removePresetItemButtonTemplate;
        readonly DataTemplate _customItemTemplate;
        readonly DataTemplate _addCustomItemButtonTemplate;
        readonly DataTemplate _importCustomItemButtonTemplate;

        public PresetItemDataTemplateSelector()
        {
            _presetItemTemplate = new DataTemplate(typeof(PresetItemTransform));
            _removePresetItemButtonTemplate = new DataTemplate(typeof(RemovePresetItemButtonTransform));
            _customItemTemplate = new DataTemplate(typeof(CustomItemTransform));
            _addCustomItemButtonTemplate = new DataTemplate(typeof(AddCustomItemButtonTransform));
            _importCustomItemButtonTemplate = new DataTemplate(typeof(ImportCustomItemTransform));
        }

        /// <summary>
        /// The is-checks run in order and the first match wins, so a class deriving from an
        /// earlier-checked type gets that template even if it would also match a later check. A
        /// null item matches no check and falls through to the throw.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(Object item,BindableObject container) 
        {
            if(item is PresetOptionViewModel)
            {
                return _presetItemTemplate;
            }
            else if(item is CustomItemOptionViewModel)
            {
                return _customItemTemplate;
            }
            else if(item is ClearOptionViewModel)
            {
                return _removePresetItemButtonTemplate;
            }
            else if(item is AddCustomItemOptionViewModel)
            {
                return _addCustomItemButtonTemplate;
            }
            else if(item is ImportCustomItemOptionViewModel)
            {
                return _importCustomItemButtonTemplate;
            }

            // The exception carries no message, so supporting a new option view model type means
            // adding both a template field and a branch here.
            throw new Exception();
        }
    }
}
