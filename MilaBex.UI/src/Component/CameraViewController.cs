/*
 * Shows a camera's output inside this UI element by keeping a render texture sized to the
 * element's RectTransform. The source is either a MultipleRenderTextureCamera, whose Body
 * instantiates a CameraGroup that this component later destroys, or a plain Unity camera, whose
 * own targetTexture is replaced. Setting a source or the texture provider, enabling the component,
 * and resizing the rect all lead to Retarget, which asks CameraTargetTextureProvider for a new
 * texture and swaps it in. A replaced texture is queued in _relesables just before the next canvas
 * render and destroyed on the following Update. onRetargeted fires after each swap or cleanup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using MilaBex.UI.Util;
using MilaBex.UI.GenericCamera;

namespace MilaBex.UI.Component
{
    public class CameraViewController : MonoBehaviour
    {
        /// <summary>
        /// The CameraGroup created from sourceCamera. It is null until a retarget runs while the
        /// component is enabled, and it is null again after cleanup.
        /// </summary>
        protected  CameraGroup  InstantiatedCamera => _instantiatedCamera;
        
        public UnityEvent onRetargeted = new UnityEvent();

        private GenericCamera.MultipleRenderTextureCamera? _sourceCamera;
        private CameraGroup? _instantiatedCamera;
        private Camera? _sourceUnityCamera;
        [SerializeField]
        private EventSystem3D? _eventSystem3d;
        private CameraTargetTextureProvider? _cameraTargetTextureProvider;
        
        public CameraTargetTextureProvider? CameraTargetTextureProvider
        {
            get => _cameraTargetTextureProvider;
            set
            {
                // Setting the provider rebuilds the textures at once. A source assigned before any
                // provider therefore gets its first texture here.
                _cameraTargetTextureProvider = value;
                Retarget();
            }
        }

        public GenericCamera.MultipleRenderTextureCamera? sourceCamera
        {
            get
            {
                return _sourceCamera;
            }
            set
            {
                // Only a different source tears down the previous group. Reassigning the same
                // source keeps the group and just retargets. The cleanup runs before _sourceCamera
                // is overwritten, so the old source's Body destroys its own group.
                if (!object.Equals(_sourceCamera, value))
                {
                    CleanupInstantiatedCamera();
                }
                _sourceCamera = value;
                
                Retarget();
            }
        }

        public Camera? sourceUnityCamera
        {
            get { return _sourceUnityCamera; }
            set
            {
                // Changing the Unity camera destroys the old camera's target texture and clears
                // it. The old camera object itself is not destroyed.
                if (_sourceUnityCamera != value)
                {
                    CleanupSourceUnityCamera();
                }
                _sourceUnityCamera = value;
                
                Retarget();
            }
        }
        
        public EventSystem3D? EventSystem3D
        {
            get => _eventSystem3d;
            set => _eventSystem3d = value;
        }

        public Texture? TargetTexture
        {
            get
            {
                // The instantiated group takes precedence over the Unity camera. With neither
                // present, the result is null.
                if (_instantiatedCamera == null)
                {
                    if (_sourceUnityCamera != null)
                    {
                        var baseTexture = _sourceUnityCamera.targetTexture;
                        if (baseTexture == null)
                        {
                            return null;
                        }
                        
                        return baseTexture;
                    }
                    return null;
                }
                
                var targetTexture = _instantiatedCamera.targetTexture;
                if (targetTexture == null)
                {
                    return null;
                }

                return targetTexture;
            }
        }

        /// <summary>
        /// Old render textures waiting to be destroyed. The list is filled from one-shot
        /// Canvas.willRenderCanvases handlers and emptied in Update and OnDisable.
        /// </summary>
        private readonly List<RenderTexture> _relesables = new List<RenderTexture>();

        private void CleanupInstantiatedCamera()
        {
            // Both fields are needed: the group to destroy and the source whose Body destroys it.
            if (_sourceCamera == null || _instantiatedCamera == null)
            {
                return;
            }

            // The group's texture is destroyed and unassigned before the Body destroys the group.
            if (_instantiatedCamera.targetTexture != null)
            {
                Destroy(_instantiatedCamera.targetTexture);
                _instantiatedCamera.targetTexture = null;
            }
            
            _sourceCamera.Body.DestroyCamera(_instantiatedCamera);
            _instantiatedCamera = null;
            
            onRetargeted.Invoke();
        }
        
        private void CleanupSourceUnityCamera()
        {
            if (_sourceUnityCamera == null)
            {
                return;
            }

            if (_sourceUnityCamera.targetTexture != null)
            {
                Destroy(_sourceUnityCamera.targetTexture);
                _sourceUnityCamera.targetTexture = null;
            }

            onRetargeted.Invoke();
        }
        
        public void OnEnable()
        {
            // Goes through the overridable hook, so re-enabling rebuilds the group and the
            // textures that OnDisable released.
            HandleRectTransformDimensionsChange();
        }
        
        public void OnDisable()
        {
            CleanupInstantiatedCamera();
            CleanupSourceUnityCamera();
            CleanupReleasableRenderTextures();
        }

        private void CleanupReleasableRenderTextures()
        {
            foreach (var renderTexture in _relesables)
            {
                Destroy(renderTexture);
            }
            
            _relesables.Clear();
        }

        public void OnRectTransformDimensionsChange()
        {
            HandleRectTransformDimensionsChange();
        }

        public void Update()
        {
            // Textures queued during the last canvas render are destroyed here, after the canvas
            // has drawn once with the replacement.
            CleanupReleasableRenderTextures();
            HandleUpdate();
        }

        /// <summary>
        /// Override point for rect resizes. The base version retargets and returns false, and
        /// callers here ignore the result.
        /// </summary>
        protected virtual bool HandleRectTransformDimensionsChange()
        {
            Retarget();
            return false;
        }

        protected virtual bool HandleUpdate()
        {
            return false;
        }

        private void Retarget()
        {
            RetargetInstantiatedCamera();
            RetargetUnityCamera();
        }
        
        private void RetargetInstantiatedCamera()
        {
            // While inactive or disabled nothing is created; OnEnable retargets later.
            if (!isActiveAndEnabled)
            {
                return;
            }

            if (_sourceCamera == null)
            {
                return;
            }

            if (_instantiatedCamera == null)
            {
                // The group is created once per source and reused. It is created even when no
                // provider is set yet, in which case the method returns below without a texture.
                _instantiatedCamera = _sourceCamera.Body.InstantiateCamera();
            }

            Vector3[] worldConers = new Vector3[4];
            ((RectTransform)gameObject.transform).GetWorldCorners(worldConers);
            // GetWorldCorners orders the corners bottom-left, top-left, top-right, bottom-right.
            // Corners at x 100 and 420 and at y 50 and 290 give a size of 320 by 240 in world
            // units.
            Vector2 size =
                new Vector2(
                    worldConers[2].x - worldConers[0].x,
                    worldConers[1].y - worldConers[0].y);

            var oldTexture = _instantiatedCamera.targetTexture;
            var newTexture = CameraTargetTextureProvider?.CreateRenderTexture(size);
            // Without a provider or a texture, the current texture stays assigned and onRetargeted
            // is not raised.
            if (newTexture == null)
            {
                return;
            }

            if (oldTexture != null)
            {
                // The handler is declared before it is assigned so the lambda can unsubscribe
                // itself. It therefore runs only once, on the next canvas render.
                Canvas.WillRenderCanvases? willRenderCanvases = null;
                willRenderCanvases =
                    () =>
                    {
                        // remove willRenderCanvases here
                        Canvas.willRenderCanvases -= willRenderCanvases;
                        _relesables.Add(oldTexture);
                        // If the component was disabled or destroyed in the meantime, no Update
                        // will run, so the queue is flushed right away.
                        if (this == null || !enabled)
                        {
                            CleanupReleasableRenderTextures();
                        }
                    };
            
                // Deferring keeps the old texture alive until the canvas is about to render with
                // the new one.
                Canvas.willRenderCanvases += willRenderCanvases;
            }
            
            
            // Listeners of onRetargeted can read the new texture through TargetTexture.
            _instantiatedCamera.targetTexture = newTexture;
            
            onRetargeted.Invoke();
        }

        private void RetargetUnityCamera()
        {
            // Same sequence as RetargetInstantiatedCamera, but the plain Unity camera already
            // exists, so there is no creation step.
            if (!isActiveAndEnabled)
            {
                return;
            }

            if (_sourceUnityCamera == null)
            {
                return;
            }

            Vector3[] worldConers = new Vector3[4];
            ((RectTransform)gameObject.transform).GetWorldCorners(worldConers);
            Vector2 size =
                new Vector2(
                    worldConers[2].x - worldConers[0].x,
                    worldConers[1].y - worldConers[0].y);

            var oldTexture = _sourceUnityCamera.targetTexture;
            var newTexture = CameraTargetTextureProvider?.CreateRenderTexture(size);
            if (newTexture == null)
            {
                return;
            }

            
            if (oldTexture != null)
            {
                Canvas.WillRenderCanvases? willRenderCanvases = null;
                willRenderCanvases =
                    () =>
                    {
                        // remove willRenderCanvases here
                        Canvas.willRenderCanvases -= willRenderCanvases;
                        _relesables.Add(oldTexture);
                        // Same disabled or destroyed check as in the instantiated-camera handler.
                        if (this == null || !enabled)
                        {
                            CleanupReleasableRenderTextures();
                        }
                    };
            
                Canvas.willRenderCanvases += willRenderCanvases;
            }
            
            _sourceUnityCamera.targetTexture = newTexture;
            
            onRetargeted.Invoke();
        }
    }
}
