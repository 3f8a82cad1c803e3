/*
 * Builds the general editor panel, then fills its two sides with a new tool panel and a new
 * property panel.
 */
namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class GeneralEditorPanel : Panel
	{
		public GeneralEditorPanel()
		{
			InitializeComponent();
			// The tools left and the properties right, as the photo booth's panel places its own.
			LeftPanel.Add(new GeneralEditorToolPanel());
			// Each instance creates its own child panels, so no two editor panels share them.
			RightPanel.Add(new GeneralEditorPropertyPanel());
		}
	}
}
