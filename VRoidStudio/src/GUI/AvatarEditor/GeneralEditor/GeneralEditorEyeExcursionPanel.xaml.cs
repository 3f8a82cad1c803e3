/*
 * Constructing the eye excursion panel runs InitializeComponent; the class holds no state or logic
 * of its own.
 */
using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.GeneralEditor
{
	public sealed partial class GeneralEditorEyeExcursionPanel : RectTransform
	{
		public GeneralEditorEyeExcursionPanel()
		{
			InitializeComponent();
		}
	}
}
