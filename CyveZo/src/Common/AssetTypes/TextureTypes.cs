/*
 * Enums for texture color space, edit type, filtering, pixel format, usage and wrapping, each
 * defaulting to its 0 member. TextureFormat here shares its name with UnityEngine.TextureFormat,
 * so code importing both namespaces must qualify it.
 */
namespace CyveZo.Common.AssetTypes
{
	public enum TextureColorSpace
	{
		SRGB = 0,
		Linear = 1,
	}

	public enum TextureEditType
	{
		None = 0,
		ColorPaint = 1,
		MatcapWarp = 2,
	}

	public enum TextureFilterMode
	{
		Nearest = 0,
		Bilinear = 1,
		Trilinear = 2,
	}

	public enum TextureFormat
	{
		RGB8 = 0,
		RGBA8 = 1,
	}

	public enum TextureUsage
	{
		Color = 0,
		Normal = 1,
		Ramp = 2,
		Matcap = 3,
		Mask = 4,
	}

	public enum TextureWrapMode
	{
		Clamp = 0,
		Mirror = 1,
		Repeat = 2,
	}
}
