using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	internal sealed partial class GeneralEditorToolPanel : RectTransform
	{
		public GeneralEditorToolPanel()
		{
			InitializeComponent();
		}
	}
}
