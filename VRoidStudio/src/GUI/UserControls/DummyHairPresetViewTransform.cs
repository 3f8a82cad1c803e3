/*
 * Provides thumbnail images for a preset view as Unity render textures, chosen by a category
 * string. The constructor sets the category to "Hair" before InitializeComponent runs. Two path
 * properties map the category to resource paths. Four texture properties pass a path to
 * LoadThumbnail, which builds a new texture on every read.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.Studio;
using MilaBex.Studio.EditRootScreen;
using MilaBex.Studio.HairEditor;
using MilaBex.Studio.ModelPresetsSelector;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;

namespace VRoidStudio.GUI.UserControls
{
	public partial class DummyHairPresetViewTransform : Mux.Markup.RectTransform
	{
	    /// <summary>
	    /// Category key that the path properties match exactly and case-sensitively. Any value
	    /// other than the five listed gets the add-image paths.
	    /// </summary>
	    public string Type = "Face";
	    public string CustomAddThumbnailPath { get; set; } = "Images/DummyCustomAdd";
        public string PresetAddThumbnailPath { get; set; } = "Images/DummyPresetAdd";
	    public DummyHairPresetViewTransform()
	    {
	        // Replaces the field's default "Face" before InitializeComponent, so anything read
	        // during loading sees "Hair".
	        Type = "Hair";
	        InitializeComponent();
	    }
	    /// <summary>
	    /// Makes a new 256x256 ARGB32 render texture and uses Graphics.Blit to copy the resource
	    /// image into it, scaled to fit. Each call returns a separate texture.
	    /// </summary>
	    private RenderTexture LoadThumbnail(string path)
        {
            var thumbnail = new RenderTexture (256, 256, 0,
                RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            // Allocates the texture before it is blitted into.
            thumbnail.Create ();
            Graphics.Blit(UnityEngine.Resources.Load<Texture2D>(path), thumbnail);
            return thumbnail;
        }

        public string CustomThumbnailPath {
            get {
                switch (Type) {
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
                // An unknown category, for example "Shoes", falls back to the custom-add image
                // path.
                return "Images/DummyCustomAdd";
            }
        }

        public string PresetThumbnailPath {
            get {
                switch (Type) {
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
                // An unknown category falls back to the preset-add image path.
                return "Images/DummyPresetAdd";
            }
        }

        public RenderTexture CustomAddThumbnail {
		    get {
                return LoadThumbnail (CustomAddThumbnailPath);
		    }
		}
        public RenderTexture CustomThumbnail {
		    get {
                return LoadThumbnail (CustomThumbnailPath);
		    }
		}
        public RenderTexture PresetAddThumbnail {
		    get {
                return LoadThumbnail (PresetAddThumbnailPath);
		    }
		}

        public RenderTexture PresetThumbnail {
		    get {
                return LoadThumbnail (PresetThumbnailPath);
		    }
		}

		/// <summary>
		/// Loads this type's XAML layout onto the instance.
		/// </summary>
		private void __InitComponentRuntime() {
			this.LoadFromXaml(typeof(DummyHairPresetViewTransform));
		}
	}
}
