/*
 * Holds four edit keys for an iris texture: separate left and right overlay colors, a main image
 * and an overlay-color disable flag. They are passed in through Create or derived from a prefix.
 */
namespace CyveZo.TransferableGenerator.Definition
{
	public sealed class IrisTextureEditDef
	{
		public readonly string leftOverlayColorEditKey;
		public readonly string rightOverlayColorEditKey;
		public readonly string mainImageEditKey;
		public readonly string overlayColorDisableFlagEditKey;


		private IrisTextureEditDef(string leftOverlayColorEditKey, string rightOverlayColorEditKey, string mainImageEditKey, string overlayColorDisableFlagEditKey)
		{
			this.leftOverlayColorEditKey = leftOverlayColorEditKey;
			this.rightOverlayColorEditKey = rightOverlayColorEditKey;
			this.mainImageEditKey = mainImageEditKey;
			this.overlayColorDisableFlagEditKey = overlayColorDisableFlagEditKey;
		}

		public static IrisTextureEditDef Create(string leftOverlayColorEditKey, string rightOverlayColorEditKey, string mainImageEditKey, string overlayColorDisableFlagEditKey)
		{
			return new IrisTextureEditDef(leftOverlayColorEditKey, rightOverlayColorEditKey, mainImageEditKey, overlayColorDisableFlagEditKey);
		}

		/// <summary>
		/// Appends fixed suffixes to the prefix; for the prefix "Eye" the keys are
		/// Eye_LeftOverlayColor, Eye_RightOverlayColor, Eye_MainImage and
		/// Eye_OverlayColorDisableFlag.
		/// </summary>
		public static IrisTextureEditDef CreateDefaultWithPrefix(string prefix)
		{
			return Create(
			              prefix + "_LeftOverlayColor",
			              prefix + "_RightOverlayColor",
			              prefix + "_MainImage",
			              prefix + "_OverlayColorDisableFlag");
		}
	}
}
