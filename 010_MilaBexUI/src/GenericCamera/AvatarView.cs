namespace MilaBex.UI.GenericCamera {
	/// <summary>
	/// Shows the avatar camera, as CameraView does, and takes the pointer over it: right-drag turns
	/// the camera, middle-drag (or Shift/Space-drag) pans, scroll zooms, and the rest goes to the
	/// 3D event system (see Component.AvatarCameraViewController).
	/// </summary>
	public sealed class AvatarView : CameraView<Component.AvatarCameraViewController> {
	}
}
