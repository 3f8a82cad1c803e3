/*
 * Picks the editor panel for each item by matching the item's view model type against five
 * templates.
 */
using System;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed class PropertyDataTemplateSelector : DataTemplateSelector
	{
		/// <summary>
		/// The templates are built once for each selector, so every matching item shares the same
		/// DataTemplate.
		/// </summary>
		private readonly DataTemplate _eyeExcursionEditorTemplate = new DataTemplate(typeof(GeneralEditorEyeExcursionPanel));
		private readonly DataTemplate _outlineParameterEditorTemplate = new DataTemplate(typeof(GeneralEditorOutlineParameterPanel));
		private readonly DataTemplate _rimLightEditorTemplate = new DataTemplate(typeof(GeneralEditorRimLightPanel));
		private readonly DataTemplate _shadingParameterEditorTemplate = new DataTemplate(typeof(GeneralEditorShadingParameterPanel));
		private readonly DataTemplate _springBonePropertyEditorTemplate = new DataTemplate(typeof(GeneralEditorSpringBonePanel));

		/// <summary>
		/// The container is ignored, and only the runtime type of the item decides the template.
		/// </summary>
		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			// Cases are checked from top to bottom, so a RimLightEditor.ViewModel passes two cases
			// and gets the rim light template.
			switch (item)
			{
				case MilaBex.Studio.GeneralEditor.EyeExcursionEditor.ViewModel _:
					return _eyeExcursionEditorTemplate;
				case MilaBex.Studio.GeneralEditor.OutlineParameterEditor.ViewModel _:
					return _outlineParameterEditorTemplate;
				case MilaBex.Studio.GeneralEditor.RimLightEditor.ViewModel _:
					return _rimLightEditorTemplate;
				case MilaBex.Studio.GeneralEditor.ShadingParameterEditor.ViewModel _:
					return _shadingParameterEditorTemplate;
				case MilaBex.Studio.GeneralEditor.SpringBonePropertyEditor.ViewModel _:
					return _springBonePropertyEditorTemplate;
				// Any other item, null included, throws here, so each new view model type needs
				// its own case.
				default:
					throw new Exception($"Unknown item: {item}");
			}
		}
	}
}
