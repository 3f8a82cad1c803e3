/*
 * A RectTransform view that is defined by its XAML markup and adds no behaviour in code.
 */
using Xamarin.Forms.Xaml;

using Mux.Markup;
using MilaBex.UI.View;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class GeneralEditorSpringBonePanel : RectTransform
	{
		public GeneralEditorSpringBonePanel()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Loads the markup tied to this type into this instance.
		/// </summary>
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(GeneralEditorSpringBonePanel));
		}
	}
}
