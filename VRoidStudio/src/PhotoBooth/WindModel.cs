/*
 * Applies a wind direction to the VRM spring bones of an avatar. WindModel creates a WindUpdater
 * on a separate GameObject and hands it the same Parameters instance, so field changes take effect
 * on the next FixedUpdate. The updater collects spring bones in OnEnable, which runs when its
 * GameObject is activated. After SetGO, the updater collects the bones of the new avatar.
 */
using UnityEngine;
using VRM;

namespace VRoidStudio.PhotoBooth
{
    internal sealed class WindParameters
    {
        public float directionX = 0f;
        public float directionY = 0f;
        public float directionZ = 0f;
    }

    internal sealed class WindModel
    {
        public readonly WindParameters Parameters = new WindParameters();
        /// <summary>
        /// This is never modified here, so it stays all zero and serves as the Reset source.
        /// </summary>
        public readonly WindParameters DefaultParameters = new WindParameters();
        private WindUpdater _windUpdater;

        public WindModel(GameObject avatar)
        {
            // Parameters is passed by reference, so later writes to its fields reach the updater.
            _windUpdater = WindUpdater.CreateWindUpdater(Parameters, avatar);
        }

        internal void SetGO(GameObject umaGameObject)
        {
            if (_windUpdater != null)
            {
                // This destroys the component only. The replacement updater gets a new GameObject
                // of its own.
                GameObject.DestroyImmediate(_windUpdater);
                _windUpdater = null;
            }
            _windUpdater = WindUpdater.CreateWindUpdater(Parameters, umaGameObject);
        }

        public void EnableUpdater()
        {
            // Activating the GameObject also triggers Unity's OnEnable message, which collects the
            // spring bones again.
            _windUpdater.gameObject.SetActive(true);
        }

        public void DisableUpdater()
        {
            _windUpdater.gameObject.SetActive(false);
        }

        internal void OnEnable()
        {
            _windUpdater.OnEnable();
        }
    }

    internal sealed class WindUpdater : MonoBehaviour
    {
        private WindParameters _parameters;
        private VRMSpringBone[] _springBones;
        private Transform _avatar;

        public static WindUpdater CreateWindUpdater(WindParameters parameters, GameObject avatar)
        {
            var windUpdater = new GameObject("WindUpdater");
            // The object is made inactive before AddComponent. This keeps Unity from sending
            // OnEnable before _avatar is set, when GetComponentsInChildren would fail.
            windUpdater.SetActive(false);

            var result = windUpdater.AddComponent<WindUpdater>();
            result.Initialize(parameters, avatar.transform);
            return result;
        }

        private void Initialize(WindParameters parameters, Transform avatar)
        {
            _parameters = parameters;
            _avatar = avatar;
            // Activation sends OnEnable, which collects the avatar's spring bones now that _avatar
            // is set.
            gameObject.SetActive(true);
        }

        private void FixedUpdate()
        {
            // Nothing is done until the bones have been collected and the avatar still exists.
            if (_avatar == null || _springBones == null || _springBones.Length == 0)
            {
                return;
            }
            foreach (var springBone in _springBones)
            {
                // Bones whose comment is "Bust" are skipped and keep their current wind.
                if (springBone.m_comment != "Bust")
                {
                    // X is negated, and the vector is scaled by a 0..1 triangle wave divided by
                    // 100. The wave rises over 0.2 s and falls over 0.2 s. For a direction of (1,
                    // 0, 0), the wind swings between (0, 0, 0) and (-0.01, 0, 0).
                    springBone.m_windDir = new Vector3(_parameters.directionX * -1f, _parameters.directionY, _parameters.directionZ) * Mathf.PingPong(Time.time * 5f, 1) / 100;
                }
            }
        }

        internal void OnEnable()
        {
            // This runs on each enable, so bones added under the avatar since the last enable are
            // picked up.
            _springBones = _avatar.GetComponentsInChildren<VRMSpringBone>();
        }
    }
}
