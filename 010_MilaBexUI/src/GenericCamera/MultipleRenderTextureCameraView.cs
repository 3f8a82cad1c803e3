namespace MilaBex.UI.GenericCamera {
	/// <summary>
	/// Shows what a camera of a MultipleRenderTextureCamera renders, as CameraView does.
	/// </summary>
	public sealed class MultipleRenderTextureCameraView : CameraView<Component.CameraViewController> {
	}
}
