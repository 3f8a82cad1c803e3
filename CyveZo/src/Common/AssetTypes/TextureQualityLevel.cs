/*
 * Three named integer levels in ascending order: Low 30, Middle 70, High 100. Being const, the
 * values are compiled into callers.
 */
namespace CyveZo.Common.AssetTypes
{
	public static class TextureQualityLevel
	{
		public const int Low = 30;
		public const int Middle = 70;
		public const int High = 100;
	}
}
