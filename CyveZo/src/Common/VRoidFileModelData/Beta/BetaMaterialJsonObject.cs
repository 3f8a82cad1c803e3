/*
 * Reads the material set JSON from the archive and upgrades it in place, or builds an empty
 * version-1 set when the entry is absent. MigrateMaterialSet first brings the set itself to
 * version 1. It then hands each material to MigrateMaterial together with the whole set, so a
 * material can read values from a sibling. Each material climbs a chain of version steps from 0 to
 * 4. Each step checks the version the previous step just wrote, so one call carries an old
 * material all the way up.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta {
    internal static class BetaMaterialJsonObject {
        internal const string JsonFullName = "materials/material_defs.json";

        internal static JsonObject Load(ZipArchive zipArchive) {
            if (BetaVRoidFile.TryGetJson(zipArchive, JsonFullName, out var json)) {
                var jsonObject = new JsonObject(json);
                // Only loaded data is migrated; the fallback below already has set version 1 and
                // no materials, so it would pass through unchanged.
                MigrateMaterialSet(jsonObject);
                return jsonObject;
            }
            // The fallback is a version-1 set with a fresh random id, an empty material list and
            // the prefix "Giselle".
            return new JsonObject(new Dictionary<string, object> {
                ["_MaterialSetVersion"] = 1,
                ["_Id"] = Guid.NewGuid().ToString(),
                ["_Materials"] = Array.Empty<object>(),
                ["_SphereAddTextureIdPrefix"] = "Giselle"
            });
        }

        private static void MigrateMaterialSet(JsonObject materialJsonObject) {

            // _SphereAddTextureIdPrefix

            if (!materialJsonObject.DictionaryTryGetValue("_MaterialSetVersion", out var materialSetVersionElement) ||
                (materialSetVersionElement.IntValue == 0)) {

                // A missing or zero set version counts as the oldest format, and its prefix is
                // forced to "Flora" before any material is touched.
                materialJsonObject["_SphereAddTextureIdPrefix"] = new JsonObject("Flora");
                materialJsonObject["_MaterialSetVersion"] = new JsonObject(1);
            }

            // Materials

            foreach (var material in materialJsonObject["_Materials"].ListEnumerable) {
                // The whole set is passed so that a Face_Skin material can find Body_Naked_Skin
                // among its siblings.
                MigrateMaterial(material, materialJsonObject);
            }
        }

        private static void MigrateMaterial(JsonObject m, JsonObject provisionalMaterialSet) {
            // A missing _VroidMaterialVersion counts as version 0. Materials at version 4 or
            // higher match no step and are left unchanged.
            if (!m.DictionaryTryGetValue("_VroidMaterialVersion", out var materialVersionElement) ||
                (materialVersionElement.IntValue == 0)) {

                var prototypeIdElement = m["_PrototypeId"];
                // The prototype id's suffix picks the matcap; an id ending in none of the three
                // suffixes gets no _SphereAddTextureId, but is still stamped version 1.
                var prototypeId = prototypeIdElement.StringValue;

                // 旧形式の場合、_Materials に _SphereAddTextureId キーは無いので、補完する

                if (prototypeId.EndsWith("_CLOTH") || prototypeId.EndsWith("_SKIN")) {
                    m["_SphereAddTextureId"] = new JsonObject("Flora/Matcaps/Matcap_Rim");

                } else if (prototypeId.EndsWith("_HAIR")) {
                    m["_SphereAddTextureId"] = new JsonObject("Flora/Matcaps/Matcap_RimHair");
                }

                m["_VroidMaterialVersion"] = new JsonObject(1);
            }

            // _SphereAddTextureId
            // "Flora/Matcaps/Matcap_Rim" や "Flora/Matcaps/Matcap_RimHair" となっていたら "/Matcaps/XXX" に書き換える

            materialVersionElement = m["_VroidMaterialVersion"];

            // The version is re-read before each step, so the value written by the previous step
            // decides whether this one runs. For example, a version-0 material whose prototype
            // ends in "_HAIR" gets "Flora/Matcaps/Matcap_RimHair". Here that becomes
            // "/Matcaps/Matcap_RimHair", and the material is then stamped 2, 3 and 4.
            if (materialVersionElement.IntValue == 1) {
                var id = m["_Id"];
                if (id.StringValue == "Face_Skin") {

                    // 旧データでは全身の肌色を Body_Naked_Skin から取ってくる
                    var materials = provisionalMaterialSet["_Materials"];
                    var bodyNakedSkinMaterial = materials.ListEnumerable.FirstOrDefault(mat => mat["_Id"].StringValue == "Body_Naked_Skin");
                    // When no Body_Naked_Skin material exists, Face_Skin keeps its own _Color and
                    // _ShadeColor.
                    if (!bodyNakedSkinMaterial.IsNull) {
                        m["_Color"] = bodyNakedSkinMaterial["_Color"];
                        m["_ShadeColor"] = bodyNakedSkinMaterial["_ShadeColor"];
                    }
                }

                if (m.DictionaryTryGetValue("_SphereAddTextureId", out var sphereAddTextureIdElement)) {
                    var sphereAddTextureId = sphereAddTextureIdElement.StringValue;
                    // Any id other than the two "Flora" values is left as it is.
                    switch (sphereAddTextureId) {
                        case "Flora/Matcaps/Matcap_Rim":
                            m["_SphereAddTextureId"] = new JsonObject("/Matcaps/Matcap_Rim");
                            break;

                        case "Flora/Matcaps/Matcap_RimHair":
                            m["_SphereAddTextureId"] = new JsonObject("/Matcaps/Matcap_RimHair");
                            break;
                    }
                }
                m["_VroidMaterialVersion"] = new JsonObject(2);
            }

            materialVersionElement = m["_VroidMaterialVersion"];
            // This repeats the previous step's rewrite, so a material that enters at version 2
            // still has its "Flora/..." ids rewritten before it moves to 3.
            if (materialVersionElement.IntValue == 2) {
                if (m.DictionaryTryGetValue("_SphereAddTextureId", out var sphereAddTextureIdElement)) {
                    var id = sphereAddTextureIdElement.StringValue;
                    switch (id) {
                        case "Flora/Matcaps/Matcap_Rim":
                            m["_SphereAddTextureId"] = new JsonObject("/Matcaps/Matcap_Rim");
                            break;

                        case "Flora/Matcaps/Matcap_RimHair":
                            m["_SphereAddTextureId"] = new JsonObject("/Matcaps/Matcap_RimHair");
                            break;
                    }
                }
                m["_VroidMaterialVersion"] = new JsonObject(3);
            }

            materialVersionElement = m["_VroidMaterialVersion"];
            if (materialVersionElement.IntValue == 3) {
                var id = m["_PrototypeId"];

                // Only this one prototype id is forced to the rim matcap, but every version-3
                // material is bumped to 4.
                if (id.StringValue == "Adam/M00_000_Body_00_SKIN") {
                    m["_SphereAddTextureId"] = new JsonObject("/Matcaps/Matcap_Rim");
                }
                m["_VroidMaterialVersion"] = new JsonObject(4);
            }
        }
    }
}
