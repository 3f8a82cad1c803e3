/*
 * Reads colors from JSON objects and builds material override values from them.
 * GetMaterialOverrideValue calls GetMaterialOverrideColors. That method takes the base color and
 * shade color from the material's colorArrayParameters, then applies any per-instance edits found
 * in colors, reading channels through GetColorFromJson1.
 */
#nullable enable

using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.Json;
using static CyveZo.Common.SpecificTypes.Material;

namespace CyveZo.TransferableGenerator
{
    internal static class JsonObjectUtil
    {
        /// <summary>
        /// Expects channels on a 0–255 scale and divides each by 255, so r=255, g=128, b=0 gives
        /// about (1, 0.502, 0). Alpha is not read; Unity's three-argument Color sets it to 1.
        /// </summary>
        public static Color GetColorFromJson255(JsonObject c)
        {
            var r = c["r"].FloatValue;
            var g = c["g"].FloatValue;
            var b = c["b"].FloatValue;
            return new Color(r/255, g/255, b/255);
        }
        
        /// <summary>
        /// Channels are already on a 0–1 scale. Each missing channel comes from fallback, or throws
        /// KeyNotFoundException naming the key when no fallback is given. For example, {"r":0.5}
        /// with fallback black yields (0.5, 0, 0).
        /// </summary>
        public static Color GetColorFromJson1(JsonObject c, Color? fallback = null)
        {
            float r,g,b;
            if (!c.DictionaryTryGetValue("r", out var r1))
            {
                if (!fallback.HasValue)
                    throw new KeyNotFoundException("r");
                r = fallback.Value.r;
            }
            else r = r1.FloatValue;
            if (!c.DictionaryTryGetValue("g", out var g1))
            {
                if (!fallback.HasValue)
                    throw new KeyNotFoundException("g");
                g = fallback.Value.g;
            }
            else g = g1.FloatValue;
            if (!c.DictionaryTryGetValue("b", out var b1))
            {
                if (!fallback.HasValue)
                    throw new KeyNotFoundException("b");
                b = fallback.Value.b;
            }
            else b = b1.FloatValue;
            return new Color(r, g, b);
        }

        public static (Color colorA, Color colorB) GetMaterialOverrideColors(JsonObject material, JsonObject colors)
        {
            // colorArrayParameters means init
            var colorParameters = material["colorArrayParameters"];

            // Base values come from the first entry of each parameter's values list.
            var color = colorParameters["_Color"];
            color = color["values"];
            var colorA = GetColorFromJson1(color[0]);
            color = colorParameters["_ShadeColor"];
            color = color["values"];
            var colorB = GetColorFromJson1(color[0]);

            // override if edited
            if (!colors.IsNull && material.DictionaryTryGetValue("colorParameterEditInfos", out var editInfo)) // if there are any edits
            {
                // Edits apply in list order, so a later edit to the same parameter replaces an
                // earlier one. Edits without instanceId and parameter names other than these two
                // are skipped.
                foreach (var edit in editInfo.ListEnumerable)
                {
                    color = edit["parameterNames"];
                    foreach (var parameter in color.ListEnumerable)
                    {
                        if (parameter.StringValue is "_Color")
                        {
                            if (edit.DictionaryTryGetValue("instanceId", out var id))
                            {
                                color = colors[id.StringValue];
                                // Edited colors fall back to black for each missing channel
                                // instead of throwing.
                                colorA = GetColorFromJson1(color["value"], Color.black);
                            }
                        }
                        else if (parameter.StringValue is "_ShadeColor")
                        {
                            if (edit.DictionaryTryGetValue("instanceId", out var id))
                            {
                                color = colors[id.StringValue];
                                colorB = GetColorFromJson1(color["value"], Color.black);
                            }
                        }
                    }
                }
            }

            return (colorA, colorB);
        }
        
        public static MaterialOverrideInitialValue GetMaterialOverrideValue(
            JsonObject material,
            MaterialOverrideInitialValue initialValue,
            JsonObject colors)
        {
            var (colorA, colorB) = GetMaterialOverrideColors(material, colors);
            // Only color and shade color are replaced; every other field is copied from
            // initialValue.
            return new MaterialOverrideInitialValue(
                color: colorA,
                shadeColor: colorB,
                initialValue.emissionColor,
                initialValue.outlineColor,
                initialValue.normalMapWeight,
                initialValue.colorDisabled,
                initialValue.shadeColorDisabled,
                initialValue.emissionColorDisabled,
                initialValue.normalMapWeightDisabled);
        }
    }
}
