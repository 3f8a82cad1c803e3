/*
 * Code-behind for a Mux.Markup transform view whose constructor only runs InitializeComponent to
 * build the content declared in its paired XAML.
 */
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Mux.Markup;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.View {
	public sealed partial class AxisCylinderTransform : Mux.Markup.Transform {
		public AxisCylinderTransform() {
			InitializeComponent();
		}
	}
}
