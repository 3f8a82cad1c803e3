/*
 * Holds a Texture built asynchronously by an ITextureSource. It is rebuilt when the source is
 * swapped, when the source raises NeedsUpdateMarked, or when the component is enabled, and
 * destroyed on disable. MarkNeedsUpdate sets a dirty flag and starts a coroutine only when none is
 * running. That coroutine polls the async build each frame and restarts itself if another request
 * arrived meanwhile, so a burst of requests collapses into one extra rebuild. Each build path ends
 * by reporting the current texture through OnTextureUpdate; the texture is null after a failure or
 * teardown.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using MilaBex.UI.TextureSource;

namespace MilaBex.UI.Component
{
    public sealed class ManagedTexture : MonoBehaviour
    {
        private ITextureSource _textureSource;

        [SerializeField] private Texture _texture;
        private bool _needsUpdate;
        private bool _isCoroutineRunning;

        public TextureUpdateEvent OnTextureUpdate;

        public ITextureSource TextureSource
        {
            get => _textureSource;
            set
            {
                ITextureSource oldSource = _textureSource;
                _textureSource = value;

                // Only a real change of source moves the subscription and requests a rebuild;
                // assigning the same source does nothing.
                if (!ReferenceEquals(oldSource, _textureSource))
                {
                    if (oldSource != null)
                    {
                        oldSource.NeedsUpdateMarked -= OnSourceNeedsUpdateMarked;
                    }

                    if (_textureSource != null)
                    {
                        _textureSource.NeedsUpdateMarked += OnSourceNeedsUpdateMarked;
                    }

                    MarkNeedsUpdate();
                }
            }
        }

        public Texture Texture
        {
            get
            {
                // Unity's overloaded == treats a destroyed texture as null. Returning a real null
                // lets listeners use plain null checks.
                if (_texture == null)
                {
                    return null;
                }

                return _texture;
            }
        }

        private void OnEnable()
        {
            MarkNeedsUpdate();
        }

        private void OnDisable()
        {
            // Stopping the coroutine stops the polling, not the running task. If that task
            // finishes while the component is disabled, its post-await check destroys the result.
            StopAllCoroutines();
            // Reset by hand because a stopped coroutine never reaches its own reset; otherwise no
            // later request could start a coroutine.
            _isCoroutineRunning = false;
            DestroyAndClearTexture(ref _texture);
            InvokeTextureUpdateEvent();
        }

        public void MarkNeedsUpdate()
        {
            _needsUpdate = true;
            // this != null uses Unity's check for a destroyed component.
            if (!_isCoroutineRunning && this != null && isActiveAndEnabled)
            {
                StartCoroutine(UpdateTextureCoroutine());
            }
        }

        private IEnumerator UpdateTextureCoroutine()
        {
            _isCoroutineRunning = true;
            // Cleared before the build starts, so requests arriving during the build set the flag
            // again and trigger the restart below.
            _needsUpdate = false;

            Task updateTextureTask = UpdateTexture(_textureSource);
            while (!updateTextureTask.IsCanceled && !updateTextureTask.IsCompleted && !updateTextureTask.IsFaulted)
            {
                yield return null;
            }

            _isCoroutineRunning = false;

            if (_needsUpdate && this != null && isActiveAndEnabled)
            {
                StartCoroutine(UpdateTextureCoroutine());
            }
        }

        private async Task UpdateTexture(ITextureSource textureSource)
        {
            if (this == null || !isActiveAndEnabled || textureSource == null)
            {
                DestroyAndClearTexture(ref _texture);
                InvokeTextureUpdateEvent();
                return;
            }

            Texture newTexture;
            try
            {
                newTexture = await textureSource.Create();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
                DestroyAndClearTexture(ref _texture);
                InvokeTextureUpdateEvent();
                return;
            }

            // The new texture is stored before the old one is destroyed, so the field never points
            // at a destroyed texture.
            Texture oldTexture = _texture;
            _texture = newTexture;
            DestroyAndClearTexture(ref oldTexture);

            // The component may have been disabled or destroyed during the await, so the fresh
            // texture is destroyed instead of kept.
            if (this == null || !isActiveAndEnabled)
            {
                DestroyAndClearTexture(ref _texture);
            }

            InvokeTextureUpdateEvent();
        }

        private static void DestroyAndClearTexture(ref Texture texture)
        {
            if (texture != null)
            {
                UnityEngine.Object.Destroy(texture);
                // Clears the caller's variable through the ref, so the field itself becomes null.
                texture = null;
            }
        }

        private void InvokeTextureUpdateEvent()
        {
            try
            {
                // Listener exceptions are logged, so they cannot break the update sequence.
                OnTextureUpdate?.Invoke(Texture);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        private void OnSourceNeedsUpdateMarked()
        {
            MarkNeedsUpdate();
        }

        public sealed class TextureUpdateEvent : UnityEvent<Texture>
        {
        }
    }
}
