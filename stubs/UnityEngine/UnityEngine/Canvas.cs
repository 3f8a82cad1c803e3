// Stand-in for the Unity engine's Canvas, CanvasGroup and CanvasRenderer: state kept, nothing drawn (shared/PLAN.md, stubs/UnityEngine)
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public interface ICanvasRaycastFilter
    {
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        public static event WillRenderCanvases willRenderCanvases;
        public static event WillRenderCanvases preWillRenderCanvases;

        private float m_ScaleFactor = 1f;
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public bool pixelPerfect { get; set; }
        public float referencePixelsPerUnit { get; set; } = 100f;
        public float scaleFactor { get => m_ScaleFactor; set => m_ScaleFactor = value > 0f ? value : m_ScaleFactor; }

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
            var s = m_ScaleFactor;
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
        private bool m_Interactable = true, m_IgnoreParentGroups;
        public float alpha { get; set; } = 1f;
        public bool interactable { get => m_Interactable; set { m_Interactable = value; Notify(); } }
        public bool ignoreParentGroups { get => m_IgnoreParentGroups; set { m_IgnoreParentGroups = value; Notify(); } }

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
        private Color m_Color = Color.white;
        private readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        private readonly List<Material> m_Materials = new List<Material>();
        public bool cull { get; set; }
        public int materialCount { get => m_Materials.Count; set { while (m_Materials.Count < value) m_Materials.Add(null); if (m_Materials.Count > value) m_Materials.RemoveRange(value, m_Materials.Count - value); } }
        public Texture texture { get; private set; }

        public void SetColor(Color color) => m_Color = color;
        public Color GetColor() => m_Color;
        public void SetAlpha(float alpha) => m_Color.a = alpha;
        public void SetMaterial(Material material, int index) { if (materialCount <= index) materialCount = index + 1; m_Materials[index] = material; }
        public void SetTexture(Texture texture) => this.texture = texture;
        public void SetVertices(List<UIVertex> vertices) { m_Vertices.Clear(); m_Vertices.AddRange(vertices); }
        public void Clear() { m_Vertices.Clear(); texture = null; }
    }
}
