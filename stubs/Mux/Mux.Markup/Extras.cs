// Stands in for Mux.Markup.Extras: a UI graphic drawn from vertex streams given in the rect's unit square.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;
using Rect = UnityEngine.Rect;

namespace Mux.Markup.Extras
{
    /// <summary>A piece of a UIMesh that adds its vertices and triangles to the mesh.</summary>
    public abstract class UIMeshItem : BindableObject
    {
        internal event Action Changed;

        protected void RaiseChanged() => Changed?.Invoke();

        /// <summary>Adds the item to the helper, positions mapped from the unit square to the rect.</summary>
        public abstract void Populate(VertexHelper vertexHelper, Rect rect);
    }

    /// <summary>Vertices and the indices of their triangles.</summary>
    public class UIVertexStream : UIMeshItem
    {
        public static readonly BindableProperty VertsProperty = BindableProperty.Create(
            nameof(Verts), typeof(UIVertex[]), typeof(UIVertexStream), null,
            propertyChanged: (sender, oldValue, newValue) => ((UIVertexStream)sender).RaiseChanged());

        public static readonly BindableProperty IndicesProperty = BindableProperty.Create(
            nameof(Indices), typeof(int[]), typeof(UIVertexStream), null,
            propertyChanged: (sender, oldValue, newValue) => ((UIVertexStream)sender).RaiseChanged());

        public UIVertex[] Verts { get => (UIVertex[])GetValue(VertsProperty); set => SetValue(VertsProperty, value); }
        public int[] Indices { get => (int[])GetValue(IndicesProperty); set => SetValue(IndicesProperty, value); }

        public override void Populate(VertexHelper vertexHelper, Rect rect)
        {
            var verts = Verts;
            var indices = Indices;
            if (verts == null || indices == null) return;
            var first = vertexHelper.currentVertCount;
            foreach (var vert in verts)
            {
                var mapped = vert;
                mapped.position = new Vector3(rect.xMin + vert.position.x * rect.width, rect.yMin + vert.position.y * rect.height, vert.position.z);
                vertexHelper.AddVert(mapped);
            }
            for (var i = 0; i + 2 < indices.Length; i += 3)
                vertexHelper.AddTriangle(first + indices[i], first + indices[i + 1], first + indices[i + 2]);
        }
    }

    /// <summary>The engine graphic that draws a UIMesh's items.</summary>
    public class UIMeshGraphic : MaskableGraphic
    {
        internal IList<UIMeshItem> Items;

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            if (Items == null) return;
            var rect = GetPixelAdjustedRect();
            foreach (var item in Items) item.Populate(vh, rect);
        }
    }

    /// <summary>A graphic whose mesh is the sum of its items; it redraws when an item or the list changes.</summary>
    public class UIMesh : Graphic<UIMeshGraphic>
    {
        private readonly ObservableCollection<UIMeshItem> _items = new ObservableCollection<UIMeshItem>();

        public UIMesh() => _items.CollectionChanged += OnItemsChanged;

        public IList<UIMeshItem> Items => _items;

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null) foreach (UIMeshItem item in e.OldItems) item.Changed -= Redraw;
            if (e.NewItems != null) foreach (UIMeshItem item in e.NewItems) item.Changed += Redraw;
            Redraw();
        }

        private void Redraw()
        {
            var body = Body;
            if (body != null) Forms.Context.Send(state => body.SetVerticesDirty(), null);
        }

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            Body.Items = _items;
            Body.SetVerticesDirty();
        }
    }
}
