using VRoidStudio.GUI.UserControls;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	internal sealed partial class GeneralEditorPropertyPanel : ScrollRect
	{
		public GeneralEditorPropertyPanel()
		{
			InitializeComponent();
		}
	}
}
