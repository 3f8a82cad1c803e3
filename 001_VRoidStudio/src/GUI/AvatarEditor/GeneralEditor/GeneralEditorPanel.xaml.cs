namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class GeneralEditorPanel : Panel
	{
		public GeneralEditorPanel()
		{
			InitializeComponent();
		}
	}
}
