/*
 * Supplies placeholder thumbnails for a preset view by mapping a category string to image paths
 * under Resources. Each thumbnail property loads its Texture2D by path and blits it into a fresh
 * 256x256 render texture. Type picks the paths behind the custom and preset thumbnails, while the
 * two add thumbnails use settable paths.
 */
using System;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.Studio.ModelPresetsSelector;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms.Xaml;
using MilaBex.Studio.BodyEditor;
using MilaBex.Studio.EditRootScreen;

using Mux;

using MilaBex.Studio;

namespace VRoidStudio.GUI.UserControls
{
    public partial class DummyBodyPresetViewTransform : Mux.Markup.RectTransform
{
        /// <summary>
        /// The "Face" default is replaced by the constructor, so new instances start as "Body".
        /// </summary>
        public string Type = "Face";

        public string CustomAddThumbnailPath { get; set; } = "Images/DummyCustomAdd";
        public string PresetAddThumbnailPath { get; set; } = "Images/DummyPresetAdd";
        
        public DummyBodyPresetViewTransform()
        {
            // Replaces the field initializer's value; this runs before InitializeComponent.
            Type = "Body";

            InitializeComponent();
        }

        private RenderTexture LoadThumbnail(string path)
        {

            // Each call allocates a new 256x256 ARGB32 texture with no depth buffer, and Blit
            // scales the loaded image to that size.
            RenderTexture rt = new RenderTexture(256, 256, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            rt.Create();
            Graphics.Blit(Resources.Load<Texture2D>(path), rt);
            return rt;
        }

        public string CustomThumbnailPath
        {
            get
            {
                // Matching is exact and case-sensitive: "Body" gives "Images/DummyBodyCustom",
                // while "body" or any unlisted value falls through.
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
                // Same path as the default of CustomAddThumbnailPath.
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
                // Same path as the default of PresetAddThumbnailPath.
                return "Images/DummyPresetAdd";
            }
        }
        /// <summary>
        /// Each read loads and blits again, so reading a property twice creates two separate render
        /// textures.
        /// </summary>
        public RenderTexture CustomAddThumbnail => LoadThumbnail(CustomAddThumbnailPath);
        public RenderTexture CustomThumbnail => LoadThumbnail(CustomThumbnailPath);
        public RenderTexture PresetAddThumbnail => LoadThumbnail(PresetAddThumbnailPath);
        public RenderTexture PresetThumbnail => LoadThumbnail(PresetThumbnailPath);
    }
}
