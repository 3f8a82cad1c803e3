/*
 * Ties plugin setup and teardown to the component being enabled, and refreshes CurrentPressure
 * from the plugin once per frame.
 */
using UnityEngine;

namespace UnityTablet {
    public sealed partial class UnityTabletPlugin : MonoBehaviour {
        void OnEnable() {
            UnityTabletPlugin_InitPlugin();
        }

        void OnDisable() {
            UnityTabletPlugin_DestroyPlugin();
        }

        void Update() {
            CurrentPressure = UnityTabletPlugin_GetCurrentPressure();
        }
    }
}
