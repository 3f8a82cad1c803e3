// Stand-in for the Unity engine's Canvas, CanvasGroup and CanvasRenderer: state kept, nothing drawn
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    /// <summary>
    /// This interface declares no member here, while Unity's has IsRaycastLocationValid taking a
    /// screen point and a camera, so no filter here can be asked about a raycast.
    /// </summary>
    public interface ICanvasRaycastFilter
    {
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        public static event WillRenderCanvases willRenderCanvases;
        public static event WillRenderCanvases preWillRenderCanvases;

        private float _scaleFactor = 1f;
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public bool pixelPerfect { get; set; }
        public float referencePixelsPerUnit { get; set; } = 100f;
        public float scaleFactor { get => _scaleFactor; set => _scaleFactor = value > 0f ? value : _scaleFactor; }

        public bool isRootCanvas
        {
            get
            {
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() != null) return false;
                return true;
            }
        }

        // A screen-space root canvas covers the screen: its rect is the screen size divided by the scale factor.
        internal void DriveRoot(RectTransform rt)
        {
            GetComponent<UI.CanvasScaler>()?.Handle();
            var s = _scaleFactor;
            var size = new Vector2(Screen.width / s, Screen.height / s);
            var center = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
            if (rt.sizeDelta != size || rt.anchorMin != Vector2.zero || rt.anchorMax != Vector2.zero || rt.anchoredPosition != center)
            {
                rt.anchorMin = rt.anchorMax = Vector2.zero;
                rt.pivot = new Vector2(0.5f, 0.5f);
                rt.sizeDelta = size;
                rt.anchoredPosition = center;
            }
            if (rt.localScale != new Vector3(s, s, s)) rt.localScale = new Vector3(s, s, s);
        }

        public static void ForceUpdateCanvases()
        {
            preWillRenderCanvases?.Invoke();
            willRenderCanvases?.Invoke();
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class CanvasGroup : Behaviour, ICanvasRaycastFilter
    {
        private bool _interactable = true, _ignoreParentGroups;
        public float alpha { get; set; } = 1f;
        public bool interactable { get => _interactable; set { _interactable = value; Notify(); } }
        public bool ignoreParentGroups { get => _ignoreParentGroups; set { _ignoreParentGroups = value; Notify(); } }

        private void Notify()
        {
            foreach (var b in GetComponentsInChildren<EventSystems.UIBehaviour>(true)) b.SendCanvasGroupChanged();
        }

        // Whether the groups from go up to the first that ignores its parents allow interaction.
        internal static bool AllowsInteraction(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (g.enabled && !g.interactable) return false;
                    if (g.enabled && g.ignoreParentGroups) return true;
                }
            return true;
        }
    }

    public sealed class CanvasRenderer : Component
    {
        private Color _color = Color.white;
        private readonly List<UIVertex> _vertices = new List<UIVertex>();
        private readonly List<Material> _materials = new List<Material>();
        public bool cull { get; set; }
        public int materialCount { get => _materials.Count; set { while (_materials.Count < value) _materials.Add(null); if (_materials.Count > value) _materials.RemoveRange(value, _materials.Count - value); } }
        public Texture texture { get; private set; }

        public void SetColor(Color color) => _color = color;
        public Color GetColor() => _color;
        public void SetAlpha(float alpha) => _color.a = alpha;
        public void SetMaterial(Material material, int index) { if (materialCount <= index) materialCount = index + 1; _materials[index] = material; }
        public void SetTexture(Texture texture) => this.texture = texture;
        public void SetVertices(List<UIVertex> vertices) { _vertices.Clear(); _vertices.AddRange(vertices); }
        public void Clear() { _vertices.Clear(); texture = null; }
    }
}
