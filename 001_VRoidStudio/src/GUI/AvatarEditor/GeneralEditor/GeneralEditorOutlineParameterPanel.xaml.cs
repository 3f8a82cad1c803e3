using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	internal sealed partial class GeneralEditorOutlineParameterPanel : RectTransform
	{
		public GeneralEditorOutlineParameterPanel()
		{
			InitializeComponent();
		}
	}
}
