/*
 * A RectTransform view with no logic of its own, laid out and bound through its XAML.
 */
using Xamarin.Forms.Xaml;

using Mux.Markup;
using MilaBex.UI.View;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class GeneralEditorRimLightPanel : RectTransform
	{
		public GeneralEditorRimLightPanel()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Applies this type's XAML to the current object at runtime.
		/// </summary>
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(GeneralEditorRimLightPanel));
		}
	}
}
