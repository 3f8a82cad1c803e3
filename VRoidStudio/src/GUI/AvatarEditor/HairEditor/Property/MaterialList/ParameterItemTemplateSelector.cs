/*
 * Picks the Xamarin.Forms item template for each parameter in the material list. Subgroup nodes
 * get SubGroupParameterItem and color nodes get ColorParameterItem; subgroups are checked first.
 * Any other item throws ArgumentException.
 */
using System;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property.MaterialList
{
    public sealed class ParameterItemTemplateSelector : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch (item)
            {
                case MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel.SubGroupNodeViewModel _:
                    return _subGroupParameterItemTemplate;
                case MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel.ColorNodeViewModelBase _:
                    return _colorParameterItemTemplate;
                default:
                    throw new ArgumentException($"{item} is not supported in {nameof(ParameterItemTemplateSelector)}");
            }
        }

        /// <summary>
        /// Both templates are built once per selector and reused for every item it is given.
        /// </summary>
        private readonly DataTemplate _colorParameterItemTemplate = new DataTemplate(typeof(ColorParameterItem));

        private readonly DataTemplate _subGroupParameterItemTemplate =
            new DataTemplate(typeof(SubGroupParameterItem));
    }
}
