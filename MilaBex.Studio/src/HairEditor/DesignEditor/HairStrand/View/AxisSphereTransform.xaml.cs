/*
 * Code-behind for a hair strand axis sphere that forwards 3D pointer enter, exit, begin-drag and
 * drag events to its binding context. The binding context must be a HairStrandHandleViewModel, or
 * the casts in these handlers fail.
 */
using Mux.Markup;
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.GenericCamera;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.View
{
	public sealed partial class AxisSphereTransform : Transform
	{
		public AxisSphereTransform()
		{
			// Loads the content declared in the paired XAML.
			this.InitializeComponent();
		}

		public void OnPointerEnter3D(PointerInfo pointerInfo)
		{
			((HairStrandHandleViewModel)this.BindingContext).OnPointerEnter3D(pointerInfo);
		}

		public void OnPointerExit3D(PointerInfo pointerInfo)
		{
			((HairStrandHandleViewModel)this.BindingContext).OnPointerExit3D(pointerInfo);
		}

		/// <summary>
		/// Starts the drag on the handle view model; each following OnDrag3D continues it there.
		/// </summary>
		public void OnBeginDrag3D(PointerInfo pointerInfo)
		{
			((HairStrandHandleViewModel)this.BindingContext).OnBeginDrag3D(pointerInfo);
		}

		public void OnDrag3D(PointerInfo pointerInfo)
		{
			((HairStrandHandleViewModel)this.BindingContext).OnDrag3D(pointerInfo);
		}
	}
}
