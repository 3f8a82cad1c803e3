/*
 * A ScrollRect whose constructor only runs InitializeComponent.
 */
using VRoidStudio.GUI.UserControls;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class GeneralEditorPropertyPanel : ScrollRect
	{
		public GeneralEditorPropertyPanel()
		{
			InitializeComponent();
		}
	}
}
