using System.Collections.Generic;
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.UI
{
    /// <summary>
    /// A graphic of bound vertices in the rect's unit square, such as a colour gradient.
    /// </summary>
    public sealed class VertexGraphic : Graphic<Component.VertexGraphic>
    {
        public static readonly BindableProperty VerticesProperty = CreateBindableBodyProperty<IReadOnlyList<UIVertex>>(
            nameof(Vertices), typeof(VertexGraphic), (body, value) => body.vertices = value);

        public IReadOnlyList<UIVertex> Vertices
        {
            get => (IReadOnlyList<UIVertex>)GetValue(VerticesProperty);
            set => SetValue(VerticesProperty, value);
        }
    }
}
