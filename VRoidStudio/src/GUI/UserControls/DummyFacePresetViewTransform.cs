/*
 * Supplies a preset view's XAML-built layout with dummy thumbnails. Type selects one of five
 * kinds' custom and preset image paths. Each thumbnail property loads the texture at its path from
 * Resources and copies it into a new render texture. The constructor sets Type before
 * InitializeComponent, so Type is Face by the time the layout is built.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;
using Mux;
using Mux.Markup;
using Mux.Markup.UI;

using VRoidStudio.GUI.UserControls;

namespace VRoidStudio.GUI.UserControls
{
	// Visual Layoutを編集するときは、VSProject/Assets/Xamls/DummyFacePresetView.xamlを編集する。
	// コードを編集する場合は、このコードを編集する。
	public partial class DummyFacePresetViewTransform : Mux.Markup.RectTransform
	{
		public string Type = "Face";
		public string CustomAddThumbnailPath { get; set; } = "Images/DummyCustomAdd";
		public string PresetAddThumbnailPath { get; set; } = "Images/DummyPresetAdd";

		public DummyFacePresetViewTransform()
		{
			Type = "Face";

			InitializeComponent();
		}

		/// <summary>
		/// Copies the texture at path, scaled to 256 by 256 whatever its own size, into a new
		/// ARGB32 render texture with no depth buffer.
		/// </summary>
		private RenderTexture LoadThumbnail(string path)
		{
			Texture2D texture = Resources.Load<Texture2D>(path);
			RenderTexture thumbnail = new RenderTexture(256, 256, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
			thumbnail.Create();
			Graphics.Blit(texture, thumbnail);
			return thumbnail;
		}
        public string CustomThumbnailPath
        {
            get
            {
				// Any other Type, null included, falls through to the same path as
				// CustomAddThumbnailPath's default; PresetThumbnailPath does likewise with
				// PresetAddThumbnailPath's default.
				switch (Type)
				{
				case "Face":
					return "Images/DummyFaceCustom";
				case "Hair":
					return "Images/DummyHairCustom";
				case "Body":
					return "Images/DummyBodyCustom";
				case "Clothing":
					return "Images/DummyClothingCustom";
				case "Accessory":
					return "Images/DummyAccessoryCustom";
				}
				return "Images/DummyCustomAdd";
            }
        }
        public string PresetThumbnailPath
        {
            get
            {
				switch (Type)
				{
				case "Face":
					return "Images/DummyFacePreset";
				case "Hair":
					return "Images/DummyHairPreset";
				case "Body":
					return "Images/DummyBodyPreset";
				case "Clothing":
					return "Images/DummyClothingPreset";
				case "Accessory":
					return "Images/DummyAccessoryPreset";
				}
				return "Images/DummyPresetAdd";
            }
        }
        /// <summary>
        /// Each read loads the texture again and returns a new render texture; none is kept here.
        /// </summary>
        public RenderTexture CustomAddThumbnail => LoadThumbnail(CustomAddThumbnailPath);
        public RenderTexture CustomThumbnail => LoadThumbnail(CustomThumbnailPath);
        public RenderTexture PresetAddThumbnail => LoadThumbnail(PresetAddThumbnailPath);
        public RenderTexture PresetThumbnail => LoadThumbnail(PresetThumbnailPath);
	}
}
