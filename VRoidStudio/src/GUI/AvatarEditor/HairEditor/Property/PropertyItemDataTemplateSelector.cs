/*
 * Picks the item view for each parameter view model in a bound list. The selector holds one
 * DataTemplate per view type, and OnSelectTemplate maps the item's runtime type to one of them.
 * Most parameter kinds have both a plain and an overriding view model, each with its own view, and
 * there is also a reset-button item. Any other item stops template selection with an exception
 * rather than falling back to a default view.
 */
using System;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    public sealed class PropertyItemDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template is created once per selector instance and returned for every matching
        /// item, so all items of one kind share a single DataTemplate object.
        /// </summary>
        private readonly DataTemplate _floatTemplate = new DataTemplate(typeof(FloatPropertyItem));
        private readonly DataTemplate _overridingFloatTemplate = new DataTemplate(typeof(OverridingFloatPropertyItem));
        private readonly DataTemplate _intTemplate = new DataTemplate(typeof(IntPropertyItem));
        private readonly DataTemplate _overridingIntTemplate = new DataTemplate(typeof(OverridingIntPropertyItem));
        private readonly DataTemplate _crossSectionTemplate = new DataTemplate(typeof(CrossSectionPropertyItem));
        private readonly DataTemplate _overridingCrossSectionTemplate = new DataTemplate(typeof(OverridingCrossSectionPropertyItem));
        private readonly DataTemplate _curveTemplate = new DataTemplate(typeof(CurvePropertyItem));
        private readonly DataTemplate _overridingCurveTemplate = new DataTemplate(typeof(OverridingCurvePropertyItem));
        private readonly DataTemplate _materialTemplate = new DataTemplate(typeof(MaterialPropertyItem));
        private readonly DataTemplate _overridingMaterialTemplate = new DataTemplate(typeof(OverridingMaterialPropertyItem));
        private readonly DataTemplate _buttonTemplate = new DataTemplate(typeof(GizmoResetButtonPropertyItem));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Type patterns are tested from top to bottom. If one of these view model types
            // derives from another, the earlier case wins, so the order matters when adding cases.
            switch (item)
            {
                case IntParameterViewModel _:
                    return _intTemplate;
                case OverridingIntParameterViewModel _:
                    return _overridingIntTemplate;
                case FloatParameterViewModel _:
                    return _floatTemplate;
                case GizmoResetButtonParameterViewModel _:
                    return _buttonTemplate;
                case OverridingFloatParameterViewModel _:
                    return _overridingFloatTemplate;
                case CrossSectionParameterViewModel _:
                    return _crossSectionTemplate;
                case OverridingCrossSectionParameterViewModel _:
                    return _overridingCrossSectionTemplate;
                case CurveParameterViewModel _:
                    return _curveTemplate;
                case OverridingCurveParameterViewModel _:
                    return _overridingCurveTemplate;
                case MaterialParameterViewModel _:
                    return _materialTemplate;
                case OverridingMaterialParameterViewModel _:
                    return _overridingMaterialTemplate;
                // A null item matches none of the type patterns and lands here, giving the message
                // "Unknown item: " with nothing after it.
                default:
                    throw new Exception(string.Format("Unknown item: {0}", item));
            }
        }
    }
}
