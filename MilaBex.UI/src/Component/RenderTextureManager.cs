/*
 * Keeps the attached camera rendering into an off-screen texture that matches the current screen
 * size. Each frame, Update rebuilds the texture when the screen size changes, and releases it when
 * the camera is inactive. OnDisable also releases it. Listeners receive the texture through the
 * change event after each rebuild, and receive null after OnDisable releases it.
 */
using UnityEngine;
using UnityEngine.Events;

namespace MilaBex.UI.Component
{
    [RequireComponent(typeof(Camera))]
    public sealed class RenderTextureManager : MonoBehaviour
    {
        public RenderTexture CurrentRenderTexture { get { return _currentRenderTexture; } }

        public bool IsGamma { get { return _isGamma; } set { _isGamma = value; } }

        private RenderTexture _currentRenderTexture = null;

        private Camera        _cachedCamera         = null;

        [SerializeField] private bool _isGamma = false;

        public event UnityAction<RenderTexture> OnCurrentRenderTextureChange = null;

        private void Update()
        {
            // The camera is looked up lazily and cached, and the lookup is retried every frame
            // until it is found.
            if (_cachedCamera == null)
            {
                _cachedCamera = GetComponent<Camera>();
            }

            if (_cachedCamera == null)
            {
                return;
            }

            if (!_cachedCamera.isActiveAndEnabled)
            {
                _cachedCamera.targetTexture = null;

                if (_currentRenderTexture != null)
                {
                    _currentRenderTexture.Release();
                    Destroy(_currentRenderTexture);
                    _currentRenderTexture = null;
                }

                return;
            }

            int width  = Screen.width;
            int height = Screen.height;

            // If a texture already matches the screen size it is kept, so a steady frame allocates
            // nothing.
            if (_currentRenderTexture != null && _currentRenderTexture.width == width && _currentRenderTexture.height == height)
            {
                return;
            }

            // The old texture is destroyed before the new one is made, so this component holds at
            // most one texture.
            if (_currentRenderTexture != null)
            {
                Destroy(_currentRenderTexture);
                _currentRenderTexture = null;
            }

            // The texture has a 24-bit depth buffer and linear read/write. For example, a
            // 1920x1080 screen yields a 1920x1080 texture.
            _currentRenderTexture = new RenderTexture(width, height, 24, RenderTextureFormat.Default, RenderTextureReadWrite.Linear);
            _currentRenderTexture.Create();

            _cachedCamera.targetTexture = _currentRenderTexture;
            InvokeOnCurrentRenderTextureChange();
        }

        private void OnDisable()
        {
            if (_currentRenderTexture != null)
            {
                // The camera's target is cleared only if it still points at this texture, so a
                // texture assigned by other code stays attached.
                if (_cachedCamera != null && _cachedCamera.targetTexture == _currentRenderTexture)
                {
                    _cachedCamera.targetTexture = null;
                }

                _currentRenderTexture.Release();
                Destroy(_currentRenderTexture);
                _currentRenderTexture = null;
                InvokeOnCurrentRenderTextureChange();
            }
        }

        private void InvokeOnCurrentRenderTextureChange()
        {
            // An exception thrown by a listener is logged, so it cannot abort Update or OnDisable
            // part way through.
            try
            {
                OnCurrentRenderTextureChange?.Invoke(_currentRenderTexture);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
