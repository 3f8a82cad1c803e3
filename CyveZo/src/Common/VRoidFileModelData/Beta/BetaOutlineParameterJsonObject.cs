/*
 * Loads outline parameters from the archive with no migration or version check. When the entry is
 * absent, it returns defaults with hair outlineWidth 0 and face and body outlineWidth 0.075.
 */
using System.Collections.Generic;
using System.IO.Compression;
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta {
    internal static class BetaOutlineParameterJsonObject {
        internal const string JsonFullName = "general_editor/outline_parameter_defs.json";

        internal static JsonObject Load(ZipArchive zipArchive) {
            if (BetaVRoidFile.TryGetJson(zipArchive, JsonFullName, out var json)) {
                return new JsonObject(json);
            }

            // A new dictionary is built on each call, so editing one result never changes a later
            // default.
            return new JsonObject(new Dictionary<string, object> {
                ["hairParameterSet"] = new Dictionary<string, object> {
                    ["outlineWidth"] = 0.0f
                },
                ["faceParameterSet"] = new Dictionary<string, object> {
                    ["outlineWidth"] = 0.075f
                },
                ["bodyParameterSet"] = new Dictionary<string, object> {
                    ["outlineWidth"] = 0.075f
                }
            });

        }
    }
}
