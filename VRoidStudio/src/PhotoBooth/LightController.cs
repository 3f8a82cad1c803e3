/*
 * Reads and changes the light on the scene object named "Directional light". Intensity and colour
 * go straight to the Light. Altitude and azimuth, in degrees, live in a LightSettings copy and are
 * turned into a rotation whenever either one changes. The first controller built records the
 * light's state in static fields, and Reset on any later instance restores that state.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    class LightController
    {
        /// <summary>
        /// These are static, so only the first controller in the process captures the defaults;
        /// later ones keep them even if the light has changed in the meantime.
        /// </summary>
        private static bool defaultSettingsInitialized;
        private static LightSettings defaultSettings;

        private Light light;
        private LightSettings currentSettings;

        public LightController()
        {
            // GameObject.Find returns null when no active object has this name, and the
            // GetComponent call then throws.
            light = GameObject.Find("Directional light").GetComponent<Light>();
            if (!defaultSettingsInitialized)
            {
                defaultSettings = new LightSettings(light);
                defaultSettingsInitialized = true;
            }
            currentSettings = new LightSettings(light);
        }

        public float GetLightIntensity()
        {
            return light.intensity;
        }

        public void SetLightIntensity(float value)
        {
            light.intensity = value;
        }

        public float GetLightAngleDegreeAltitude()
        {
            return currentSettings.degAltitude;
        }

        /// <summary>
        /// Only the altitude changes here. The stored azimuth is reused, so the light keeps its
        /// direction around the vertical axis.
        /// </summary>
        public void SetLightAngleDegreeAltitude(float altitude)
        {
            currentSettings.degAltitude = altitude;
            light.transform.rotation = currentSettings.GetRotation();
        }

        public float GetLightAngleDegreeAzimuth()
        {
            return currentSettings.degAzimuth;
        }

        public void SetLightAngleDegreeAzimuth(float azimuth)
        {
            currentSettings.degAzimuth = azimuth;
            light.transform.rotation = currentSettings.GetRotation();
        }

        public Color GetLightColor()
        {
            return light.color;
        }

        public void SetLightColor(Color color)
        {
            light.color = color;
        }

        public void Reset()
        {
            Debug.Log("Reset Light Settings");
            light.intensity = defaultSettings.intensity;
            light.transform.rotation = defaultSettings.GetRotation();
            light.color = defaultSettings.color;
            // LightSettings is a struct, so this copies the defaults; later angle edits change
            // currentSettings only.
            currentSettings = defaultSettings;
        }

        public struct LightSettings
        {
            public float intensity;
            public float degAltitude;
            public float degAzimuth;
            public Color color;

            public LightSettings(Light light)
            {
                intensity = light.intensity;

                //光源位置ベクトル
                var forward = -(light.transform.rotation * Vector3.forward);
                //x,zがともに0のときは方位角を0とする
                if (!(Mathf.Abs(forward.x) < Mathf.Epsilon && Mathf.Abs(forward.z) < Mathf.Epsilon))
                {
                    // Example: an unrotated light faces +z, so forward is (0,0,-1). Atan2(0,-1) is
                    // 180 degrees, so azimuth becomes -180, and altitude is Asin(0) = 0.
                    degAzimuth = -(Mathf.Atan2(forward.x, forward.z) * Mathf.Rad2Deg);
                }
                else
                {
                    degAzimuth = 0.0f;
                }
                degAltitude = Mathf.Asin(forward.y) * Mathf.Rad2Deg;
                color = light.color;
            }

            /// <summary>
            /// This inverts the constructor: it rebuilds the vector toward the light from the two
            /// angles and looks along its negation. For azimuth -180 and altitude 0 the vector is
            /// (0,0,-1), so the light looks along +z and the identity rotation comes back.
            /// </summary>
            public Quaternion GetRotation()
            {
                var azimuth = -(degAzimuth * Mathf.Deg2Rad);
                var altitude = degAltitude * Mathf.Deg2Rad;
                var sy = Mathf.Sin(altitude);
                var cy = Mathf.Cos(altitude);
                return Quaternion.LookRotation(-new Vector3(
                    cy * Mathf.Sin(azimuth),
                    sy,
                    cy * Mathf.Cos(azimuth)));
            }
        }
    }
}
