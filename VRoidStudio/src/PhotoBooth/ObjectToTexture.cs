using UnityEngine;
using Colors = MilaBex.UI.Colors;
using EditorOptionManager = MilaBex.UI.EditorOption.EditorOptionManager;
using ThemeMode = MilaBex.UI.EditorOption.ThemeMode;

namespace VRoidStudio.PhotoBooth
{
    /// <summary>
    /// Owns an offscreen orthographic camera that renders 192x256 snapshots; dispose it to destroy
    /// the camera object.
    /// </summary>
    public class ObjectToTexture : System.IDisposable
    {
        private Camera _camera = null;

        // Appropriate default value for standing 3.0 head (120cmCam)
        private const int _snapshotTextureWidth = 192;
        private const int _snapshotTextureHeight = 256;

        /// <summary>
        /// Full height of the framed bounds, used to turn offset.y and lookAtPosition.y from
        /// model-relative units into world units.
        /// </summary>
        private float _modelHeight = 0;

        private ObjectToTexture(Camera camera, float modelHeight)
        {
            _camera = camera;
            _modelHeight = modelHeight;
        }

        public static ObjectToTexture Initialize(Transform target, int cullingMask)
        {
            var camera = new GameObject("ObjectToTexture").AddComponent<Camera>();
            // Background follows the editor theme once, at creation; a later theme change does not
            // update an existing instance.
            camera.backgroundColor = EditorOptionManager.Instance.EditorOption.Preference.themeMode == ThemeMode.Light ? Colors.Gray10 : Colors.Gray80;
            camera.clearFlags = CameraClearFlags.SolidColor;
            camera.cullingMask = cullingMask;
            // Depth -1 draws this camera before cameras of higher depth.
            camera.depth = -1f;
            camera.nearClipPlane = 0.01f;
            camera.orthographic = true;
            camera.useOcclusionCulling = false;

            var bounds = CalculateBounds(target);

            // Camera pos is center of standing head.
            var cameraPos = new Vector3(0, bounds.center.y, 0);
            // Placed 5 units along the target's forward axis at bounds-centre height, so it faces
            // the model from the front.
            camera.transform.position = cameraPos + 5 * target.forward;
            camera.transform.LookAt(target);
            // Keeps only the yaw so the view stays level even when bounds centre and target pivot
            // differ in height.
            camera.transform.eulerAngles = new Vector3(0, camera.transform.eulerAngles.y, 0);

            // Multiply 1.2f in the last because some cut off occurs around the arm at Zoom Lv 0
            camera.orthographicSize = bounds.extents.y * 1.2f;

            // Height of face mesh  
            float modelHeight = bounds.extents.y * 2;

            return new ObjectToTexture(camera, modelHeight);
        }

        /// <summary>
        /// Offset x and z are world units while y is a fraction of model height; e.g. with model
        /// height 0.4, offset.y 0.5 lifts the camera 0.2.
        /// </summary>
        public Texture2D TakeObjectSnapshot(Vector3 offset, Vector3? lookAtPosition)
        {
            _camera.enabled = true;
            var lastTransformPosition = _camera.transform.position;

            var lastTransformEulerAngle = _camera.transform.eulerAngles;

            // Obtain relative position
            _camera.transform.position += new Vector3(offset.x, offset.y * _modelHeight, offset.z);

            if (lookAtPosition != null)
            {
                // Only y is scaled by model height, matching the offset convention.
                var lookat = Vector3.Scale((Vector3)lookAtPosition, new Vector3(1, _modelHeight, 1));
                _camera.transform.LookAt(lookat);
            }

           
            // The temporary texture is released below, so the camera's targetTexture must not be
            // used after this call returns.
            _camera.targetTexture = RenderTexture.GetTemporary(_snapshotTextureWidth, _snapshotTextureHeight, 24);
            _camera.Render();
            var lastRenderTexture = RenderTexture.active;
            // ReadPixels reads from the active render texture, so it is switched here and restored
            // afterwards.
            RenderTexture.active = _camera.targetTexture;

            var texture2d = new Texture2D(_camera.targetTexture.width, _camera.targetTexture.height);
            texture2d.ReadPixels(new Rect(0, 0, _camera.targetTexture.width, _camera.targetTexture.height), 0, 0);
            texture2d.Apply();

            RenderTexture.active = lastRenderTexture;
            RenderTexture.ReleaseTemporary(_camera.targetTexture);

            // Restores the pose so each snapshot starts from the framing set in Initialize rather
            // than accumulating offsets.
            _camera.transform.position = lastTransformPosition;
            _camera.transform.eulerAngles = lastTransformEulerAngle;
            _camera.enabled = false;

            return texture2d;
        }

        public void Dispose()
        {
            if (_camera != null)
            {
                Object.Destroy(_camera.gameObject);
            }
        }

        /// <summary>
        /// Falls back to half-unit extents around the target when it has no renderer, or when all
        /// found bounds are empty.
        /// </summary>
        private static Bounds CalculateBounds(Transform t)
        {
            var renderer = t.GetComponentInChildren<Renderer>(true);

            // When loading a model with empty rendering content like What's new window, there is no renderer.
            if (renderer)
            {
                // Initialize Bounds at 1st object that has Renderer. 
                Bounds firstBounds = renderer.bounds;

                // Important...!!!
                //
                // Workaround because Bounds are broken just after SkinnedMeshRenderer is added.
                // When SkinnedMeshRenderer was just added to the object, Bounds will be broken.
                // Bounds consists of size and center, but when Bounds is broken, size becomes 0.
                // But the world position of the bones is correct from the beginning.
                // So, I use center of Bounds (which is incorrect) with world position of object's transform.

                if (firstBounds.size == Vector3.zero && firstBounds.center != renderer.transform.position)
                {
                    // Degenerate bounds are treated as local-space and moved into world space by
                    // the renderer's transform.
                    firstBounds = TransformBounds(renderer.transform.localToWorldMatrix, firstBounds);
                }

                // The first renderer found seeds the total; children are then merged in, including
                // that first renderer again, which encapsulation leaves unchanged.
                CalculateBounds(t, ref firstBounds);

                // Default value
                if (firstBounds.extents == Vector3.zero)
                {
                    firstBounds.extents = new Vector3(0.5f, 0.5f, 0.5f);
                }

                return firstBounds;
            }
            else
            {
                return new Bounds(t.position, new Vector3(0.5f, 0.5f, 0.5f));
            }
        }

        private static void CalculateBounds(Transform t, ref Bounds totalBounds)
        {
            // Recurses through every descendant; inactive children are included because only
            // GetComponent is used.
            foreach (Transform childTransform in t)
            {
                var renderer = childTransform.GetComponent<Renderer>();

                if (renderer != null)
                {
                    Bounds childBounds = renderer.bounds;

                    if (childBounds.size == Vector3.zero && childBounds.center != renderer.transform.position)
                    {
                        childBounds = TransformBounds(renderer.transform.localToWorldMatrix, childBounds);
                    }

                    totalBounds.Encapsulate(childBounds.min);
                    totalBounds.Encapsulate(childBounds.max);
                }

                CalculateBounds(childTransform, ref totalBounds);
            }
        }

        /// <summary>
        /// Computes an axis-aligned box around the transformed box by summing the absolute
        /// contributions of each rotated, scaled half-axis.
        /// </summary>
        private static Bounds TransformBounds(Matrix4x4 matrix, Bounds bounds)
        {

            Vector3 center = matrix.MultiplyPoint(bounds.center);

            var extents = bounds.extents;
            var axisX = matrix.MultiplyVector(new Vector3(extents.x, 0, 0));
            var axisY = matrix.MultiplyVector(new Vector3(0, extents.y, 0));
            var axisZ = matrix.MultiplyVector(new Vector3(0, 0, extents.z));

            extents.x = Mathf.Abs(axisX.x) + Mathf.Abs(axisY.x) + Mathf.Abs(axisZ.x);
            extents.y = Mathf.Abs(axisX.y) + Mathf.Abs(axisY.y) + Mathf.Abs(axisZ.y);
            extents.z = Mathf.Abs(axisX.z) + Mathf.Abs(axisY.z) + Mathf.Abs(axisZ.z);

            return new Bounds
            {
                center = center,
                extents = extents
            };
        }
    }
}
