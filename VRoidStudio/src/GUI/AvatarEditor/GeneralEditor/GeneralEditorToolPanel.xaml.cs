/*
 * Constructing the tool panel runs InitializeComponent and nothing else.
 */
using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class GeneralEditorToolPanel : RectTransform
	{
		public GeneralEditorToolPanel()
		{
			InitializeComponent();
		}
	}
}
