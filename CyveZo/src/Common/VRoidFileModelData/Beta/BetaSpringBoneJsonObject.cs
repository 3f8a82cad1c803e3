/*
 * Loads spring bone settings from the archive as they are, with no migration. When the entry is
 * absent, it returns defaults with errorReduction true and amplitude 100 for both body and
 * clothing.
 */
using System.Collections.Generic;
using System.IO.Compression;
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta {
    internal static class BetaSpringBoneJsonObject {
        internal const string JsonFullName = "general_editor/spring_bone_defs.json";

        internal static JsonObject Load(ZipArchive zipArchive) {
            if (BetaVRoidFile.TryGetJson(zipArchive, JsonFullName, out var json)) {
                return new JsonObject(json);
            }

            return new JsonObject(new Dictionary<string, object> {
                ["errorReduction"] = true,
                ["body"] = new Dictionary<string, object> {
                    ["amplitude"] = 100.0f
                },
                ["clothing"] = new Dictionary<string, object> {
                    ["amplitude"] = 100.0f
                }
            });
        }
    }
}
