/*
 * Supplies placeholder thumbnails for a preset view, picked by a category string. The constructor
 * sets the category to "Clothing" before InitializeComponent runs. Each thumbnail property maps
 * the category to a Resources path and copies that texture into a new 256x256 RenderTexture on
 * every read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI;
using MilaBex.Studio;
using MilaBex.Studio.EditRootScreen;
using MilaBex.Studio.ClothingEditor;
using MilaBex.Studio.ModelPresetsSelector;

namespace VRoidStudio.GUI.UserControls
{
	public partial class DummyClothingPresetViewTransform : Mux.Markup.RectTransform
	{
        /// <summary>
        /// The field default is "Face", but the constructor overwrites it, so new instances start
        /// as "Clothing".
        /// </summary>
        public string Type = "Face";

        public string CustomThumbnailPath
        {
            get
            {
                // Matching is exact and case-sensitive, so "clothing" or null falls through to the
                // shared add image.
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
                    default:
                        break;
                }

                return "Images/DummyCustomAdd";
            }
        }

        /// <summary>
        /// Unlike the category-derived paths, the add paths are settable.
        /// </summary>
        public string CustomAddThumbnailPath { get; set; } = "Images/DummyCustomAdd";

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
                    default:
                        break;
                }

                return "Images/DummyPresetAdd";
            }
        }

        public string PresetAddThumbnailPath { get; set; } = "Images/DummyPresetAdd";

        /// <summary>
        /// Each read calls LoadThumbnail and allocates a new texture, so two reads return two
        /// separate textures.
        /// </summary>
        public RenderTexture CustomAddThumbnail
        {
            get
            {
                return LoadThumbnail(CustomAddThumbnailPath);
            }
        }
        public RenderTexture CustomThumbnail
        {
            get
            {
                return LoadThumbnail(CustomThumbnailPath);
            }
        }

        public RenderTexture PresetAddThumbnail
        {
            get
            {
                return LoadThumbnail(PresetAddThumbnailPath);
            }
        }

        public RenderTexture PresetThumbnail
        {
            get
            {
                return LoadThumbnail(PresetThumbnailPath);
            }
        }

        public DummyClothingPresetViewTransform()
        {
            // Set before InitializeComponent so the category is already in place when the
            // generated setup runs.
            Type = "Clothing";

            InitializeComponent();
        }

        private RenderTexture LoadThumbnail(string path)
        {
            var result = new RenderTexture(256, 256, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            // Create allocates the texture's GPU surface before Blit draws into it.
            result.Create();

            // The path is relative to a Resources folder and has no file extension.
            var image = Resources.Load<Texture2D>(path);
            // Blit scales the source to the 256x256 target, whatever the source size.
            Graphics.Blit(image, result);

            return result;
        }
    }
}
