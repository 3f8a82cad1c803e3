/*
 * A sealed partial RectTransform subclass; creating an instance just calls InitializeComponent,
 * and the class adds no behaviour or state of its own.
 */
using Xamarin.Forms;
using VRoidStudio;

using Mux.Markup;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using CyveZo.Common.SpecificTypes;
namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
	public sealed partial class OverridingCurvePropertyItem : RectTransform
	{
		/// <summary>
		/// InitializeComponent is the only work done when the item is created, so construction has
		/// no other side effects.
		/// </summary>
		public OverridingCurvePropertyItem() => InitializeComponent();
	}
}
