// Stand-in for the Unity engine's Camera and Light: their state is kept, projections are computed for real, and rendering draws no picture.
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        float? _aspect;

        /// <summary>The camera being rendered, only during Render; otherwise null.</summary>
        public static Camera current { get; private set; }

        public RenderTexture targetTexture { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool allowHDR { get; set; } = true;
        public bool allowMSAA { get; set; } = true;
        public bool useOcclusionCulling { get; set; } = true;
        public bool usePhysicalProperties { get; set; }
        public bool allowDynamicResolution { get; set; }
        internal Shader replacementShader { get; private set; }
        internal string replacementTag { get; private set; }
        public void SetReplacementShader(Shader shader, string replacementTag) { replacementShader = shader; this.replacementTag = replacementTag; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        int TargetWidth => targetTexture != null ? targetTexture.width : Screen.width;
        int TargetHeight => targetTexture != null ? targetTexture.height : Screen.height;

        public float aspect
        {
            get => _aspect ?? (rect.width * TargetWidth) / Mathf.Max(1f, rect.height * TargetHeight);
            set => _aspect = value;
        }

        /// <summary>World to view space: the camera looks down its local -z, as in OpenGL.</summary>
        public Matrix4x4 worldToCameraMatrix => Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix;

        internal Matrix4x4 Projection => orthographic
            ? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane)
            : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);

        /// <summary>x and y run 0-1 over the camera's view; z is the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var view = worldToCameraMatrix.MultiplyPoint3x4(position);
            var clip = Projection * new Vector4(view.x, view.y, view.z, 1f);
            return new Vector3((clip.x / clip.w + 1f) * 0.5f, (clip.y / clip.w + 1f) * 0.5f, -view.z);
        }

        /// <summary>The camera's viewport rectangle in pixels of its target.</summary>
        public Rect pixelRect => new Rect(rect.x * TargetWidth, rect.y * TargetHeight, rect.width * TargetWidth, rect.height * TargetHeight);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            var r = pixelRect;
            return ViewportPointToRay(new Vector3((pos.x - r.x) / r.width, (pos.y - r.y) / r.height, 0f));
        }

        /// <summary>The ray from the near plane through a viewport point (0-1).</summary>
        public Ray ViewportPointToRay(Vector3 pos)
        {
            var inv = (Projection * worldToCameraMatrix).inverse;
            float x = pos.x * 2f - 1f, y = pos.y * 2f - 1f;
            var near = inv.MultiplyPoint(new Vector3(x, y, -1f));
            var far = inv.MultiplyPoint(new Vector3(x, y, 1f));
            return new Ray(near, (far - near).normalized);
        }

        public void CopyFrom(Camera other)
        {
            targetTexture = other.targetTexture; clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; cullingMask = other.cullingMask;
            depth = other.depth; fieldOfView = other.fieldOfView; orthographic = other.orthographic; orthographicSize = other.orthographicSize;
            nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane; allowHDR = other.allowHDR; allowMSAA = other.allowMSAA;
            useOcclusionCulling = other.useOcclusionCulling; usePhysicalProperties = other.usePhysicalProperties; rect = other.rect; _aspect = other._aspect;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
            gameObject.layer = other.gameObject.layer;
        }

        /// <summary>No scene is drawn: the target only gets cleared to the background colour where the clear flags ask for colour.</summary>
        public void Render()
        {
            var previous = current;
            current = this;
            try
            {
                if (targetTexture != null && (clearFlags == CameraClearFlags.SolidColor || clearFlags == CameraClearFlags.Skybox))
                {
                    var px = targetTexture.Texels;
                    for (var i = 0; i < px.Length; i++) px[i] = backgroundColor;
                }
            }
            finally
            {
                current = previous;
            }
        }
    }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }
}
