/*
 * Default colours for body, clothing, eyes, skin, hair, glasses and face details, kept as static
 * readonly Unity Color values that cannot be reassigned after type initialisation.
 */
using UnityEngine;
namespace CyveZo.BaseModel.N00 {
	/// <summary>
	/// Color is a struct, so these fields cannot be const; static readonly fills that role.
	/// </summary>
	public static class Colors {
		public static readonly Color defaultMaterialColor = Color.white;
		/// <summary>
		/// Each channel is written as a byte over 255f, so the float divisor keeps the division out
		/// of integer arithmetic and maps it into Color's 0 to 1 range, for example 247/255f is
		/// about 0.969.
		/// </summary>
		public static readonly Color defaultBodyMaterialShadeColor = new Color(247/255f, 207/255f, 219/255f, 1f);
		public static readonly Color defaultClothingMaterialShadeColor = new Color(207/255f, 214/255f, 247/255f, 1f);
		public static readonly Color defaultMaterialOutlineColor = new Color(70/255f, 23/255f, 32/255f, 1f);
		public static readonly Color defaultIrisColor = new Color(158/255f, 98/255f, 51/255f, 1f);
		public static readonly Color defaultEyeHighlightColor = new Color(1f, 1f, 1f, 1f);
		public static readonly Color defaultEyeWhiteColor = new Color(219/255f, 205/255f, 201/255f, 1f);
		public static readonly Color defaultEyelineColor = new Color(138/255f, 84/255f, 67/255f, 1f);
		public static readonly Color defaultEyelashColor = new Color(110/255f, 91/255f, 77/255f, 1f);
		public static readonly Color defaultEyebrowColor = new Color(88/255f, 61/255f, 44/255f, 1f);
		/// <summary>
		/// The Color32 bytes convert implicitly to Color by dividing each by 255, matching the
		/// /255f style above, so 239 becomes about 0.937.
		/// </summary>
		public static readonly Color defaultSkinShadowColor = new Color32(239, 186, 163, 255);
		public static readonly Color defaultSkinMainColor = new Color32(250, 235, 222, 255);
		public static readonly Color defaultSkinHighlightColor = new Color32(255, 247, 241, 255);
		public static readonly Color defaultHairMaterialColor = new Color(130/255f, 90/255f, 70/255f, 1f);
		public static readonly Color defaultHairMaterialShadeColor = new Color(149/255f, 111/255f, 97/255f, 1f);
		public static readonly Color defaultHairMaterialHighlightColor = new Color(219/255f, 177/255f, 177/255f, 1f);
		public static readonly Color defaultHairMaterialOutlineColor = new Color(121/255f, 190/255f, 188/255f, 1f);
		/// <summary>
		/// Opaque black, the same value the frame and lens emission and outline defaults below use.
		/// </summary>
		public static readonly Color defaultGlassesFrameOverlayColor = new Color(0f, 0f, 0f, 1f);
		public static readonly Color defaultGlassesFrameMaterialEmissionColor = new Color(0f, 0f, 0f, 1f);
		public static readonly Color defaultGlassesFrameMaterialOutlineColor = new Color(0f, 0f, 0f, 1f);
		/// <summary>
		/// 128/255f gives a mid grey of about 0.502 per channel.
		/// </summary>
		public static readonly Color defaultGlassesLensOverlayColor = new Color(128/255f, 128/255f, 128/255f, 1f);
		public static readonly Color defaultGlassesLensMaterialEmissionColor = new Color(0f, 0f, 0f, 1f);
		public static readonly Color defaultGlassesLensMaterialOutlineColor = new Color(0f, 0f, 0f, 1f);
		public static readonly Color defaultMouthLineColor = new Color(157/255f, 86/255f, 87/255f, 1f);
		/// <summary>
		/// 1f here equals 255/255f, a full red channel.
		/// </summary>
		public static readonly Color defaultLipColor = new Color(1f, 184/255f, 178/255f, 1f);
		public static readonly Color defaultCheekColor = new Color(1f, 221/255f, 208/255f, 1f);
	}
}
