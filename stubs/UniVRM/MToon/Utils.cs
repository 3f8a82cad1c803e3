// Stand-in for the MToon shader's material helper: derives the blend state, keywords and queue from a material's MToon settings.
using UnityEngine;

namespace MToon
{
    public static class Utils
    {
        /// <summary>The float settings of an MToon material, as the exporter writes them.</summary>
        internal static readonly string[] FloatProperties =
        {
            "_Cutoff", "_BumpScale", "_ReceiveShadowRate", "_ShadingGradeRate", "_ShadeShift", "_ShadeToony", "_LightColorAttenuation",
            "_IndirectLightIntensity", "_RimLightingMix", "_RimFresnelPower", "_RimLift", "_OutlineWidth", "_OutlineScaledMaxDistance",
            "_OutlineLightingMix", "_UvAnimScrollX", "_UvAnimScrollY", "_UvAnimRotation", "_MToonVersion", "_DebugMode", "_BlendMode",
            "_OutlineWidthMode", "_OutlineColorMode", "_CullMode", "_OutlineCullMode", "_SrcBlend", "_DstBlend", "_ZWrite",
        };

        /// <summary>The colour settings of an MToon material.</summary>
        internal static readonly string[] ColorProperties = { "_Color", "_ShadeColor", "_EmissionColor", "_RimColor", "_OutlineColor" };

        /// <summary>
        /// _BlendMode 0..3 (opaque, cutout, transparent, transparent with z-write) sets the blend factors,
        /// z-write and keywords; the render queue goes to the mode's default when the user changed the
        /// mode, else is clamped to the mode's range. The outline, normal-map and cull keywords follow.
        /// </summary>
        public static void ValidateProperties(Material material, bool isBlendModeChangedByUser = false)
        {
            var mode = (int)material.GetFloat("_BlendMode");
            var transparent = mode >= 2;
            material.SetInt("_SrcBlend", transparent ? 5 : 1);
            material.SetInt("_DstBlend", transparent ? 10 : 0);
            material.SetInt("_ZWrite", mode == 2 ? 0 : 1);
            material.SetInt("_AlphaToMask", mode == 1 ? 1 : 0);
            material.SetOverrideTag("RenderType", mode == 0 ? "Opaque" : mode == 1 ? "TransparentCutout" : "Transparent");
            Keyword(material, "_ALPHATEST_ON", mode == 1);
            Keyword(material, "_ALPHABLEND_ON", transparent);
            Keyword(material, "_ALPHAPREMULTIPLY_ON", false);
            int def = mode == 0 ? 2000 : mode == 1 ? 2450 : mode == 2 ? 3000 : 2501;
            int min = mode == 2 ? def - 9 : def, max = mode == 3 ? def + 9 : def;
            material.renderQueue = isBlendModeChangedByUser ? def : Mathf.Clamp(material.renderQueue, min, max);

            Keyword(material, "_NORMALMAP", material.GetTexture("_BumpMap") != null);
            var width = (int)material.GetFloat("_OutlineWidthMode");
            var color = (int)material.GetFloat("_OutlineColorMode");
            Keyword(material, "MTOON_OUTLINE_WIDTH_WORLD", width == 1);
            Keyword(material, "MTOON_OUTLINE_WIDTH_SCREEN", width == 2);
            Keyword(material, "MTOON_OUTLINE_COLOR_FIXED", width != 0 && color == 0);
            Keyword(material, "MTOON_OUTLINE_COLOR_MIXED", width != 0 && color == 1);
            var debug = (int)material.GetFloat("_DebugMode");
            Keyword(material, "MTOON_DEBUG_NORMAL", debug == 1);
            Keyword(material, "MTOON_DEBUG_LITSHADERATE", debug == 2);
            // Cull off, front, back; the outline is drawn with the opposite faces.
            material.SetInt("_OutlineCullMode", (int)material.GetFloat("_CullMode") == 1 ? 2 : 1);
            if (material.GetTexture("_MainTex") != null && material.GetTexture("_ShadeTexture") == null)
                material.SetTexture("_ShadeTexture", material.GetTexture("_MainTex"));
        }

        static void Keyword(Material m, string keyword, bool on)
        {
            if (on) m.EnableKeyword(keyword); else m.DisableKeyword(keyword);
        }
    }
}
