/*
 * Forwards a handle's 3D pointer enter, exit, begin-drag and drag events to the
 * HandleViewModelBase set as BindingContext, and exposes a bindable SourceCamera.
 */
using Mux;
using Mux.Markup;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.GenericCamera;
using Xamarin.Forms;
namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.View
{
	public sealed partial class HandleTransform : Transform
	{
		/// <summary>
		/// The default binding mode is TwoWay and the default value is null, so a binding to
		/// SourceCamera also pushes values set here back to its source unless that binding picks
		/// another mode.
		/// </summary>
		public static readonly BindableProperty SourceCameraProperty = BindableProperty.Create("SourceCamera", typeof(IGenericCamera), typeof(HandleTransform), defaultValue: default, BindingMode.TwoWay, null, null, null, null);
		public IGenericCamera SourceCamera
		{
			get
			{
				return (IGenericCamera)(GetValue(SourceCameraProperty));
			}
			set
			{
				SetValue(SourceCameraProperty, (object)(value));
			}
		}
		public HandleTransform()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Has the same precondition as the hair guide view: the context must derive from
		/// HandleViewModelBase.
		/// </summary>
		private void OnPointerEnter3D(PointerInfo pointerInfo)
		{
			((HandleViewModelBase)(BindingContext)).OnPointerEnter3D(pointerInfo);
			return;
		}
		private void OnPointerExit3D(PointerInfo pointerInfo)
		{
			((HandleViewModelBase)(BindingContext)).OnPointerExit3D(pointerInfo);
			return;
		}
		private void OnBeginDrag3D(PointerInfo pointerInfo)
		{
			((HandleViewModelBase)(BindingContext)).OnBeginDrag3D(pointerInfo);
			return;
		}
		private void OnDrag3D(PointerInfo pointerInfo)
		{
			((HandleViewModelBase)(BindingContext)).OnDrag3D(pointerInfo);
			return;
		}
	}
}
