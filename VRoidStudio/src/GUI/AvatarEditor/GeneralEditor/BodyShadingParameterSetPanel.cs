/*
 * A view derived from ExpanderTransform whose content comes entirely from its XAML markup.
 */
using Xamarin.Forms.Xaml;

using MilaBex.UI.View;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class BodyShadingParameterSetPanel : ExpanderTransform
	{
		public BodyShadingParameterSetPanel()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Parses this type's XAML into the current instance.
		/// </summary>
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(BodyShadingParameterSetPanel));
		}
	}
}
