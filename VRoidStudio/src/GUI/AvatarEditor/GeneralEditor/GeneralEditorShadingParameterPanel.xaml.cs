/*
 * A RectTransform view whose whole layout and bindings live in its XAML, with no code behind.
 */
using Xamarin.Forms.Xaml;

using Mux.Markup;
using MilaBex.UI.View;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class GeneralEditorShadingParameterPanel : RectTransform
	{
		public GeneralEditorShadingParameterPanel()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Builds this instance's child views from the XAML for this type.
		/// </summary>
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(GeneralEditorShadingParameterPanel));
		}
	}
}
