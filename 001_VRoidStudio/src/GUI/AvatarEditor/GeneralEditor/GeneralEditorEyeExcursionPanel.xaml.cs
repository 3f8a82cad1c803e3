using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	internal sealed partial class GeneralEditorEyeExcursionPanel : RectTransform
	{
		public GeneralEditorEyeExcursionPanel()
		{
			InitializeComponent();
		}
	}
}
