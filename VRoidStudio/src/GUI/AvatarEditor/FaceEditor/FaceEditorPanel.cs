using Xamarin.Forms.Xaml;
using MilaBex.UI.View;
namespace VRoidStudio.GUI.AvatarEditor.FaceEditor
{
	public sealed partial class FaceEditorPanel : Panel
	{
		public FaceEditorPanel()
		{
			InitializeComponent();
			// The tools left and the properties right, as the photo booth's panel places its own.
			LeftPanel.Add(new FaceEditorToolPanel());
			RightPanel.Add(new FacePropertyPanel());
		}
		
		/// <summary>
		/// Loads the face editor layout from XAML onto this panel at runtime.
		/// </summary>
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(FaceEditorPanel));
		}
	}
}
