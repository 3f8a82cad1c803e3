/*
 * A sealed partial RectTransform subclass with no fields or members of its own; all setup happens
 * when InitializeComponent runs in its constructor.
 */
using Xamarin.Forms;
using VRoidStudio;

using Mux.Markup;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
	public sealed partial class OverridingCrossSectionPropertyItem : RectTransform
	{
		/// <summary>
		/// Construction takes no arguments and sets no state here; everything is left to
		/// InitializeComponent.
		/// </summary>
		public OverridingCrossSectionPropertyItem() => InitializeComponent();
	}
}
