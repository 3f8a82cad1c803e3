/*
 * Clones a disabled template CameraGroup child into active camera groups. Each clone sits under
 * this object at identity local position, rotation and scale, and starts with the current
 * orthographic settings. Each clone's background color follows the color set's Gray20 through its
 * own PropertyChanged handler. That handler is stored in a dictionary keyed by the clone, so
 * DestroyCamera and OnDestroy can remove the exact delegate. Awake checks the template and hides
 * it. It also adds an EyeDropperControl if one is missing, so every clone carries one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;
using MilaBex.UI.View;

namespace MilaBex.UI.Component
{
    public sealed class MultipleRenderTextureCamera : MonoBehaviour
    {
        [SerializeField] private BindableResources _resources;
        [SerializeField] private CameraGroup _templateCamera;

        private readonly Dictionary<CameraGroup, PropertyChangedEventHandler> _instantiatedCameras =
            new Dictionary<CameraGroup, PropertyChangedEventHandler>();

        private void Awake()
        {
            if (_templateCamera == null)
            {
                throw new InvalidOperationException("_templateCamera is null");
            }

            // The template must be a direct child of this object.
            if (_templateCamera.transform.parent != transform)
            {
                throw new InvalidOperationException("_templateCamera must be a child of MultipleRenderTextureCamera");
            }

            if (!_templateCamera.gameObject.GetComponent<EyeDropperControl>())
            {
                _templateCamera.gameObject.AddComponent<EyeDropperControl>();
            }

            Transform templateCameraTransform = _templateCamera.transform;
            // Deactivated so the template itself stays inactive; each clone is activated as it is
            // created.
            templateCameraTransform.gameObject.SetActive(false);
            templateCameraTransform.localPosition = Vector3.zero;
            templateCameraTransform.localRotation = Quaternion.identity;
            templateCameraTransform.localScale = Vector3.one;
        }

        private void OnDestroy()
        {
            // Removes only the color subscriptions; the cloned GameObjects are left as they are.
            foreach (PropertyChangedEventHandler handler in _instantiatedCameras.Values)
            {
                _resources.ColorSet.PropertyChanged -= handler;
            }

            _instantiatedCameras.Clear();
        }

        /// <summary>
        /// Read only when a clone is created. Changing these later does not update existing clones.
        /// </summary>
        internal bool _currentOrthographicStatus;
        internal float _currentOrthographicSize = 5.0f;

        public Dictionary<CameraGroup, PropertyChangedEventHandler> InstantiatedCameras => _instantiatedCameras;

        public CameraGroup InstantiateCamera()
        {
            if (_resources == null)
            {
                throw new InvalidOperationException("_resources is null");
            }

            if (_templateCamera == null)
            {
                throw new InvalidOperationException("_templateCamera is null");
            }

            GameObject instantiatedGameObject = Instantiate(_templateCamera.gameObject, parent: transform);
            instantiatedGameObject.SetActive(true);
            Transform instantiatedTransform = instantiatedGameObject.transform;
            instantiatedTransform.localPosition = Vector3.zero;
            instantiatedTransform.localRotation = Quaternion.identity;
            instantiatedTransform.localScale = Vector3.one;

            CameraGroup instantiatedCameraGroup = instantiatedGameObject.GetComponent<CameraGroup>();
            instantiatedCameraGroup.Orthographic = _currentOrthographicStatus;
            instantiatedCameraGroup.OrthographicSize = _currentOrthographicSize;

            // The local function captures this clone, so each subscription recolors only its own
            // camera. It ignores sender and args, which is why the immediate call can pass nulls.
            void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs args)
            {
                instantiatedCameraGroup.backgroundColor = _resources.ColorSet.Gray20;
            }

            // Applies the color now rather than waiting for the first property change.
            PropertyChangedEventHandler(null, null);
            _resources.ColorSet.PropertyChanged += PropertyChangedEventHandler;
            _instantiatedCameras.Add(instantiatedCameraGroup, PropertyChangedEventHandler);
            return instantiatedCameraGroup;
        }

        public void DestroyCamera(CameraGroup cameraGroup)
        {
            if (!_instantiatedCameras.TryGetValue(cameraGroup, out PropertyChangedEventHandler eventHandler))
            {
                // Throws for any group not created here, or already destroyed through this method.
                throw new ArgumentException(
                    $"{nameof(cameraGroup)} ({cameraGroup}) is not managed " +
                    $"by {nameof(MultipleRenderTextureCamera)} ({this})");
            }

            // Unity defers the destruction, but the dictionary entry is removed immediately.
            Destroy(cameraGroup.gameObject);
            _instantiatedCameras.Remove(cameraGroup);

            // If this throws, the camera has already been destroyed and removed; only the
            // unsubscribe is left undone.
            if (_resources == null)
            {
                throw new InvalidOperationException("_resources is null");
            }

            _resources.ColorSet.PropertyChanged -= eventHandler;
        }
    }
}
