using MilaBex.UI.View;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	internal sealed partial class OutlineParameterSetPanel : ExpanderTransform
	{
		public OutlineParameterSetPanel()
		{
			InitializeComponent();
		}
	}
}
