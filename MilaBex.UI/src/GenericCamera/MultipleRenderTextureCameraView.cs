namespace MilaBex.UI.GenericCamera {
	/// <summary>
	/// Shows what the avatar camera renders and takes the pointer over it, as AvatarView does.
	/// </summary>
	public sealed class MultipleRenderTextureCameraView : AvatarView {
	}
}
