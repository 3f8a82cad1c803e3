/*
 * Looks up project layers and masks by name on each access, and assigns one layer to a whole
 * object hierarchy through Transform or GameObject extension methods.
 */
using UnityEngine;

namespace VRoidStudio.Application
{
    public static class LayerUtil
    {
        public static class Layers
        {
            public static int Default
            {
                get
                {
                    // NameToLayer returns -1 when no layer has that name; the lookup runs again on
                    // every get.
                    return LayerMask.NameToLayer("Default");
                }
            }

            public static int Export
            {
                get
                {
                    return LayerMask.NameToLayer("Export");
                }
            }
        }

        public static class Masks
        {
            public static int BrushPreview
            {
                get
                {
                    // GetMask returns a bit mask (1 << index), not a layer index, so it cannot be
                    // assigned to GameObject.layer.
                    return LayerMask.GetMask("BrushPreview");
                }
            }
        }

        public static void SetLayerRecursive(this Transform rootTransform, int layer)
        {
            // The result includes the root itself, and by default it skips inactive objects, so
            // inactive descendants keep their old layer.
            var childrenTransforms = rootTransform.GetComponentsInChildren<Transform>();
            foreach (var childTransform in childrenTransforms)
            {
                childTransform.gameObject.layer = layer;
            }
        }

        public static void SetLayerRecursive(this GameObject gameObject, int layer)
        {
            SetLayerRecursive(gameObject.transform, layer);
        }
    }
}
