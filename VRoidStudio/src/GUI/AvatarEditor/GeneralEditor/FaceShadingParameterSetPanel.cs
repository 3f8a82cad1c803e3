/*
 * A view derived from ExpanderTransform whose children and bindings are all declared in its XAML.
 */
using Xamarin.Forms.Xaml;

using MilaBex.UI.View;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class FaceShadingParameterSetPanel : ExpanderTransform
	{
		public FaceShadingParameterSetPanel()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Loads the XAML for this type onto this instance.
		/// </summary>
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(FaceShadingParameterSetPanel));
		}
	}
}
