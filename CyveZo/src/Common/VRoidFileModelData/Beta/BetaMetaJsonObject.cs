/*
 * Loads meta.json, or builds a fallback meta for version 0.1.1 with metaDataVersion 0, and always
 * runs Migrate on the result. Migrate raises metaDataVersion step by step up to 2. The version
 * helpers read the vroidVersion* or updateVroidVersion* triple, treating any missing key as 0.
 * They then compare that triple with a given major.minor.patch.
 */
using System.Collections.Generic;
using System.IO.Compression;
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta {
    internal static class BetaMetaJsonObject {
        internal const string JsonFullName = "meta.json";

        internal static JsonObject Load(ZipArchive zipArchive) {
            JsonObject jsonObject;
            if (BetaVRoidFile.TryGetJson(zipArchive, JsonFullName, out var json)) {
                jsonObject = new JsonObject(json);
            
            } else {
                // Because this fallback has metaDataVersion 0, Migrate below replaces its vroidHub
                // with a second fresh id and then adds avatarCategory, ending at version 2.
                jsonObject = new JsonObject(new Dictionary<string, object> {
                    ["metaDataVersion"] = 0,
                    ["vroidVersionMajor"] = 0,
                    ["vroidVersionMinor"] = 1,
                    ["vroidVersionPatch"] = 1,
                    ["vroidVersionExtra"] = "",
                    ["baseModelId"] = "Eve",
                    ["vroidHub"] = new Dictionary<string, object> {
                        ["characterModelRelationId"] = System.Guid.NewGuid().ToString("N")
                    }
                });
            }

            // Runs for both loaded and fallback data, unlike the material and parameter loaders
            // that skip migration for defaults.
            Migrate(jsonObject);

            return jsonObject;
        }

        /// <summary>
        /// A file without update keys yields (0, 0, 0).
        /// </summary>
        private static (int major, int minor, int patch) GetUpdateVersion(JsonObject metaJsonObject) {
            var updateMajor = metaJsonObject.DictionaryTryGetValue("updateVroidVersionMajor", out var metaMajorElement) ? metaMajorElement.IntValue : 0;
            var updateMinor = metaJsonObject.DictionaryTryGetValue("updateVroidVersionMinor", out var metaMinorElement) ? metaMinorElement.IntValue : 0;
            var updatePatch = metaJsonObject.DictionaryTryGetValue("updateVroidVersionPatch", out var metaPatchElement) ? metaPatchElement.IntValue : 0;

            return (updateMajor, updateMinor, updatePatch);
        }

        private static (int major, int minor, int patch) GetVersion(JsonObject metaJsonObject) {
            var versionMajor = metaJsonObject.DictionaryTryGetValue("vroidVersionMajor", out var metaMajorElement) ? metaMajorElement.IntValue : 0;
            var versionMinor = metaJsonObject.DictionaryTryGetValue("vroidVersionMinor", out var metaMinorElement) ? metaMinorElement.IntValue : 0;
            var versionPatch = metaJsonObject.DictionaryTryGetValue("vroidVersionPatch", out var metaPatchElement) ? metaPatchElement.IntValue : 0;

            return (versionMajor, versionMinor, versionPatch);
        }

        /// <summary>
        /// Compares major first, then minor, then patch, so a smaller major wins whatever the rest.
        /// For example, the fallback 0.1.1 checked against 0.2.0 is true because the majors match
        /// and 1 &lt; 2.
        /// </summary>
        internal static bool VroidVersionIsLessThanOrEqualTo(JsonObject metaJsonObject, int major, int minor, int patch) {
            var (versionMajor, versionMinor, versionPatch) = GetVersion(metaJsonObject);
            return versionMajor < major ||
                (versionMajor == major && (versionMinor < minor ||
                (versionMinor == minor && versionPatch <= patch)));
        }

        /// <summary>
        /// Uses the same ordering reversed. A file without update keys reads as 0.0.0, so it passes
        /// for 0.0.0 but fails for 1.0.0.
        /// </summary>
        internal static bool UpdateVroidVersionIsGreaterThanOrEqualTo(JsonObject metaJsonObject, int major, int minor, int patch) {
            var (versionMajor, versionMinor, versionPatch) = GetUpdateVersion(metaJsonObject);
            return versionMajor > major ||
                (versionMajor == major && (versionMinor > minor ||
                (versionMinor == minor && versionPatch >= patch)));
        }

        /// <summary>
        /// Missing update keys read as 0.0.0, which makes this true for any version whose parts are
        /// not negative.
        /// </summary>
        internal static bool UpdateVroidVersionIsLessThanOrEqualTo(JsonObject metaJsonObject, int major, int minor, int patch) {
            var (versionMajor, versionMinor, versionPatch) = GetUpdateVersion(metaJsonObject);
            return versionMajor < major ||
                (versionMajor == major && (versionMinor < minor ||
                (versionMinor == minor && versionPatch <= patch)));
        }

        private static void Migrate(JsonObject metaJsonObject) {
            // A missing or zero version overwrites any existing vroidHub with a new relation id of
            // 32 hex digits without dashes.
            if (!metaJsonObject.DictionaryTryGetValue("metaDataVersion", out var metaVersionElement) || (metaVersionElement.IntValue == 0)) {
                metaJsonObject["vroidHub"] =
                    new JsonObject(new Dictionary<string, object> {
                        ["characterModelRelationId"] = System.Guid.NewGuid().ToString("N")
                });
                metaJsonObject["metaDataVersion"] = new JsonObject(1);
            }

            // The key exists here, either from the file or from the step above, so a version-0
            // file flows straight into this step. Files at version 2 or higher pass both steps
            // unchanged.
            if (metaJsonObject["metaDataVersion"].IntValue == 1) {
                // Overwrites any avatarCategory already present in version-1 data.
                metaJsonObject["avatarCategory"] = new JsonObject("Female");
                metaJsonObject["metaDataVersion"] = new JsonObject(2);
            }
        }
    }
}
