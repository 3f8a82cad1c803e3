/*
 * An ExpanderTransform whose construction only runs InitializeComponent.
 */
using MilaBex.UI.View;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class OutlineParameterSetPanel : ExpanderTransform
	{
		public OutlineParameterSetPanel()
		{
			InitializeComponent();
		}
	}
}
