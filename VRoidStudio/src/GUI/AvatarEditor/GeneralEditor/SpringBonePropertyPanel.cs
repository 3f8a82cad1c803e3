/*
 * A view derived from ExpanderTransform whose content comes from its XAML markup.
 */
using Xamarin.Forms.Xaml;

using MilaBex.UI.View;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class SpringBonePropertyPanel : ExpanderTransform
	{
		public SpringBonePropertyPanel()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Parses this type's XAML into the current object.
		/// </summary>
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(SpringBonePropertyPanel));
		}
	}
}
