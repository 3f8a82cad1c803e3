/*
 * A sealed partial RectTransform subclass whose whole behaviour is calling InitializeComponent
 * when it is created; it keeps no state of its own.
 */
using Xamarin.Forms;
using VRoidStudio;

using Mux.Markup;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.UI;
namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
	public sealed partial class OverridingFloatPropertyItem : RectTransform
	{
		/// <summary>
		/// The parameterless constructor only hands off to InitializeComponent.
		/// </summary>
		public OverridingFloatPropertyItem() => InitializeComponent();
	}
}
