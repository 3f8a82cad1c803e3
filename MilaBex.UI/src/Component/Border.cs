/*
 * Builds the mesh for a rounded rectangle outline as one closed strip of vertex rings running
 * counter-clockwise around the four corners, starting at the top right. Each ring holds four
 * vertices across the stroke: the inner edge fades in from the fill color, two solid stroke
 * vertices follow, and the outer edge fades out to zero alpha, giving about a pixel of
 * antialiasing on each side. Consecutive rings are joined by three quads, and the straight sides
 * are the quads between the last ring of one corner and the first ring of the next. With fill
 * enabled, a fan from the rect center to each ring's first vertex covers the interior.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using MilaBex.UI.Util;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// Rounded border graphic with per-corner radii and an optional fill.
    /// </summary>
    [RequireComponent( typeof( CanvasRenderer ) )]
    public sealed class Border : MaskableGraphic
    {
        /// <summary>
        /// Reused on every rebuild and cleared at its start, so rebuilds add no new lists once
        /// capacity has grown.
        /// </summary>
        private readonly List<UIVertex> _vertices =
            new List<UIVertex>( 128 );

        private readonly List<int> _indices =
            new List<int>( 128 );

        /// <summary>
        /// Used as one half: the radius limit is half the smaller side, each corner spans π * 0.5,
        /// and the segment count uses its square.
        /// </summary>
        private const float DivisionFactor = 0.5f;
        /// <summary>
        /// Fewest segments per corner arc, even for a zero radius.
        /// </summary>
        private const float MinDivision = 6;
        /// <summary>
        /// Pixel offsets on each side of an edge that set the width of the antialias ramps; the
        /// factor below caps them at 45% of the width, so a thin stroke keeps a solid middle.
        /// </summary>
        private const float InnerAntialiasOffset0Default = -0.49f;
        private const float InnerAntialiasOffset1Default = 0.49f;
        private const float OuterAntialiasOffset0Default = -0.49f;
        private const float OuterAntialiasOffset1 = 0.49f;
        private const float AntialiasOffsetLowerBoundFactor = 0.45f;

        [SerializeField]
        private float _topLeft;

        [SerializeField]
        private float _topRight;

        [SerializeField]
        private float _bottomRight;

        [SerializeField]
        private float _bottomLeft;

        [SerializeField]
        private float _width;

        [SerializeField]
        private bool _fillEnabled;

        [SerializeField]
        private Color _fillColor;

        /// <summary>
        /// Scratch arrays filled on each rebuild in corner order: top-right, top-left, bottom-left,
        /// bottom-right.
        /// </summary>
        private readonly float[] _cornerRadiuses = new float[ 4 ];
        private readonly Vector3[] _cornerPositions = new Vector3[ 4 ];

        /// <summary>
        /// Direction from each corner, in that order, to its arc's center; scaled by a radius, it
        /// moves the pivot inward along both axes.
        /// </summary>
        private static readonly Vector3[] s_pivotOffsets = new Vector3[ 4 ]
        {
            new Vector3(-1 ,-1 , 0),
            new Vector3( 1 ,-1 , 0),
            new Vector3( 1 , 1 , 0),
            new Vector3(-1 , 1 , 0)
        };

        /// <summary>
        /// Radians where each corner's quarter arc starts: top-right runs from 0 to π/2, and the
        /// others follow counter-clockwise.
        /// </summary>
        private static readonly float[] s_startAngles = new float[ 4 ]
        {
            0                ,
            Mathf.PI * 0.5f  ,
            Mathf.PI         ,
            Mathf.PI * 1.5f  ,
        };

        protected override void OnPopulateMesh( VertexHelper helper )
        {
            var rect = GetPixelAdjustedRect();
            // Example: a 100 x 40 rect gives maxRadius 20, so a radius of 30 draws as 20 and a
            // negative one as 0.
            var maxRadius = Mathf.Min( rect.width * DivisionFactor, rect.height * DivisionFactor );
            var topLeft = Mathf.Clamp( this._topLeft, 0, maxRadius );
            var topRight = Mathf.Clamp( this._topRight, 0, maxRadius );
            var bottomRight = Mathf.Clamp( this._bottomRight, 0, maxRadius );
            var bottomLeft = Mathf.Clamp( this._bottomLeft, 0, maxRadius );
            // Without fill, the first vertex of each ring takes the stroke color at zero alpha, so
            // the stroke's inner edge fades to transparent instead of to a fill.
            var fillColor = this._fillEnabled ? this._fillColor : new Color( color.r, color.g, color.b, 0 );

            var outerZeroAlpha = new Color( this.color.r, this.color.g, this.color.b, 0 );

            var vertices = _vertices;
            var indices = _indices;

            _cornerRadiuses[ 0 ] = topRight;
            _cornerRadiuses[ 1 ] = topLeft;
            _cornerRadiuses[ 2 ] = bottomLeft;
            _cornerRadiuses[ 3 ] = bottomRight;

            _cornerPositions[ 0 ] = new Vector3( rect.xMax, rect.yMax );
            _cornerPositions[ 1 ] = new Vector3( rect.xMin, rect.yMax );
            _cornerPositions[ 2 ] = new Vector3( rect.xMin, rect.yMin );
            _cornerPositions[ 3 ] = new Vector3( rect.xMax, rect.yMin );

            vertices.Clear();
            indices.Clear();

            for ( int cornerIndex = 0; cornerIndex < 4; ++cornerIndex )
            {
                float innerRadius = _cornerRadiuses[ cornerIndex ];
                // outerRadius is the radius of the stroke's inner edge: the corner radius minus
                // the width, never below 0.
                float outerRadius = Mathf.Max( innerRadius - _width, 0 );

                var innerPivot = _cornerPositions[ cornerIndex ] + s_pivotOffsets[ cornerIndex ] * innerRadius;
                // When the width exceeds the radius, the inner-edge pivot sits width pixels in
                // from the corner with radius 0, which gives a square inner corner. Example:
                // radius 4 and width 10 give an outer arc of radius 4 and a square inner corner 10
                // px in.
                var outerPivot = _cornerPositions[ cornerIndex ] + s_pivotOffsets[ cornerIndex ] * Mathf.Max( innerRadius, _width );

                var startAngle = s_startAngles[ cornerIndex ];

                // Each offset is kept from crossing its pivot, which would mean a negative radius,
                // and the offsets facing into the stroke are kept to at most 45% of the width.
                var antialiasOuter0 = Mathf.Max( OuterAntialiasOffset0Default, -outerRadius );
                var antialiasOuter1 = Mathf.Min( OuterAntialiasOffset1, _width * AntialiasOffsetLowerBoundFactor );

                var antialiasInner0 = Mathf.Max( Mathf.Max( InnerAntialiasOffset0Default, -_width * AntialiasOffsetLowerBoundFactor ), -innerRadius );
                var antialiasInner1 = InnerAntialiasOffset1Default;

                var offsetXYZ = new Vector3( Mathf.Cos( startAngle ), Mathf.Sin( startAngle ), 0 );
                var outerOffset0 = outerPivot + offsetXYZ * ( outerRadius + antialiasOuter0 );
                var outerOffset1 = outerPivot + offsetXYZ * ( outerRadius + antialiasOuter1 );
                var innerOffset0 = innerPivot + offsetXYZ * ( innerRadius + antialiasInner0 );
                var innerOffset1 = innerPivot + offsetXYZ * ( innerRadius + antialiasInner1 );

                // Ring vertices run from inside to outside: fill-colored, stroke, stroke,
                // transparent; the index pattern below depends on this order.
                vertices.Add( new UIVertex { color = fillColor, position = outerOffset0 } );
                vertices.Add( new UIVertex { color = color, position = outerOffset1 } );
                vertices.Add( new UIVertex { color = color, position = innerOffset0 } );
                vertices.Add( new UIVertex { color = outerZeroAlpha, position = innerOffset1 } );

                // The first ring of each corner after the first is joined to the last ring of the
                // previous corner, forming a straight side; the side from the last corner back to
                // the first is closed after the loop.
                if ( cornerIndex != 0 )
                {
                    var v = vertices.Count;

                    // v-8..v-5 is the previous ring and v-4..v-1 the new one; each pair of
                    // triangles fills the quad between matching neighbours, giving three quads per
                    // step.
                    indices.Add( v - 4 );
                    indices.Add( v - 8 );
                    indices.Add( v - 3 );

                    indices.Add( v - 3 );
                    indices.Add( v - 8 );
                    indices.Add( v - 7 );

                    indices.Add( v - 3 );
                    indices.Add( v - 7 );
                    indices.Add( v - 2 );

                    indices.Add( v - 2 );
                    indices.Add( v - 7 );
                    indices.Add( v - 6 );

                    indices.Add( v - 2 );
                    indices.Add( v - 6 );
                    indices.Add( v - 1 );

                    indices.Add( v - 1 );
                    indices.Add( v - 6 );
                    indices.Add( v - 5 );
                }

                // Segment count grows with arc length: radius 40 gives 40 * π * 0.25 ≈ 31.4,
                // rounded up to 32, while radii under about 7.6 use the minimum of 6.
                int partNum = Mathf.CeilToInt( Mathf.Max( MinDivision, innerRadius * Mathf.PI * DivisionFactor * DivisionFactor ) );

                for ( int part = 1; part <= partNum; ++part )
                {
                    // part runs from 1 to partNum because the ring at the arc start was added
                    // before this loop; the last ring lands exactly at startAngle + π/2.
                    var angle = startAngle + Mathf.PI * DivisionFactor * part / partNum;
                    var offsetXYZnext = new Vector3( Mathf.Cos( angle ), Mathf.Sin( angle ), 0 );
                    var outerOffset0next = outerPivot + offsetXYZnext * ( outerRadius + antialiasOuter0 );
                    var outerOffset1next = outerPivot + offsetXYZnext * ( outerRadius + antialiasOuter1 );
                    var innerOffset0next = innerPivot + offsetXYZnext * ( innerRadius + antialiasInner0 );
                    var innerOffset1next = innerPivot + offsetXYZnext * ( innerRadius + antialiasInner1 );

                    vertices.Add( new UIVertex { color = fillColor, position = outerOffset0next } );
                    vertices.Add( new UIVertex { color = color, position = outerOffset1next } );
                    vertices.Add( new UIVertex { color = color, position = innerOffset0next } );
                    vertices.Add( new UIVertex { color = outerZeroAlpha, position = innerOffset1next } );

                    var v = vertices.Count;

                    indices.Add( v - 4 );
                    indices.Add( v - 8 );
                    indices.Add( v - 3 );

                    indices.Add( v - 3 );
                    indices.Add( v - 8 );
                    indices.Add( v - 7 );

                    indices.Add( v - 3 );
                    indices.Add( v - 7 );
                    indices.Add( v - 2 );

                    indices.Add( v - 2 );
                    indices.Add( v - 7 );
                    indices.Add( v - 6 );

                    indices.Add( v - 2 );
                    indices.Add( v - 6 );
                    indices.Add( v - 1 );

                    indices.Add( v - 1 );
                    indices.Add( v - 6 );
                    indices.Add( v - 5 );
                }
            }

            {
                // Closes the strip by joining the last ring (v-4..v-1) to the first ring (0..3),
                // which forms the right side between bottom-right and top-right.
                var v = vertices.Count;

                indices.Add( v - 4 );
                indices.Add( 0 );
                indices.Add( v - 3 );

                indices.Add( v - 3 );
                indices.Add( 0 );
                indices.Add( 1 );

                indices.Add( v - 3 );
                indices.Add( 1 );
                indices.Add( v - 2 );

                indices.Add( v - 2 );
                indices.Add( 1 );
                indices.Add( 2 );

                indices.Add( v - 2 );
                indices.Add( 2 );
                indices.Add( v - 1 );

                indices.Add( v - 1 );
                indices.Add( 2 );
                indices.Add( 3 );
            }

            if ( _fillEnabled )
            {
                // Index of the fan center. Each ring's first vertex sits at a multiple of 4, so i
                // and i + 4 are neighbouring inner-edge vertices, and the last triangle closes
                // from the final ring back to vertex 0.
                var offsetCenter = vertices.Count;

                vertices.Add( new UIVertex { color = fillColor, position = new Vector3( rect.center.x, rect.center.y ) } );

                for ( int i = 0; i + 4 < offsetCenter; i += 4 )
                {
                    indices.Add( offsetCenter );
                    indices.Add( i );
                    indices.Add( i + 4 );
                }

                indices.Add( offsetCenter );
                indices.Add( offsetCenter - 4 );
                indices.Add( 0 );
            }

            // Replaces whatever the helper held with this stream.
            helper.Clear();
            helper.AddUIVertexStream( vertices, indices );
        }

        /// <summary>
        /// Per border topLeft radius.
        /// In pixels, starting from top-left corner tangent's intersection.
        /// Clamped to not extend past the middle.
        /// </summary>
        public float topLeft
        {
            set
            {
                // Mathf.Approximately skips a rebuild for equal or near-equal values; the stored
                // radius stays unclamped, and clamping happens only in OnPopulateMesh.
                if ( !Mathf.Approximately( _topLeft, value ) )
                {
                    _topLeft = value;
                    SetVerticesDirty();
                }
            }
            get { return _topLeft; }
        }

        /// <summary>
        /// Per border topRight radius.
        /// In pixels, starting from top-right corner tangent's intersection.
        /// Clamped to not extend past the middle.
        /// </summary>
        public float topRight
        {
            set
            {
                if ( !Mathf.Approximately( _topRight, value ) )
                {
                    _topRight = value;
                    SetVerticesDirty();
                }
            }
            get { return _topRight; }
        }

        /// <summary>
        /// Per border bottomRight radius.
        /// In pixels, starting from bottom-right corner tangent's intersection.
        /// Clamped to not extend past the middle.
        /// </summary>
        public float bottomRight
        {
            set
            {
                if ( !Mathf.Approximately( _bottomRight, value ) )
                {
                    _bottomRight = value;
                    SetVerticesDirty();
                }
            }
            get { return _bottomRight; }
        }

        /// <summary>
        /// Per border bottomLeft radius.
        /// In pixels, starting from bottom-left corner tangent's intersection.
        /// Clamped to not extend past the middle.
        /// </summary>
        public float bottomLeft
        {
            set
            {
                if ( !Mathf.Approximately( _bottomLeft, value ) )
                {
                    _bottomLeft = value;
                    SetVerticesDirty();
                }
            }
            get { return _bottomLeft; }
        }

        /// <summary>
        /// Border width. In pixels.
        /// </summary>
        public float width
        {
            set
            {
                // Width is not clamped; a width larger than a radius squares that corner's inner
                // edge, as traced in OnPopulateMesh.
                if ( !Mathf.Approximately( _width, value ) )
                {
                    _width = value;
                    SetVerticesDirty();
                }
            }
            get { return _width; }
        }

        /// <summary>
        /// Is the center fill enabled.
        /// </summary>
        public bool fillEnabled
        {
            set
            {
                // Toggling fill changes both the fan and the first vertex color of every ring, so
                // the whole mesh is rebuilt.
                if ( _fillEnabled != value )
                {
                    _fillEnabled = value;
                    SetVerticesDirty();
                }
            }
            get { return _fillEnabled; }
        }

        /// <summary>
        /// The center fill's color.
        /// </summary>
        public Color fillColor
        {
            set
            {
                // A color that ColorUtil.Approximately treats as equal within this tolerance
                // leaves both the stored value and the mesh unchanged.
                if ( !ColorUtil.Approximately( _fillColor, value, 0.001953125f ) )
                {
                    _fillColor = value;
                    SetVerticesDirty();
                }
            }
            get { return _fillColor; }
        }
    }
}
