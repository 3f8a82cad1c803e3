using System.Collections.Generic;
using System.Collections.Specialized;
using UnityEngine;
using UnityEngine.UI;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// Draws its vertices, given in the rect's unit square, as one triangle fan from the first
    /// vertex; four vertices make a quad whose colours blend across it. A change of an observable
    /// vertex list redraws it.
    /// </summary>
    [RequireComponent(typeof(CanvasRenderer))]
    public sealed class VertexGraphic : MaskableGraphic
    {
        private IReadOnlyList<UIVertex> _vertices;

        public IReadOnlyList<UIVertex> vertices
        {
            get => _vertices;
            set
            {
                if (_vertices is INotifyCollectionChanged old) old.CollectionChanged -= OnVerticesChanged;
                _vertices = value;
                if (_vertices is INotifyCollectionChanged current) current.CollectionChanged += OnVerticesChanged;
                SetVerticesDirty();
            }
        }

        private void OnVerticesChanged(object sender, NotifyCollectionChangedEventArgs e) => SetVerticesDirty();

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            if (_vertices == null) return;
            var rect = GetPixelAdjustedRect();
            foreach (var vertex in _vertices)
            {
                var mapped = vertex;
                mapped.position = new Vector3(rect.xMin + vertex.position.x * rect.width, rect.yMin + vertex.position.y * rect.height, vertex.position.z);
                vh.AddVert(mapped);
            }
            for (var i = 1; i + 1 < _vertices.Count; i++) vh.AddTriangle(0, i, i + 1);
        }

        protected override void OnDestroy()
        {
            vertices = null;
            base.OnDestroy();
        }
    }
}
