/*
 * Routes a hair guide's 3D body pointer events and its gizmo translate, rotate, scale and
 * update-ended notifications to the HairGuideViewModel held as BindingContext. Each private
 * handler casts BindingContext and passes its argument through unchanged, and the class keeps no
 * state of its own.
 */
using Mux;
using Mux.Markup;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.View;
using Xamarin.Forms;
namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.View
{
	public sealed partial class HairGuideTransform : Transform
	{
		public HairGuideTransform()
		{
			InitializeComponent();
		}
		/// <summary>
		/// BindingContext must be a HairGuideViewModel when an event arrives. A null context throws
		/// NullReferenceException, and any other type throws InvalidCastException.
		/// </summary>
		private void OnBodyPointerClick3D(PointerInfo pointerInfo)
		{
			((HairGuideViewModel)(BindingContext)).OnBodyPointerClick3D(pointerInfo);
			return;
		}
		private void OnBodyBeginDrag3D(PointerInfo pointerInfo)
		{
			((HairGuideViewModel)(BindingContext)).OnBodyBeginDrag3D(pointerInfo);
			return;
		}
		private void OnBodyDrag3D(PointerInfo pointerInfo)
		{
			((HairGuideViewModel)(BindingContext)).OnBodyDrag3D(pointerInfo);
			return;
		}
		private void OnBodyEndDrag3D(PointerInfo pointerInfo)
		{
			((HairGuideViewModel)(BindingContext)).OnBodyEndDrag3D(pointerInfo);
			return;
		}
		/// <summary>
		/// Like the body handlers, the gizmo handlers forward the typed EventArgs without reading
		/// them, so only the view model interprets the change.
		/// </summary>
		private void OnTranslationUpdate(GizmoTranslateTransform.TranslationUpdatedEventArgs eventArgs)
		{
			((HairGuideViewModel)(BindingContext)).OnTranslationUpdate(eventArgs);
			return;
		}
		private void OnRotationUpdate(GizmoRotateTransform.RotationUpdatedEventArgs eventArgs)
		{
			((HairGuideViewModel)(BindingContext)).OnRotationUpdate(eventArgs);
			return;
		}
		private void OnScaleUpdate(GizmoScaleTransform.ScaleUpdatedEventArgs eventArgs)
		{
			((HairGuideViewModel)(BindingContext)).OnScaleUpdate(eventArgs);
			return;
		}
		private void OnGizmoUpdateEnded(GizmoTransformBase.UpdateEndedEventArgs eventArgs)
		{
			((HairGuideViewModel)(BindingContext)).OnGizmoUpdateEnded(eventArgs);
			return;
		}
	}
}
