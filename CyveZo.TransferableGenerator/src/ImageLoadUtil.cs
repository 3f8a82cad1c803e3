/*
 * Turns textures stored in a beta-format model file into SourceImage values, either as one flat
 * image or as an editable stack of raster layers. The JSON overload picks an instance id from the
 * material or falls back to asset storage by texture id, and the string overload then chooses the
 * plain or editable path. The editable path writes the file's embedded SQLite database to a temp
 * file and reads the canvas size and its ordered layers from it. If the database or the canvas row
 * is missing, it falls back to the rendered PNG. When the bundle context is upgrading a beta file
 * and the preset material id matches a pattern, pixels are remapped through a UV conversion map
 * texture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SQLite;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Json;
using CyveZo.Common.Revision;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Protobuf.Specifics;
using CyveZo.UVConversion;
using Debug = UnityEngine.Debug;
using File = System.IO.File;
using Path = System.IO.Path;
using EditableImage = CyveZo.Common.SpecificTypes.EditableImage;

namespace CyveZo.TransferableGenerator
{
    internal static class ImageLoadUtil
    {
        /// <summary>
        /// Prefix joined onto every value in the table below, so the stored paths are the full
        /// paths handed to ResourcesUtil.LoadAndConvertInAnyThread.
        /// </summary>
        private const string UVConversionMapBasePath = "CyveZo.TransferableGenerator/UVConversionMaps/";

        /// <summary>
        /// Regexes are built once at type initialisation and keyed by instance, so the dictionary
        /// is only enumerated, never looked up by string. Each pattern is anchored at a leading
        /// slash and the end. For example, ".../F00_002_02_Body_00_SKIN.material" matches the first
        /// entry through \d{3} and [02], and "F00_003_01_Tops_01_CLOTH" uses the 001 Tops map. No
        /// id can match two of these patterns, so taking the first match is unambiguous.
        /// </summary>
        internal static readonly IReadOnlyDictionary<Regex, string> MaterialIdToUVConversionMapPaths = new Dictionary<string, string>
        {
            {
                @"/F00_\d{3}_0[02]_Body_00_SKIN\.material$",
                "F00_000_00_Body_Beta-to-N00_000_00_Body_v1/F00_000_00_Body_Beta-to-N00_000_00_Body_v1-4k"
            },
            {
                @"/F00_\d{3}_01_Body_00_SKIN\.material$",
                "F00_000_01_Body_Beta-to-N00_000_01_Body_v1/F00_000_01_Body_Beta-to-N00_000_01_Body_v1-4k"
            },
            {
                @"/F00_000_00_Face_00_SKIN\.material$",
                "F00_000_00_Face_Beta-to-N00_000_00_Face_v1/F00_000_00_Face_Beta-to-N00_000_00_Face_v1_2k"
            },
            {
                @"/F00_000_00_EyeHighlight_00_EYE\.material$",
                "F00_000_00_EyeHighlight_Beta-to-N00_000_00_EyeHighlight_v1/F00_000_00_EyeHighlight_Beta-to-N00_000_00_EyeHighlight_v1_2k"
            },
            {
                @"/F00_000_00_EyeIris_00_EYE\.material$",
                "F00_000_00_EyeIris_Beta-to-N00_000_00_EyeIris_v1/F00_000_00_EyeIris_Beta-to-N00_000_00_EyeIris_v1_2k"
            },
            {
                @"/F00_00[13]_01_Tops_01_CLOTH\.material$",
                "F00_001_01_Tops_Beta-to-N00_001_01_Tops_v1/F00_001_01_Tops_Beta-to-N00_001_01_Tops_v1-4k"
            },
            {
                @"/F00_00[13]_02_Tops_01_CLOTH\.material$",
                "F00_001_02_Tops_Beta-to-N00_001_02_Tops_v1/F00_001_02_Tops_Beta-to-N00_001_02_Tops_v1-4k"
            },
            {
                @"/M00_\d{3}_0[02]_Body_00_SKIN\.material$",
                "M00_000_00_Body_Beta-to-N00_000_00_Body_v1/M00_000_00_Body_Beta-to-N00_000_00_Body_v1-4k"
            },
            {
                @"/M00_\d{3}_01_Body_00_SKIN\.material$",
                "M00_000_01_Body_Beta-to-N00_000_01_Body_v1/M00_000_01_Body_Beta-to-N00_000_01_Body_v1-4k"
            },
            {
                @"/M00_000_00_Face_00_SKIN\.material$",
                "M00_000_00_Face_Beta-to-N00_000_00_Face_v1/M00_000_00_Face_Beta-to-N00_000_00_Face_v1_2k"
            },
            {
                @"/M00_000_00_EyeHighlight_00_EYE\.material$",
                "M00_000_00_EyeHighlight_Beta-to-N00_000_00_EyeHighlight_v1/M00_000_00_EyeHighlight_Beta-to-N00_000_00_EyeHighlight_v1_2k"
            },
            {
                @"/M00_000_00_EyeIris_00_EYE\.material$",
                "M00_000_00_EyeIris_Beta-to-N00_000_00_EyeIris_v1/M00_000_00_EyeIris_Beta-to-N00_000_00_EyeIris_v1_2k"
            },
            {
                @"/M00_00[13]_01_Tops_01_CLOTH\.material$",
                "M00_001_01_Tops_Beta-to-N00_001_01_Tops_v1/M00_001_01_Tops_Beta-to-N00_001_01_Tops_v1-4k"
            },
            {
                @"/M00_00[13]_02_Tops_01_CLOTH\.material$",
                "M00_001_02_Tops_Beta-to-N00_001_02_Tops_v1/M00_001_02_Tops_Beta-to-N00_001_02_Tops_v1-4k"
            }
        }.ToDictionary(kv => new Regex(kv.Key), kv => UVConversionMapBasePath + kv.Value);

        internal static SourceImage ImageBytesToSourceImage(
            BundleContext bundleContext,
            byte[] bytes,
            bool grayscale = false,
            string uvConversionMaterialId = null)
        {
            // The UV remap runs on the raw PNG bytes before decoding, so the plain image is built
            // from already converted pixels; grayscale only affects decoding.
            return SourceImage.CreatePlainImage(PlainImage.CreateFromPNGBytes(UpdatePngUV(bundleContext, bytes, uvConversionMaterialId), grayscale));
        }

        public static SourceImage GetSourceImage(
            BundleContext bundleContext,
            BetaVRoidFile betaVRoidFile,
            bool editable,
                CyveZo.Common.Json.JsonObject materialJsonObject,
            bool grayscale = false)
        {
                        // The preset material id is carried through every branch as the key for
                        // choosing a UV conversion map.
                        var presetMaterialId = materialJsonObject["presetMaterialId"].StringValue;
                        // First() throws if textureParameterEditInfos is empty; only the first
                        // entry is consulted.
                        var textureParameterEditInfo = materialJsonObject["textureParameterEditInfos"].ListEnumerable.First();

            if (textureParameterEditInfo.DictionaryTryGetValue("instanceId", out var instanceIdJsonObject))
            {
                // No canvasInfoId is passed here, so the string overload falls back to using the
                // instance id as the canvas id.
                return ImageLoadUtil.GetSourceImage(bundleContext, betaVRoidFile, editable,  instanceIdJsonObject.StringValue, grayscale, uvConversionMaterialId: presetMaterialId);
            }

            // Without an instance id, the image is resolved in two steps, texture id to texture
            // record to image id, and loaded from asset storage as plain PNG bytes, ignoring the
            // editable flag.
            var textureId = materialJsonObject["textureParameters"]["_MainTex"]["body"]["textureId"].StringValue;
            var texture = BetaAssetStorage.GetTexture(textureId);
            var imageId = texture["imageId"].StringValue;
            var imageBytes = BetaAssetStorage.GetBytes(imageId);
            return ImageLoadUtil.ImageBytesToSourceImage(bundleContext, imageBytes, grayscale, presetMaterialId);
        }

        public static SourceImage GetSourceImage(
            BundleContext bundleContext,
            BetaVRoidFile betaVRoidFile,
            bool editable,
            string instanceId,
            bool grayscale = false,
            string canvasInfoId = null,
            string uvConversionMaterialId = null)
        {
            if (editable)
            {
                if (grayscale)
                {
                    throw new NotImplementedException();
                }

                // The canvas row is looked up by canvasInfoId, which defaults to the instance id
                // when the caller gives none.
                return GetEditableSourceImage(bundleContext, betaVRoidFile, instanceId, canvasInfoId ?? instanceId, uvConversionMaterialId);
            }
            else
            {
                return GetPlainSourceImage(bundleContext, betaVRoidFile, grayscale, instanceId, uvConversionMaterialId);
            }
        }

        private static SourceImage GetPlainSourceImage(BundleContext bundleContext, BetaVRoidFile betaVRoidFile, bool grayscale, string instanceId, string presetMaterialId)
        {
            var specificPrefix = "specific:";
            // Only the key prefix is stripped. For example, "specific:abc" becomes the entry key
            // "materials/rendered_textures/abc.png", while ids without the prefix are used as they
            // are.
            if (instanceId.StartsWith(specificPrefix))
            {
                instanceId = instanceId.Remove(0, specificPrefix.Length);
            }
            var key = string.Format("materials/rendered_textures/{0}.png", instanceId);
            var bytes = betaVRoidFile.Contents[key];
            return ImageBytesToSourceImage(bundleContext, bytes, grayscale, presetMaterialId);
        }

        private static SourceImage GetEditableSourceImage(BundleContext bundleContext, BetaVRoidFile betaVRoidFile, string instanceId, string canvasInfoId, string presetMaterialId)
        {
            // Files without a layer database still yield an image, just a flat one. Fallbacks from
            // the editable path always pass grayscale false, matching the editable-only caller.
            if (!betaVRoidFile.Contents.TryGetValue("materials/textures.sqlite3", out var sqlite3Bytes))
            {
                return GetPlainSourceImage(bundleContext, betaVRoidFile, false, instanceId, presetMaterialId);
            }

            // The database is written to a temp file before it is opened; the finally block
            // removes that file on every exit, including the early fallback returns inside the
            // using.
            var tempDbPath = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(tempDbPath, sqlite3Bytes);

                // The using block closes the connection before the finally block runs, so the file
                // is no longer held open when it is deleted.
                using (var conn = new SQLiteConnection(tempDbPath, true))
                {
                    // FirstOrDefault yields null when no canvas_info row has this id, which
                    // triggers the plain fallback below.
                    var betaCanvasSize = conn.Query<BetaCanvasSize>(
@"
                  SELECT
                    canvas_info.size_width,
                    canvas_info.size_height
                  FROM canvas_info
                  WHERE canvas_info.id = ?
                ", canvasInfoId).FirstOrDefault();

                    if (betaCanvasSize == null)
                    {
                        return GetPlainSourceImage(bundleContext, betaVRoidFile, false, instanceId, presetMaterialId);
                    }

                    // The joins keep only layers that have raster content, and ORDER BY
                    // order_index fixes the order in which children are appended to the root
                    // group.
                    var betaRasterLayers = conn.Query<BetaRasterLayer>(
@"
                  SELECT 
                    layer_info.name,
                    layer_info.composition_mode,
                    layer_info.is_reference,
                    layer_info.opacity,
                    layer_info.is_visible,
                    raster_layer_content.data
                  FROM canvas_info
                  INNER JOIN layer_order ON layer_order.canvas_id = canvas_info.id
                  INNER JOIN layer_info ON layer_info.id = layer_order.layer_id
                  INNER JOIN raster_layer_content ON raster_layer_content.id = layer_info.id
                  WHERE canvas_info.id = ?
                  ORDER BY layer_order.order_index
                ", canvasInfoId);

                    if (betaRasterLayers == null)
                    {
                        return GetPlainSourceImage(bundleContext, betaVRoidFile, false, instanceId, presetMaterialId);
                    }

                    // Layers are added flat under one root group; no nested groups are built from
                    // the database.
                    var rootLayerGroup = new InactiveLayerGroup();
                    foreach (var betaRasterLayer in betaRasterLayers)
                    {
                        // Reference layers, unnamed layers and layers without pixel data are
                        // dropped, so the editable image can end up with fewer layers than the
                        // query returned, or none.
                        if (betaRasterLayer.Data != null && betaRasterLayer.Name != null && betaRasterLayer.IsReference == 0)
                        {
                            var rgbaBytes = PNGUtil.LoadPNGToRGBABytes(betaRasterLayer.Data, false, out int width, out int height);
                            // Each layer is remapped separately with its own decoded width and
                            // height, using the same material rules as the flat path.
                            rgbaBytes = UpdateRgbaUV(bundleContext, rgbaBytes, width, height, presetMaterialId);
                            var inactiveRasterLayer = new InactiveRasterLayer(new BitmapSize(width, height), rgbaBytes, Revision.Initial);
                            // Stored composition modes that CompositionMode does not define fall
                            // back to normal blending instead of being cast to an undefined enum
                            // value.
                            var compositionMode = Enum.IsDefined(typeof(CompositionMode), betaRasterLayer.CompositionMode)
                                ? (CompositionMode)betaRasterLayer.CompositionMode
                                : CompositionMode.CompositionNormal;
                            var layerTreeParameterSet = new LayerTreeParameterSet
                            {
                                Name = betaRasterLayer.Name,
                                CompositionMode = compositionMode,
                                Opacity = betaRasterLayer.Opacity,
                                Visibility = betaRasterLayer.IsVisible != 0
                            };
                            // A fresh 32-hex-digit GUID (format "N") names each layer, so layer
                            // ids differ on every load of the same file.
                            var inactiveLayerTree = InactiveLayerTree.CreateRasterLayer(Guid.NewGuid().ToString("N"), layerTreeParameterSet, inactiveRasterLayer);

                            rootLayerGroup.Children.Add(inactiveLayerTree);
                        }
                    }

                    // The canvas size comes from canvas_info, not from the layer bitmaps, so
                    // layers are placed on the stored canvas dimensions.
                    return SourceImage.CreateEditableImage(new EditableImage(new BitmapSize(betaCanvasSize.SizeWidth, betaCanvasSize.SizeHeight), rootLayerGroup, true));
                }
            }
            finally
            {
                // Failures to delete the temp file are only logged, so cleanup cannot replace the
                // returned image or an exception already propagating.
                try
                {
                    File.Delete(tempDbPath);
                }
                catch (IOException ex)
                {
                    Debug.LogWarningFormat("File.Delete({0}) threw {1}", tempDbPath, ex);
                }
                catch (UnauthorizedAccessException ex)
                {
                    Debug.LogWarningFormat("File.Delete({0}) threw {1}", tempDbPath, ex);
                }
            }
        }

        private static byte[] UpdateRgbaUV(BundleContext bundleContext, byte[] rgbaBytes, int width, int height, string presetMaterialId)
        {
            // Pixels are converted only while upgrading a beta file and only when a material id is
            // known; otherwise the input array is returned unchanged.
            if (!bundleContext.BetaVRoidFileUpgrading || presetMaterialId == null)
            {
                return rgbaBytes;
            }

            var mappingTexturePath = MaterialIdToUVConversionMapPaths
                .Where(kv => kv.Key.IsMatch(presetMaterialId))
                .Select(kv => kv.Value)
                .FirstOrDefault();

            if (mappingTexturePath == null)
            {
                return rgbaBytes;
            }

            // The conversion callback may wait up to 60 minutes. It receives the loaded map
            // texture, wraps the RGBA bytes in a temporary texture, converts it, and frees every
            // texture it touched before returning only the pixel array.
            var uvConversionResult = ResourcesUtil.LoadAndConvertInAnyThread<Texture2D, Color32[]>(mappingTexturePath, TimeSpan.FromMinutes(60), mappingTexture =>
            {
                var originalTexture = new Texture2D(width, height, TextureFormat.RGBA32, false);
                // The bytes are read as 4-byte RGBA groups, one per pixel; a 1024x1024 layer gives
                // 4,194,304 bytes and 1,048,576 Color32 values.
                originalTexture.SetPixels32(Enumerable.Range(0, rgbaBytes.Length / 4).Select(i => new Color32(rgbaBytes[i * 4], rgbaBytes[i * 4 + 1], rgbaBytes[i * 4 + 2], rgbaBytes[i * 4 + 3])).ToArray());
                originalTexture.Apply();

                var uvConversionTexture = UVConversionUtil.Convert(UVConversionUtil.Settings.Default, originalTexture, mappingTexture);
                Resources.UnloadAsset(mappingTexture);
                UnityEngine.Object.DestroyImmediate(originalTexture);

                var color32s = uvConversionTexture.GetPixels32();
                UnityEngine.Object.DestroyImmediate(uvConversionTexture);

                return color32s;
            });

            // The converted pixels are flattened back into r, g, b, a order so callers get the
            // same byte layout they passed in.
            return uvConversionResult.SelectMany(color32 => new[] { color32.r, color32.g, color32.b, color32.a }).ToArray();
        }

        private static byte[] UpdatePngUV(BundleContext bundleContext, byte[] pngBytes, string presetMaterialId)
        {
            // The pattern is checked before decoding, so PNGs with no matching map skip the decode
            // and re-encode round trip entirely.
            if (!bundleContext.BetaVRoidFileUpgrading || presetMaterialId == null || !MaterialIdToUVConversionMapPaths.Keys.Any(pattern => pattern.IsMatch(presetMaterialId)))
            {
                return pngBytes;
            }
            var rgbaBytes = PNGUtil.LoadPNGToRGBABytes(pngBytes, true, out int width, out int height);
            // Width and height from the decode are reused to re-encode, and the same flag is
            // passed to both the load and the save.
            return PNGUtil.SavePNGFromRGBABytes(UpdateRgbaUV(bundleContext, rgbaBytes, width, height, presetMaterialId), true, width, height);
        }

        /// <summary>
        /// Row shape for the canvas size query; the Column names must match the SELECT aliases for
        /// sqlite-net to fill the properties.
        /// </summary>
        private class BetaCanvasSize
        {
            [Column("size_width")]
            public int SizeWidth { get; set; }
            [Column("size_height")]
            public int SizeHeight { get; set; }
        }

        /// <summary>
        /// Row shape for the layer query; IsReference and IsVisible hold integer flags tested
        /// against zero, and Data holds PNG bytes decoded per layer.
        /// </summary>
        private class BetaRasterLayer
        {
            [Column("name")]
            public string Name { get; set; }
            [Column("composition_mode")]
            public int CompositionMode { get; set; }
            [Column("is_reference")]
            public int IsReference { get; set; }
            [Column("is_visible")]
            public int IsVisible { get; set; }
            [Column("opacity")]
            public float Opacity { get; set; }
            [Column("data")]
            public byte[] Data { get; set; }
        }
    }
}
