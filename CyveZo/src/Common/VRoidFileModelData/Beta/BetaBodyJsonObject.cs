/*
 * Reads the body editor's JSON from a model zip and migrates its DNA values according to the meta
 * object's version.
 */
using System.Collections.Generic;
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta
{
    internal static class BetaBodyJsonObject
    {
        internal const string JsonFullName = "body_editor/body_defs.json";
        internal static JsonObject Load(System.IO.Compression.ZipArchive zipArchive, JsonObject metaJsonObject)
        {
            if (BetaVRoidFile.TryGetJson(
                zipArchive,
                JsonFullName,
                out var json)) {
                var data = new JsonObject(json);
                // Migrate rewrites data in place and runs once, right after parsing.
                BetaBoneTransformState.Migrate(data, metaJsonObject);
                return data;
            }

            // Without the entry, both keys are still present, each holding an empty array.
            return new JsonObject(new Dictionary<string, object>
            {
                { "DnaNames", new string[]{ } },
                { "DnaValues", new float[]{ } },
            });
        }
    }
}
