/*
 * Loads shading parameters from the archive unchanged, or returns defaults for each part. The
 * defaults are shadingShift -0.3 for hair, -0.9 for face and -0.6 for body, with shadingToony 0
 * for all three.
 */
using System.Collections.Generic;
using System.IO.Compression;
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta {
    internal static class BetaShadingParameterJsonObject {
        internal const string JsonFullName = "general_editor/shading_parameter_defs.json";

        internal static JsonObject Load(ZipArchive zipArchive) {
            if (BetaVRoidFile.TryGetJson(zipArchive, JsonFullName, out var json)) {
                return new JsonObject(json);
            }

            // Fresh dictionaries are built on each call, so callers can edit the result without
            // affecting later defaults.
            return new JsonObject(new Dictionary<string, object> {
                ["hairParameterSet"] = new Dictionary<string, object> {
                    ["shadingShift"] = -0.3f,
                    ["shadingToony"] = 0.0f
                },
                ["faceParameterSet"] = new Dictionary<string, object> {
                    ["shadingShift"] = -0.9f,
                    ["shadingToony"] = 0.0f
                },
                ["bodyParameterSet"] = new Dictionary<string, object> {
                    ["shadingShift"] = -0.6f,
                    ["shadingToony"] = 0.0f
                }
            });
        }
    }
}
