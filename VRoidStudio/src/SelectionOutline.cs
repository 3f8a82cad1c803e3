/*
 * Draws an outline around objects on the Outline layer. A child camera copies the attached camera,
 * renders only that layer with a replacement shader onto black into its own render texture, and
 * OnRenderImage blits that texture through the outline material, passing the attached camera's
 * image as _SourceTexture. LateUpdate keeps the child's texture the same size as the attached
 * camera's target texture and drops it when there is none, in which case the image passes through
 * unchanged. OnDisable destroys the child camera, material and texture that OnEnable and
 * LateUpdate created.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace VRoidStudio
{
    [RequireComponent(typeof(Camera))]
    internal class SelectionOutline : MonoBehaviour
    {
        [SerializeField] private Shader postOutlineShader;
        [SerializeField] private Shader drawSimpleShader;

        private Camera _attachedCamera;
        private Material _postOutlineMaterial;
        private Camera _drawSimpleCamera;
        private RenderTexture _drawSimpleCameraTargetTexture;

        /// <summary>
        /// The shader property id is looked up once on first use and cached for all instances.
        /// </summary>
        private static int? _sourceTexture = null;
        private static int SourceTexture => (_sourceTexture ?? (_sourceTexture = Shader.PropertyToID("_SourceTexture"))).Value;

        private void OnEnable()
        {
            _attachedCamera = GetComponent<Camera>();

            //描画専用カメラを作成する
            var go = new GameObject("DrawSimpleCam");
            var trans = go.transform;
            // Parented with an identity local transform so the child camera keeps the attached
            // camera's position and orientation.
            trans.parent = transform;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            _drawSimpleCamera = go.AddComponent<Camera>();
            // Copies all settings first, then overrides the ones the mask needs: no HDR or MSAA, a
            // black solid clear and only the Outline layer.
            _drawSimpleCamera.CopyFrom(_attachedCamera);
            _drawSimpleCamera.allowHDR = false;
            _drawSimpleCamera.allowMSAA = false;
            _drawSimpleCamera.cullingMask = 1 << LayerMask.NameToLayer("Outline");
            _drawSimpleCamera.clearFlags = CameraClearFlags.SolidColor;
            _drawSimpleCamera.backgroundColor = Color.black;
            // A lower depth makes it render before the attached camera, so its texture is filled
            // when OnRenderImage reads it.
            _drawSimpleCamera.depth = _attachedCamera.depth - 1;
            // An empty replacement tag renders every visible object with drawSimpleShader.
            _drawSimpleCamera.SetReplacementShader(drawSimpleShader, "");

            //アウトライン抽出用マテリアルを作成する
            _postOutlineMaterial = new Material(postOutlineShader);
        }

        private void OnDisable()
        {
            if (_drawSimpleCamera != null)
            {
                // Destroying the child GameObject removes the camera with it.
                DestroyImmediate(_drawSimpleCamera.transform.gameObject);
                _drawSimpleCamera = null;
            }

            if (_postOutlineMaterial != null)
            {
                DestroyImmediate(_postOutlineMaterial);
                _postOutlineMaterial = null;
            }

            if (_drawSimpleCameraTargetTexture != null)
            {
                DestroyImmediate(_drawSimpleCameraTargetTexture);
                _drawSimpleCameraTargetTexture = null;
            }
        }

        private void LateUpdate()
        {
            var renderTexture = _attachedCamera.targetTexture;
            // With no target texture on the attached camera, the mask texture is released and
            // OnRenderImage falls back to a plain copy.
            if (renderTexture == null)
            {
                _drawSimpleCamera.targetTexture = null;
                DestroyImmediate(_drawSimpleCameraTargetTexture);
                _drawSimpleCameraTargetTexture = null;
                return;
            }

            var cameraTargetTextureWidth = renderTexture.width;
            var cameraTargetTextureHeight = renderTexture.height;

            // A texture is made only when none exists or the attached camera's target size has
            // changed, so resizing the target causes one reallocation.
            if (_drawSimpleCameraTargetTexture == null ||
                cameraTargetTextureWidth != _drawSimpleCameraTargetTexture.width ||
                cameraTargetTextureHeight != _drawSimpleCameraTargetTexture.height)
            {
                var old = _drawSimpleCameraTargetTexture;
                // 24-bit depth buffer in ARGB32, matching the attached camera's target size.
                var next = new RenderTexture(cameraTargetTextureWidth, cameraTargetTextureHeight, 24,
                    RenderTextureFormat.ARGB32);
                // The camera is pointed at the new texture before the old one is destroyed, so it
                // never holds a destroyed texture.
                _drawSimpleCamera.targetTexture = next;
                _drawSimpleCameraTargetTexture = next;
                DestroyImmediate(old);
            }
        }

        // IMPLEMENTATION Unity Messages
        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            // Without a mask texture or material the frame is copied through unchanged.
            if (_drawSimpleCameraTargetTexture == null || _postOutlineMaterial == null)
            {
                Graphics.Blit(source, destination);
                return;
            }

            // The blit's main texture is the outline mask; the camera's own image reaches the
            // shader through _SourceTexture.
            _postOutlineMaterial.SetTexture(SourceTexture, source);
            Graphics.Blit(_drawSimpleCameraTargetTexture, destination, _postOutlineMaterial);
        }
    }
}
