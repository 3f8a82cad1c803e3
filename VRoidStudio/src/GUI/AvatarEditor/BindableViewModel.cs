/*
 * Gives view models a common base tied to the GUI style resources.
 */
using MilaBex.Studio;
using MilaBex.UI;
using static VRoidStudio.GUI.UserControls.Style;

namespace VRoidStudio.GUI.AvatarEditor
{
	public class BindableViewModel : ViewModelBase, IViewModel
	{
		/// <summary>
		/// Supplies Style.Resources.Value to ViewModelBase, so subclasses need no resources
		/// argument.
		/// </summary>
		public BindableViewModel () : base (VRoidStudio.GUI.UserControls.Style.Resources.Value)
		{
		}
	}
}
