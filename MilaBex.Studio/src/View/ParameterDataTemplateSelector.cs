/*
 * Chooses the row template for a parameter view model. SingleParameterViewModel items get
 * SingleParameterTransform, and CombinedParameterViewModel items get CombinedParameterTransform.
 */
using System;
using Mux.Markup;
using UnityEngine.UI;
using MilaBex.UI;
using MilaBex.UI.View;
using Xamarin.Forms;
using Image = Xamarin.Forms.Image;

namespace MilaBex.Studio.View
{
    internal sealed class ParameterDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _singleParameterTemplate;
        private readonly DataTemplate _combinedParameterTemplate;

        public ParameterDataTemplateSelector()
        {
            _singleParameterTemplate = new DataTemplate(typeof(SingleParameterTransform));
            _combinedParameterTemplate = new DataTemplate(typeof(CombinedParameterTransform));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Both templates are built once in the constructor and reused for every item. Any
            // other item, including null, throws.
            if (item is SingleParameterViewModel)
                return _singleParameterTemplate;
            if (item is CombinedParameterViewModel)
                return _combinedParameterTemplate;
            throw new Exception();
        }
    }
}
