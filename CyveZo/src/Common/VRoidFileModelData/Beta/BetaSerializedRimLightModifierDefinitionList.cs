/*
 * Builds default rim light settings for body and hair from a material set, without reading any
 * archive. Both share a zero base color, zero rotation and no flip. The body uses strength 50 and
 * compression 0, while the hair uses strength 25 and compression 50.
 */
using System.Collections.Generic;
using CyveZo.Common.Json;

namespace CyveZo.Common.VRoidFileModelData.Beta {
    internal static class BetaSerializedRimLightModifierDefinitionList {
        
        internal static JsonObject GetDefault(JsonObject materialSet) {
            // The text form of the set's _SphereAddTextureIdPrefix element goes before
            // "/Matcaps/Matcap_Rim". Load supplies that key for its fallback set and for sets
            // migrated from version 0.
            Dictionary<string, object> rimLightModifierDefinitionBodyDictionary = new Dictionary<string, object> { 
                ["sourceTexture"] = $"{materialSet["_SphereAddTextureIdPrefix"]}/Matcaps/Matcap_Rim",
                ["baseColor"] = new Dictionary<string, object> {
                    ["r"] = 0.0f,
                    ["g"] = 0.0f,
                    ["b"] = 0.0f
                },
                ["strength"] = 50.0f,
                ["compression"] = 0.0f,
                ["rotation"] = 0.0f,
                ["flip"] = false
            };
            
            Dictionary<string, object> rimLightModifierDefinitionHairDictionary = new Dictionary<string, object> {
                ["sourceTexture"] = $"{materialSet["_SphereAddTextureIdPrefix"]}/Matcaps/Matcap_RimHair",
                ["baseColor"] = new Dictionary<string, object> {
                    ["r"] = 0.0f,
                    ["g"] = 0.0f,
                    ["b"] = 0.0f
                },
                ["strength"] = 25.0f,
                ["compression"] = 50.0f,
                ["rotation"] = 0.0f,
                ["flip"] = false
            };

            var dictionary = new Dictionary<string, object> {
                ["bodyModifier"] = rimLightModifierDefinitionBodyDictionary,
                ["hairModifier"] = rimLightModifierDefinitionHairDictionary
            };
            // The result holds the two definitions under bodyModifier and hairModifier.
            return new JsonObject(dictionary);
        }
    }
}
