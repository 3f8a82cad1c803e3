namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	internal sealed partial class GeneralEditorPanel : Panel
	{
		public GeneralEditorPanel()
		{
			InitializeComponent();
		}
	}
}
