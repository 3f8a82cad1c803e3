// Stand-in for the Unity engine's LayerMask; the layer table (Unity's built-in layers and the ones the project names) is settable.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        public static readonly string[] layerNames =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Outline", "BrushPreview", "PostProcessing", "VRoidThumbnail", "Export", "UI3D", "UI3DGizmo", "Player",
            "PlayerRaycastTarget", "VrmCreation", "ThumbnailShooting", "PlacedPlayer", "", "", "", "",
            "", "", "", "", "", "", "", "",
        };

        public int value { get; set; }
        public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };

        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(layerNames, layerName);
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
    }
}
