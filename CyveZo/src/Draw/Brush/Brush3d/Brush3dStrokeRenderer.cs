/*
 * Builds the 3D data used to paint on a mesh's texture and turns pointer strokes into image-space
 * brush points. Generate converts the input mesh to a managed triangle list and measures its
 * surface and UV areas. It then splits triangles whose UV footprint in texels is too large, builds
 * the UV-world map, UV bounds and spatial hash from that subdivided mesh, and copies the mesh into
 * persistent native arrays. Until SetViewport is called, the viewport projection map holds one
 * zeroed element. The stroke converter interpolates viewport pointer events, unprojects each
 * sample to image pixels through that map, and interpolates again at brush spacing before building
 * points. Native buffers are released by moving them out into DisposeData objects.
 */
using System.Collections.Generic;
using System.Linq;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Draw.Brush.Brush2d;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Editing.DrawContext;

namespace CyveZo.Draw.Brush.Brush3d
{
    /// <summary>
    /// Triangle given as three indices into a vertex list. Nothing here checks that the indices are
    /// in range.
    /// </summary>
    public readonly struct Face
    {
        public readonly int v0i;
        public readonly int v1i;
        public readonly int v2i;

        /// <summary>
        /// Maps 0, 1 and 2 to the three corner indices in order. Any other index throws.
        /// </summary>
        public int this[in int index] => index switch
        {
            0 => v0i,
            1 => v1i,
            2 => v2i,
            _ => throw new System.IndexOutOfRangeException($"index must be in [0, 2] ({index})")
        };

        public Face(int v0i, int v1i, int v2i)
        {
            this.v0i = v0i;
            this.v1i = v1i;
            this.v2i = v2i;
        }
    }

    /// <summary>
    /// A mesh.
    /// </summary>
    public sealed class Mesh
    {
        public readonly List<Vertex> vertices;
        public readonly List<Face> faces;

        public Mesh()
        {
            vertices = new List<Vertex>();
            faces = new List<Face>();
        }

        public Mesh(List<Vertex> vertices, List<Face> faces)
        {
            this.vertices = vertices;
            this.faces = faces;
        }
        
        /// <summary>
        /// Reads Normals and UV at the same index as Vertices, so both must be at least as long as
        /// Vertices. Faces from every submesh go into one list and share the single vertex list
        /// without index offsets.
        /// </summary>
        public static Mesh FromUnresolvedMesh(UnresolvedMesh unresolvedMesh)
        {
            Mesh m = new Mesh();
            
            for (int i = 0; i < unresolvedMesh.Vertices.Length; i++)
            {
                Vector3 v = unresolvedMesh.Vertices[i];
                Vector3 n = unresolvedMesh.Normals[i];
                Vector2 uv = unresolvedMesh.UV[i];
                
                m.vertices.Add(new Vertex(v, n, uv));
            }
            
            foreach (Submesh s in unresolvedMesh.Submeshes)
            {
                // Leftover indices that do not make a full triangle are ignored, for example the
                // last two of eight indices.
                for (int i = 0; i + 2 < s.Indices.Length; i += 3)
                {
                    int vi0 = s.Indices[i + 0];
                    int vi1 = s.Indices[i + 1];
                    int vi2 = s.Indices[i + 2];

                    m.faces.Add(new Face(vi0, vi1, vi2));
                }
            }
            
            return m;
        }

        /// <summary>
        /// The copy gets its own lists, so adding or replacing faces, as UvRemesh does, leaves the
        /// source mesh unchanged.
        /// </summary>
        public Mesh CloneDeep() => new Mesh(vertices.ToList(), faces.ToList());
    }

    public sealed class NativeMesh : DisposableBase
    {
        public struct Body
        {
            public readonly NativeArray<Vertex> vertices;
            public readonly NativeArray<Face> faces;

            public Body(NativeArray<Vertex> vertices, NativeArray<Face> faces)
            {
                this.vertices = vertices;
                this.faces = faces;
            }
        }

        private readonly UnmanagedValueMember<Body> _body;
        
        /// <summary>
        /// Hands out the native arrays without transferring ownership. They become invalid once
        /// this NativeMesh is disposed.
        /// </summary>
        public Body BorrowedBody => _body.Body;

        public static NativeMesh FromMesh(Mesh mesh)
        {
            List<Vertex> vertices = mesh.vertices;
            List<Face> faces = mesh.faces;
            
            // Persistent allocations live until DisposeData.DoDispose releases them.
            NativeArray<Vertex> nativeVertices = new NativeArray<Vertex>(vertices.Count, Allocator.Persistent, NativeArrayOptions.ClearMemory);
            NativeArray<Face> nativeFaces = new NativeArray<Face>(faces.Count, Allocator.Persistent, NativeArrayOptions.ClearMemory);

            for (int i = 0; i < vertices.Count; i++)
            {
                nativeVertices[i] = vertices[i];
            }
            
            for (int i = 0; i < faces.Count; i++)
            {
                nativeFaces[i] = faces[i];
            }
            
            return new NativeMesh(new Body(nativeVertices, nativeFaces));
        }

        private NativeMesh(Body body)
        {
            _body = new UnmanagedValueMember<Body>(body);
        }

        /// <summary>
        /// Moves the body out of its member so the arrays are freed only through the returned
        /// DisposeData.
        /// </summary>
        protected override IDisposeData MoveToDisposeData()
        {
            Body body = _body.MoveOut();

            return new DisposeData(body.vertices, body.faces);
        }

        public sealed class DisposeData : IDisposeData
        {
            private readonly NativeArray<Vertex> _vertices;
            private readonly NativeArray<Face> _faces;

            public DisposeData(NativeArray<Vertex> vertices, NativeArray<Face> faces)
            {
                _vertices = vertices;
                _faces = faces;
            }

            public void DoDispose()
            {
                _vertices.Dispose();
                _faces.Dispose();
            }
        }
    }

    public static class MeshAreaUtil
    {
        /// <summary>
        /// Both totals are sums of per-triangle cross-product magnitudes, which are twice each
        /// triangle's area, halved at the end. For the triangle (0,0,0), (1,0,0), (0,1,0) the cross
        /// product is (0,0,1), giving an area of 0.5. The UV total uses the absolute 2D cross
        /// product, so mirrored UVs still add area and overlapping UV triangles count more than
        /// once. An empty face list gives 0 for both.
        /// </summary>
        public static void Measure(Mesh mesh, out float meshArea, out float uvUsageRatio)
        {
            float doubledMeshArea = 0;
            float doubledUvArea = 0;

            foreach (Face face in mesh.faces)
            {
                Vertex v0 = mesh.vertices[face.v0i];
                Vertex v1 = mesh.vertices[face.v1i];
                Vertex v2 = mesh.vertices[face.v2i];

                doubledMeshArea += Vector3.Cross(v1.position - v0.position, v2.position - v0.position).magnitude;
                doubledUvArea += Mathf.Abs(Perp(v1.uv - v0.uv, v2.uv - v0.uv));
            }

            meshArea = doubledMeshArea * 0.5f;
            uvUsageRatio = doubledUvArea * 0.5f;
        }

        // Calc perp(a, b) == cross(a, b).z
        private static float Perp(Vector2 a, Vector2 b)
        {
            return a.x * b.y - a.y * b.x;
        }
    }

    /// <summary>
    /// Subdivides a mesh until the area of each triangle in UV space is at most a given size.
    /// </summary>
    public static class MeshSubdivisionUtil
    {
        /// <summary>
        /// Key for one mesh edge, stored with the smaller index first by GetSubdivVertex. Equality
        /// is ordered, so that ordering is what makes (3,7) and (7,3) the same key.
        /// </summary>
        private readonly struct VertexIndexPair : System.IEquatable<VertexIndexPair>
        {
            public readonly int a;
            public readonly int b;

            public VertexIndexPair(int a, int b)
            {
                this.a = a;
                this.b = b;
            }

            public override int GetHashCode() => a * 397 ^ b;

            public bool Equals(VertexIndexPair other) => a == other.a && b == other.b;

            public override bool Equals(object obj)
            {
                if (obj is VertexIndexPair tuple) return this.Equals(tuple);
                return false;
            }

            public static bool operator ==(VertexIndexPair lht, VertexIndexPair rht) => lht.Equals(rht);

            public static bool operator !=(VertexIndexPair lht, VertexIndexPair rht) => !(lht == rht);
        }
        
        /// <summary>
        /// Returns the index of an edge's midpoint vertex, creating it on first request. Later
        /// calls for the same edge, from either direction or from a neighbouring face, reuse that
        /// vertex, so adjacent split triangles share midpoints.
        /// </summary>
        private static int GetSubdivVertex(
            Mesh mesh, 
            Dictionary<VertexIndexPair, int> vertexSubdivision,
            int v0i, 
            int v1i)
        {
            // Put the smaller index first so both directions of the edge map to one dictionary
            // key.
            int a = Mathf.Min(v0i, v1i);
            int b = Mathf.Max(v0i, v1i);
            VertexIndexPair key = new VertexIndexPair(a, b);

            if (vertexSubdivision.TryGetValue(key, out int result))
            {
                return result;
            }

            Vertex v0 = mesh.vertices[v0i];
            Vertex v1 = mesh.vertices[v1i];
            
            Vector3 position = (v0.position + v1.position) * 0.5f;
            // The normal is the normalized sum of the two end normals, not their half-sum.
            Vector3 normal = (v0.normal + v1.normal).normalized;
            Vector2 uv = (v0.uv + v1.uv) * 0.5f;

            Vertex vertex = new Vertex(position, normal, uv);
            // The new vertex's index is the list count before it is appended.
            result = mesh.vertices.Count;
            mesh.vertices.Add(vertex);
            vertexSubdivision[key] = result;
            return result;
        }

        // Calc perp(a, b) == cross(a, b).z
        private static float Perp(ref Vector2 a, ref Vector2 b)
        {
            return a.x * b.y - a.y * b.x;
        }
        
        /// <summary>
        /// Repeats passes over the faces until a pass splits nothing. Each split replaces a
        /// triangle with four triangles on its edge midpoints. The value compared with maxArea is
        /// twice the UV triangle area times textureArea. For a 1024×1024 texture (1048576) and UV
        /// legs (0.02,0) and (0,0.02), it is 0.0004 × 1048576 ≈ 419 &gt; 400, so the face splits.
        /// Each child gets a quarter, about 105, so the next pass leaves them alone. Zero-area UV
        /// triangles are never split.
        /// </summary>
        public static void UvRemesh(Mesh mesh, float textureArea, float maxArea)
        {
            // Shared across all passes, so an edge split in one pass reuses its midpoint when the
            // neighbour splits later.
            Dictionary<VertexIndexPair, int> vertexSubdivision = new Dictionary<VertexIndexPair, int>();
            
            // For limits below 10 the mesh is returned unchanged.
            if (maxArea < 10)
            {
                return;
            }

            bool updated;
            do
            {
                updated = false;
                
                // Only faces that existed at the start of the pass are examined. Faces appended
                // during the pass are checked in the next one.
                int facesSize = mesh.faces.Count;
                
                for (int faceIndex = 0; faceIndex < facesSize; faceIndex++)
                {
                    Face face = mesh.faces[faceIndex];
                    int v0i = face.v0i;
                    int v1i = face.v1i;
                    int v2i = face.v2i;
                    
                    Vertex v0 = mesh.vertices[v0i];
                    Vertex v1 = mesh.vertices[v1i];
                    Vertex v2 = mesh.vertices[v2i];
                    
                    var uv0 = v0.uv;
                    var uv1 = v1.uv;
                    var uv2 = v2.uv;
                    
                    var u1 = uv1 - uv0;
                    var u2 = uv2 - uv0;

                    float priArea = Mathf.Abs(Perp(ref u1, ref u2)) * textureArea;

                    if (priArea > maxArea)
                    {
                        int v01i = GetSubdivVertex(mesh, vertexSubdivision, v0i, v1i);
                        int v12i = GetSubdivVertex(mesh, vertexSubdivision, v1i, v2i);
                        int v20i = GetSubdivVertex(mesh, vertexSubdivision, v2i, v0i);

                        // The middle triangle overwrites the original slot and the three corner
                        // triangles are appended. All four keep the original winding order.
                        mesh.faces[faceIndex] = new Face(v01i, v12i, v20i);
                        mesh.faces.Add(new Face(v1i, v12i, v01i));
                        mesh.faces.Add(new Face(v2i, v20i, v12i));
                        mesh.faces.Add(new Face(v0i, v01i, v20i));
                        updated = true;
                    }
                }
            } while (updated);
        }
    }

    /// <summary>
    /// IEventConverter for ImageSpace3d brushes.
    /// 
    /// ・途中でImageSpaceに逆projectionして、(x,y)に対して描画していく。
    /// </summary>
    public abstract class ImageSpace3dEventConverterBase<StrokeParamType, PointType> : IEventConverter<TargetData, StrokeParamType, PointType>
        where StrokeParamType : struct, IPoint2dStrokeParam
        where PointType : struct, IPoint2dRendererPoint<PointType>
    {
        /// <summary>
        /// Only UV and World are accepted by Convert. Both produce the same result there.
        /// </summary>
        private readonly SizeSpace sizeSpace;

        private readonly PointerEventInterpolator viewportPointerEventInterpolator;
        private readonly PointerEventInterpolator imagePointerEventInterpolator;
        private readonly List<PointerEvent> unprojectedPoints;
        private readonly List<PointType> result;

        /// <summary>
        /// Builds one brush point from an image-space pointer event and the radius chosen by
        /// Convert.
        /// </summary>
        protected abstract PointType ConvertPoint(StrokeParamType param, PointerEvent pointerEvent, float radius);
        
        public ImageSpace3dEventConverterBase(SizeSpace sizeSpace)
        {
            this.sizeSpace = sizeSpace;

            viewportPointerEventInterpolator = new PointerEventInterpolator();
            imagePointerEventInterpolator = new PointerEventInterpolator();
            unprojectedPoints = new List<PointerEvent>();
            result = new List<PointType>(1000);
        }

        /// <summary>
        /// Only raw viewport events are collected here. Unprojection and image-space spacing happen
        /// in Convert.
        /// </summary>
        public void AddPointerEvent(TargetData context, PointerEvent pointerEvent)
        {
            viewportPointerEventInterpolator.AddPointerEvent(pointerEvent);
        }

        /// <summary>
        /// Lets the viewport interpolator extrapolate the stroke tail so its final segments can be
        /// consumed by the next Convert.
        /// </summary>
        public void Finish()
        {
            viewportPointerEventInterpolator.Finish();
        }

        /// <summary>
        /// Returns the same list instance on every call, cleared and refilled, so callers must use
        /// it before the next call. Both interpolators keep state between calls, so each call
        /// handles only the newly available curve segments.
        /// </summary>
        public List<PointType> Convert(TargetData context, StrokeParamType param)
        {
            result.Clear();
            unprojectedPoints.Clear();
            Info3dGenerated info3dGenerated = context.Info3dGenerated;
            Info3dSpecified info3dSpecified = context.info3dSpecified;
            
            // Without both generated and specified 3D info, an empty list is returned.
            if (info3dGenerated == null || info3dSpecified == null)
            {
                return result;
            }

            // Samples the viewport curve every 0.5 units of the viewport event positions before
            // unprojecting.
            PointerEventInterpolator.IntervalGetterDelegate g = new PointerEventInterpolator.IntervalGetterDelegate(pointerEvent => 0.5f);
                
            foreach (PointerEvent pointerEvent in viewportPointerEventInterpolator.Convert(g))
            {
                // Samples that do not unproject onto the image are dropped.
                if (UnprojectUtil.UnprojectToImage(info3dGenerated.ViewportSize, info3dGenerated.ProjWorldMap, pointerEvent, context.bitmapSize, out PointerEvent unprojected))
                {
                    unprojectedPoints.Add(unprojected);
                }
            }
            
            foreach (PointerEvent unprojected in unprojectedPoints) {
                imagePointerEventInterpolator.AddPointerEvent(unprojected);
            }

            // Spacing in image pixels is Radius × IntervalRatio. For example, a radius of 10 with
            // a ratio of 0.1 places points 1 pixel apart.
            switch (sizeSpace)
            {
                case SizeSpace.UV:
                case SizeSpace.World:
                    PointerEventInterpolator.IntervalGetterDelegate g1 = new PointerEventInterpolator.IntervalGetterDelegate(pointerEvent => param.Radius * param.IntervalRatio);
                    
                    foreach (PointerEvent pointerEvent in imagePointerEventInterpolator
                        .Convert(g1))
                    {
                        result.Add(ConvertPoint(param, pointerEvent, param.Radius));
                    }

                    break;
                default:
                    throw new System.InvalidOperationException(
                        string.Format("Unknown SizeSpace: {0}", sizeSpace)
                    );
            }
            
            if (param.IsMirroring)
            {
                Mirror(result, context.bitmapSize);
            }
            
            return result;
        }

        /// <summary>
        /// Appends one mirrored copy of each point, doubling the list. The count is taken first so
        /// the appended copies are not mirrored again.
        /// </summary>
        private static void Mirror(List<PointType> points, BitmapSize bitmapSize)
        {
            int size = points.Count;
            for (int i = 0; i < size; i++)
            {
                points.Add(points[i].GetMirrored(bitmapSize));
            }
        }
    }

    /// <summary>
    /// Input for Generate: the unresolved mesh and the size of the texture being edited.
    /// </summary>
    public sealed class Info3dSpecified
    {
        public readonly UnresolvedMesh mesh;
        public readonly BitmapSize editTextureSize;
        
        public Info3dSpecified(UnresolvedMesh mesh, BitmapSize editTextureSize)
        {
            this.mesh = mesh;
            this.editTextureSize = editTextureSize;
        }
    }

    public sealed class Info3dGenerated : DisposableBase
    {
        /// <summary>
        /// Passed to UvRemesh as its maxArea limit.
        /// </summary>
        private const float uvRemeshSize = 400;
        public readonly UnmanagedReferenceMember<NativeMesh> uvMesh;
        private readonly UnmanagedValueMember<NativeArray<UvWorldElement>> uvWorldMap;
        private readonly UnmanagedValueMember<NativeArray<UvBounds>> uvBounds;
        public readonly SpatialHash spatialHash;
        private BitmapSize viewportSize;
        private UnmanagedValueMember<NativeArray<ProjWorldElement>> projWorldMap;
        public readonly float meshArea;
        public readonly float uvUsageRatio;
        
        public NativeArray<UvWorldElement> UvWorldMap
        {
            get
            {
                DisposeCheck();
                return uvWorldMap.Body;
            }
        }
        
        public NativeArray<UvBounds> UvBounds
        {
            get
            {
                DisposeCheck();
                return uvBounds.Body;
            }
        }
        
        public BitmapSize ViewportSize
        {
            get
            {
                DisposeCheck();
                return viewportSize;
            }
        }
        
        public NativeArray<ProjWorldElement> ProjWorldMap
        {
            get
            {
                DisposeCheck();
                return projWorldMap.Body;
            }
        }

        private Info3dGenerated(
            NativeMesh uvMesh,
            UvWorldElement[] uvWorldMap,
            UvBounds[] uvBounds,
            SpatialHash spatialHash, 
            float meshArea,
            float uvUsageRatio)
        {
            this.uvMesh = new UnmanagedReferenceMember<NativeMesh>(uvMesh);
            // Copies the managed arrays into persistent native arrays, which are released through
            // DisposeData.
            this.uvWorldMap = new UnmanagedValueMember<NativeArray<UvWorldElement>>(new NativeArray<UvWorldElement>(uvWorldMap, Allocator.Persistent));
            this.uvBounds = new UnmanagedValueMember<NativeArray<UvBounds>>(new NativeArray<UvBounds>(uvBounds, Allocator.Persistent));
            this.spatialHash = spatialHash;
            // Starts with a 1×1 viewport and a single zeroed projection element until SetViewport
            // sizes it.
            this.viewportSize = new BitmapSize(1, 1);
            this.projWorldMap = new UnmanagedValueMember<NativeArray<ProjWorldElement>>(new NativeArray<ProjWorldElement>(viewportSize.NumPixels, Allocator.Persistent, NativeArrayOptions.ClearMemory));
            this.meshArea = meshArea;
            this.uvUsageRatio = uvUsageRatio;
        }
        
        public static Info3dGenerated Generate(Info3dSpecified specified)
        {
            BitmapSize editTextureSize = specified.editTextureSize;
            int width = editTextureSize.x;
            int height = editTextureSize.y;
            // The whole edit-texture pixel count scales UV areas into texels for subdivision.
            int editTextureAreaUsedByMesh = width * height;
            Mesh mesh = Mesh.FromUnresolvedMesh(specified.mesh);
            // Measured before subdivision. Midpoint splitting of flat triangles leaves both totals
            // unchanged.
            MeshAreaUtil.Measure(mesh, out float meshArea, out float uvUsageRatio);

            // Must run before the maps below so that they are built from the subdivided mesh.
            MeshSubdivisionUtil.UvRemesh(mesh, editTextureAreaUsedByMesh, uvRemeshSize);
            
            UvWorldElement[] uvWorldMap = UvWorldMapUtil.Generate(editTextureSize, mesh);
            UvWorldMapUtil.Expand(editTextureSize, uvWorldMap);
            
            UvBounds[] uvBounds = UvBoundsUtil.Generate(editTextureSize, mesh);
            
            SpatialHash spatialHash = SpatialHashUtil.Generate(mesh);

            NativeMesh uvMesh = NativeMesh.FromMesh(mesh);

            return new Info3dGenerated(uvMesh, uvWorldMap, uvBounds, spatialHash, meshArea, uvUsageRatio);
        }
        
        
        /// <summary>
        /// Reallocates the projection map only when the pixel count changes. A new size with the
        /// same count, such as 800×600 versus 600×800, reuses the existing buffer. The map is then
        /// regenerated from the native mesh and the view-projection matrix.
        /// </summary>
        public void SetViewport(BitmapSize viewportSize, Matrix4x4 vp)
        {
            DisposeCheck();
            if (this.viewportSize.NumPixels != viewportSize.NumPixels)
            {
                // The old array is moved out and freed before its replacement is stored.
                projWorldMap.MoveOut().Dispose();
                this.projWorldMap = new UnmanagedValueMember<NativeArray<ProjWorldElement>>(new NativeArray<ProjWorldElement>(viewportSize.NumPixels, Allocator.Persistent, NativeArrayOptions.ClearMemory));
            }
            this.viewportSize = viewportSize;
            
            // An empty JobHandle is passed as the dependency.
            ProjWorldMapUtil.GenerateProjWorldMap(projWorldMap.Body, viewportSize, uvMesh.Body, vp, new JobHandle());
        }

        /// <summary>
        /// Moves every native member out so DisposeData frees each one exactly once.
        /// </summary>
        protected override IDisposeData MoveToDisposeData()
        {
            return new DisposeData(uvMesh.MoveOut(), 
                uvWorldMap.MoveOut(), 
                uvBounds.MoveOut(), 
                projWorldMap.MoveOut());
        }

        private sealed class DisposeData : IDisposeData
        {
            private readonly NativeMesh uvMesh;
            private readonly NativeArray<UvWorldElement> uvWorldMap;
            private readonly NativeArray<UvBounds> uvBounds;
            private readonly NativeArray<ProjWorldElement> projWorldMap;

            public DisposeData(
                NativeMesh uvMesh, 
                NativeArray<UvWorldElement> uvWorldMap, 
                NativeArray<UvBounds> uvBounds,
                NativeArray<ProjWorldElement> projWorldMap)
            {
                this.uvMesh = uvMesh;
                this.uvWorldMap = uvWorldMap;
                this.uvBounds = uvBounds;
                this.projWorldMap = projWorldMap;
            }

            public void DoDispose()
            {
                uvMesh.Dispose();
                uvWorldMap.Dispose();
                uvBounds.Dispose();
                projWorldMap.Dispose();
            }
        }
    }
}
