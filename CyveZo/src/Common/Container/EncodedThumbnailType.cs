/*
 * The two thumbnail encodings, Jpeg as 0 and Png as 1.
 */
namespace CyveZo.Common.Container
{
	public enum EncodedThumbnailType
	{
		Jpeg = 0,
		Png = 1,
	}
}
