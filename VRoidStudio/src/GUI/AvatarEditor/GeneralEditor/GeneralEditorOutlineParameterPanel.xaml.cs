/*
 * Constructing the outline parameter panel runs InitializeComponent and adds nothing more.
 */
using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class GeneralEditorOutlineParameterPanel : RectTransform
	{
		public GeneralEditorOutlineParameterPanel()
		{
			InitializeComponent();
		}
	}
}
