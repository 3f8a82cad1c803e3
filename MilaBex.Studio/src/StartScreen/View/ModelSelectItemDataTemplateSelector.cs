/*
 * Picks the view for each list entry by the runtime type of its view model: a
 * ModelSelectItemViewModel gets a ModelSelectItemTransform, and a CreateNewModelButtonViewModel
 * gets a CreateNewModelButtonTransform.
 */
using System;
using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.View
{
    public class ModelSelectItemDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _modelSelectTemplate;
        private readonly DataTemplate _createNewModelTemplate;
        
        /// <summary>
        /// Both templates are built once here and reused for every item.
        /// </summary>
        public ModelSelectItemDataTemplateSelector()
        {
            _modelSelectTemplate = new DataTemplate(typeof(ModelSelectItemTransform));
            _createNewModelTemplate = new DataTemplate(typeof(CreateNewModelButtonTransform));
        }
        
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch (item)
            {
                case ModelSelectItemViewModel _: return _modelSelectTemplate;
                case CreateNewModelButtonViewModel _: return _createNewModelTemplate;
                // Any other type reaches this case, and so does null, since type patterns never
                // match null.
                default: throw new Exception();
            }
        }
    }
}
