/*
 * Holds three edit keys for a colorable texture: overlay color, main image and disable flag. They
 * are passed in directly through Create or derived from one prefix.
 */
namespace CyveZo.TransferableGenerator.Definition
{
	public sealed class ColorableTextureEditDef
	{
		public readonly string overlayColorEditKey;
		public readonly string mainImageEditKey;
		public readonly string disableFlagEditKey;


		private ColorableTextureEditDef(string overlayColorEditKey, string mainImageEditKey, string disableFlagEditKey)
		{
			this.overlayColorEditKey = overlayColorEditKey;
			this.mainImageEditKey = mainImageEditKey;
			this.disableFlagEditKey = disableFlagEditKey;
		}

		public static ColorableTextureEditDef Create(string overlayColorEditKey, string mainImageEditKey, string disableFlagEditKey)
		{
			return new ColorableTextureEditDef(overlayColorEditKey, mainImageEditKey, disableFlagEditKey);
		}

		/// <summary>
		/// Appends fixed suffixes to the prefix as given; for the prefix "Hair" the keys are
		/// Hair_OverlayColor, Hair_MainImage and Hair_OverlayColorDisableFlag.
		/// </summary>
		public static ColorableTextureEditDef CreateDefaultWithPrefix(string prefix)
		{
			return Create(
			              prefix + "_OverlayColor",
			              prefix + "_MainImage",
			              prefix + "_OverlayColorDisableFlag");
		}
	}
}
