/*
 * Copies a VRoidMaterial's four colors and sphere-add texture onto another material, using the
 * same property names as VRoidMaterial.Apply; the main and shade textures and the render queue are
 * left unchanged.
 */
using UnityEngine;

namespace VRoidStudio.Application
{
    static class VRoidMaterialMToonExtensions
    {
        // ReSharper disable once InconsistentNaming
        public static void ApplyColorToMToonMaterial(this VRoidMaterial source, Material material)
        {
            material.SetColor("_Color", source.Color.Color);
            material.SetColor("_ShadeColor", source.ShadeColor.Color);
            material.SetColor("_EmissionColor", source.HighlightColor.Color);
            material.SetColor("_OutlineColor", source.OutlineColor.Color);
            material.SetTexture("_SphereAdd", source.SphereAddTexture);
        }

    }
}
