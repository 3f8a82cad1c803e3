using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Mux.Markup;
using MilaBex.UI.Animation;
using MilaBex.UI.ComposedResource;
using MilaBex.UI.Controls.Draggable;
using MilaBex.UI.Controls.Toggle;
using MilaBex.UI.Extensions;
using MilaBex.UI.Layout;
using MilaBex.UI.Markup;
using MilaBex.UI.Typography;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.View {
	internal sealed partial class AxisCylinderTransform : Mux.Markup.Transform {
		/// <summary>
		/// Position, rotation and scale are two-way bound to a HairStrandLinkViewModel, so moving
		/// this transform writes back to the link.
		/// </summary>
		public AxisCylinderTransform() {
			InitializeComponent();
		}
	}
}
