/*
 * Loads the eye excursion definitions from the zipped VRoid file as a JSON object. When that entry
 * is absent, it falls back to fixed default ranges.
 */
using System.Collections.Generic;
using System.IO.Compression;
using Json = CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta
{
    internal static class BetaEyeExcursionJsonObject
    {
        internal const string JsonFullName = "general_editor/eye_excursion_defs.json";

        internal static Json.JsonObject Load(ZipArchive zipArchive)
        {
            // The entry path is fixed by JsonFullName, and when the entry is found its text is
            // wrapped as is.
            if (BetaVRoidFile.TryGetJson(zipArchive, JsonFullName, out var excursionDefsJson))
            {
                return new Json.JsonObject(excursionDefsJson);
            }
            // The defaults are boxed floats keyed by direction: 8 inner, 12 outer, 10 upper and 10
            // lower.
            return new Json.JsonObject(new Dictionary<string, object>
            {
                // 目線の移動可能範囲
                // json が存在していない場合は移動可能範囲をデフォルト値に固定してロードする
                { "horizontalInner", 8f },
                { "horizontalOuter", 12f },
                { "verticalUpper", 10f },
                { "verticalLower", 10f },
            });
        }
    }
}
