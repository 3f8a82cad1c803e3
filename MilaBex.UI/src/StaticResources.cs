/*
 * Loads the default UI material from Resources on first access and caches it in a static field. If
 * the load returns null, the next access tries again.
 */
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.UI
{
    public static class StaticResources
    {
        private static Material s_vroidUiDefaultMaterial;
        public static Material VRoidUIDefaultMaterial
        {
            get {
                if (s_vroidUiDefaultMaterial == null)
                {
                    s_vroidUiDefaultMaterial = Resources.Load<Material>("VRoid/UI/Rendering/VRoid-UI-Default");
                }
                return s_vroidUiDefaultMaterial;
            }
        }
    }
}
