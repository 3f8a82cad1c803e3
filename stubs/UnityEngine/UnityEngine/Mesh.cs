// Stand-in for the Unity engine's Mesh: all vertex, index and blend shape data kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public sealed class Mesh : Object
    {
        struct SubMesh { public int[] indices; public MeshTopology topology; }
        struct Frame { public float weight; public Vector3[] dv, dn, dt; }

        Vector3[] _vertices = new Vector3[0], _normals = new Vector3[0];
        Vector4[] _tangents = new Vector4[0];
        Color[] _colors = new Color[0];
        Vector4[][] _uvs = new Vector4[8][];
        BoneWeight[] _boneWeights = new BoneWeight[0];
        Matrix4x4[] _bindposes = new Matrix4x4[0];
        List<SubMesh> _subMeshes = new List<SubMesh>();
        List<string> _shapeNames = new List<string>();
        List<List<Frame>> _shapeFrames = new List<List<Frame>>();

        public Mesh() { }

        public bool isReadable { get; private set; } = true;
        /// <summary>Kept as set; indices are held as ints whatever the format.</summary>
        public UnityEngine.Rendering.IndexFormat indexFormat { get; set; }
        public Bounds bounds { get; set; }
        public int vertexCount => _vertices.Length;

        public Vector3[] vertices
        {
            get => (Vector3[])_vertices.Clone();
            set
            {
                var n = value?.Length ?? 0;
                if (n != _vertices.Length)
                {
                    // A new vertex count drops the other channels that no longer fit, as the engine does.
                    if (_normals.Length != n) _normals = new Vector3[0];
                    if (_tangents.Length != n) _tangents = new Vector4[0];
                    if (_colors.Length != n) _colors = new Color[0];
                    if (_boneWeights.Length != n) _boneWeights = new BoneWeight[0];
                    for (var i = 0; i < 8; i++) if (_uvs[i] != null && _uvs[i].Length != n) _uvs[i] = null;
                }
                _vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone();
            }
        }

        public Vector3[] normals { get => (Vector3[])_normals.Clone(); set => _normals = Channel(value); }
        public Vector4[] tangents { get => (Vector4[])_tangents.Clone(); set => _tangents = Channel(value); }
        public Color[] colors { get => (Color[])_colors.Clone(); set => _colors = Channel(value); }
        public Color32[] colors32
        {
            get => _colors.Select(c => (Color32)c).ToArray();
            set => _colors = Channel(value?.Select(c => (Color)c).ToArray());
        }
        public BoneWeight[] boneWeights { get => (BoneWeight[])_boneWeights.Clone(); set => _boneWeights = Channel(value); }
        public Matrix4x4[] bindposes { get => (Matrix4x4[])_bindposes.Clone(); set => _bindposes = value == null ? new Matrix4x4[0] : (Matrix4x4[])value.Clone(); }

        T[] Channel<T>(T[] value)
        {
            if (value == null || value.Length == 0) return new T[0];
            // A length that does not match the vertex count throws here. Unity instead logs an
            // error to the console and leaves the channel as it was. An empty array clears the
            // channel in both.
            if (value.Length != _vertices.Length) throw new ArgumentException("Mesh.vertices is too small. The supplied vertex array has less vertices than are referenced by the triangles array.");
            return (T[])value.Clone();
        }

        Vector2[] GetUV(int ch) => _uvs[ch]?.Select(v => new Vector2(v.x, v.y)).ToArray() ?? new Vector2[0];
        void SetUV(int ch, IEnumerable<Vector4> value)
        {
            var a = value?.ToArray();
            _uvs[ch] = a == null || a.Length == 0 ? null : Channel(a);
        }
        static IEnumerable<Vector4> V4(IEnumerable<Vector2> v) => v?.Select(x => new Vector4(x.x, x.y, 0f, 0f));

        public Vector2[] uv { get => GetUV(0); set => SetUV(0, V4(value)); }
        public Vector2[] uv2 { get => GetUV(1); set => SetUV(1, V4(value)); }
        public Vector2[] uv3 { get => GetUV(2); set => SetUV(2, V4(value)); }
        public Vector2[] uv4 { get => GetUV(3); set => SetUV(3, V4(value)); }
        public Vector2[] uv5 { get => GetUV(4); set => SetUV(4, V4(value)); }
        public Vector2[] uv6 { get => GetUV(5); set => SetUV(5, V4(value)); }
        public Vector2[] uv7 { get => GetUV(6); set => SetUV(6, V4(value)); }
        public Vector2[] uv8 { get => GetUV(7); set => SetUV(7, V4(value)); }

        public void SetUVs(int channel, List<Vector2> uvs) => SetUV(channel, V4(uvs));

        public void SetVertices(List<Vector3> inVertices) => vertices = inVertices?.ToArray();
        public void SetNormals(List<Vector3> inNormals) => normals = inNormals?.ToArray();

        public int subMeshCount
        {
            get => _subMeshes.Count;
            set
            {
                while (_subMeshes.Count > value) _subMeshes.RemoveAt(_subMeshes.Count - 1);
                while (_subMeshes.Count < value) _subMeshes.Add(new SubMesh { indices = new int[0] });
            }
        }

        public int[] triangles
        {
            get => _subMeshes.Where(s => s.topology == MeshTopology.Triangles).SelectMany(s => s.indices).ToArray();
            set { subMeshCount = 1; SetIndices(value, MeshTopology.Triangles, 0); }
        }

        public int[] GetTriangles(int submesh) => _subMeshes[submesh].topology == MeshTopology.Triangles ? GetIndices(submesh) : new int[0];
        public void SetTriangles(int[] triangles, int submesh) => SetIndices(triangles, MeshTopology.Triangles, submesh, true, 0);
        public void SetTriangles(int[] triangles, int submesh, bool calculateBounds, int baseVertex = 0) => SetIndices(triangles, MeshTopology.Triangles, submesh, calculateBounds, baseVertex);
        public void SetTriangles(List<int> triangles, int submesh, bool calculateBounds = true, int baseVertex = 0) => SetIndices(triangles.ToArray(), MeshTopology.Triangles, submesh, calculateBounds, baseVertex);

        public int[] GetIndices(int submesh) => (int[])_subMeshes[submesh].indices.Clone();
        public MeshTopology GetTopology(int submesh) => _subMeshes[submesh].topology;
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) => SetIndices(indices, topology, submesh, true, 0);

        public void SetIndices(int[] indices, MeshTopology topology, int submesh, bool calculateBounds, int baseVertex = 0)
        {
            if (submesh < 0 || submesh >= _subMeshes.Count) throw new IndexOutOfRangeException($"Invalid submesh index {submesh}");
            var a = (indices ?? new int[0]).Select(i => i + baseVertex).ToArray();
            if (a.Any(i => i < 0 || i >= _vertices.Length)) throw new ArgumentException("Mesh indices reference vertices out of bounds");
            _subMeshes[submesh] = new SubMesh { indices = a, topology = topology };
            if (calculateBounds) RecalculateBounds();
        }

        public int blendShapeCount => _shapeNames.Count;
        public string GetBlendShapeName(int shapeIndex) => _shapeNames[shapeIndex];
        public int GetBlendShapeIndex(string blendShapeName) => _shapeNames.IndexOf(blendShapeName);
        public int GetBlendShapeFrameCount(int shapeIndex) => _shapeFrames[shapeIndex].Count;
        public float GetBlendShapeFrameWeight(int shapeIndex, int frameIndex) => _shapeFrames[shapeIndex][frameIndex].weight;

        public void ClearBlendShapes() { _shapeNames.Clear(); _shapeFrames.Clear(); }

        public void AddBlendShapeFrame(string shapeName, float frameWeight, Vector3[] deltaVertices, Vector3[] deltaNormals, Vector3[] deltaTangents)
        {
            if (deltaVertices == null || deltaVertices.Length != _vertices.Length) throw new ArgumentException("Mesh.AddBlendShapeFrame: wrong length of deltaVertices array");
            var i = _shapeNames.IndexOf(shapeName);
            if (i < 0) { _shapeNames.Add(shapeName); _shapeFrames.Add(new List<Frame>()); i = _shapeNames.Count - 1; }
            var frames = _shapeFrames[i];
            if (frames.Count > 0 && frames[frames.Count - 1].weight >= frameWeight) throw new ArgumentException("Mesh.AddBlendShapeFrame: frame weights must be increasing");
            Vector3[] Copy(Vector3[] a) => a == null || a.Length != _vertices.Length ? null : (Vector3[])a.Clone();
            frames.Add(new Frame { weight = frameWeight, dv = Copy(deltaVertices), dn = Copy(deltaNormals), dt = Copy(deltaTangents) });
        }

        public void GetBlendShapeFrameVertices(int shapeIndex, int frameIndex, Vector3[] deltaVertices, Vector3[] deltaNormals, Vector3[] deltaTangents)
        {
            var f = _shapeFrames[shapeIndex][frameIndex];
            void Copy(Vector3[] from, Vector3[] to)
            {
                if (to == null) return;
                if (from == null) Array.Clear(to, 0, Math.Min(to.Length, _vertices.Length));
                else Array.Copy(from, to, Math.Min(to.Length, from.Length));
            }
            Copy(f.dv, deltaVertices); Copy(f.dn, deltaNormals); Copy(f.dt, deltaTangents);
        }

        /// <summary>Adds each blend shape's offsets at the given weights (0-100), frames interpolated as the engine does.</summary>
        internal void ApplyBlendShapes(Func<int, float> weightOf, Vector3[] v, Vector3[] n, Vector4[] t)
        {
            for (var s = 0; s < _shapeFrames.Count; s++)
            {
                var w = weightOf(s);
                var frames = _shapeFrames[s];
                if (w == 0f || frames.Count == 0) continue;
                var k = 0;
                while (k < frames.Count - 1 && frames[k].weight < w) k++;
                var (lo, loW) = k == 0 ? (default(Frame), 0f) : (frames[k - 1], frames[k - 1].weight);
                var hi = frames[k];
                var f = (w - loW) / (hi.weight - loW);
                for (var i = 0; i < v.Length; i++)
                {
                    v[i] += Lerp(lo.dv, hi.dv, i, f);
                    if (n != null) n[i] += Lerp(lo.dn, hi.dn, i, f);
                    if (t != null) { var d = Lerp(lo.dt, hi.dt, i, f); t[i] += new Vector4(d.x, d.y, d.z, 0f); }
                }
            }
        }

        /// <summary>Writes this mesh as drawn into target: blend shapes at their weights, then each vertex moved by its bones' skin matrices (none: left in place).</summary>
        internal void Bake(Mesh target, Func<int, float> weightOf, Matrix4x4[] skin)
        {
            var v = (Vector3[])_vertices.Clone();
            var n = _normals.Length == v.Length ? (Vector3[])_normals.Clone() : null;
            var t = _tangents.Length == v.Length ? (Vector4[])_tangents.Clone() : null;
            ApplyBlendShapes(weightOf, v, n, t);
            if (skin != null && _boneWeights.Length == v.Length)
            {
                for (var i = 0; i < v.Length; i++)
                {
                    var bw = _boneWeights[i];
                    Vector3 pv = Vector3.zero, pn = Vector3.zero, pt = Vector3.zero;
                    void Add(int bone, float w)
                    {
                        if (w == 0f || bone < 0 || bone >= skin.Length) return;
                        pv += skin[bone].MultiplyPoint3x4(v[i]) * w;
                        if (n != null) pn += skin[bone].MultiplyVector(n[i]) * w;
                        if (t != null) pt += skin[bone].MultiplyVector(new Vector3(t[i].x, t[i].y, t[i].z)) * w;
                    }
                    Add(bw.boneIndex0, bw.weight0); Add(bw.boneIndex1, bw.weight1); Add(bw.boneIndex2, bw.weight2); Add(bw.boneIndex3, bw.weight3);
                    v[i] = pv;
                    if (n != null) n[i] = pn.normalized;
                    if (t != null) { var d = pt.normalized; t[i] = new Vector4(d.x, d.y, d.z, t[i].w); }
                }
            }
            target.Clear();
            target._vertices = v;
            target._normals = n ?? new Vector3[0];
            target._tangents = t ?? new Vector4[0];
            target._colors = (Color[])_colors.Clone();
            for (var c = 0; c < 8; c++) target._uvs[c] = (Vector4[])_uvs[c]?.Clone();
            target._subMeshes.AddRange(_subMeshes);
            target.RecalculateBounds();
        }

        static Vector3 Lerp(Vector3[] a, Vector3[] b, int i, float f) => (a == null ? Vector3.zero : a[i]) * (1f - f) + (b == null ? Vector3.zero : b[i]) * f;

        public void RecalculateBounds()
        {
            if (_vertices.Length == 0) { bounds = default; return; }
            Vector3 min = _vertices[0], max = _vertices[0];
            foreach (var v in _vertices) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
            var b = new Bounds();
            b.SetMinMax(min, max);
            bounds = b;
        }

        IEnumerable<(int a, int b, int c)> Triangles() =>
            _subMeshes.Where(s => s.topology == MeshTopology.Triangles)
                .SelectMany(s => Enumerable.Range(0, s.indices.Length / 3).Select(k => (s.indices[3 * k], s.indices[3 * k + 1], s.indices[3 * k + 2])));

        /// <summary>Each vertex gets the area-weighted sum of the normals of the triangles that index it.</summary>
        public void RecalculateNormals()
        {
            var n = new Vector3[_vertices.Length];
            foreach (var (a, b, c) in Triangles())
            {
                var f = Vector3.Cross(_vertices[b] - _vertices[a], _vertices[c] - _vertices[a]);
                n[a] += f; n[b] += f; n[c] += f;
            }
            for (var i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            _normals = n;
        }

        /// <summary>Tangents from the first UV set and the normals; w holds the bitangent's handedness.</summary>
        public void RecalculateTangents()
        {
            var count = _vertices.Length;
            var uv0 = _uvs[0] ?? new Vector4[count];
            var nrm = _normals.Length == count ? _normals : new Vector3[count];
            var tan = new Vector3[count];
            var bit = new Vector3[count];
            foreach (var (a, b, c) in Triangles())
            {
                Vector3 e1 = _vertices[b] - _vertices[a], e2 = _vertices[c] - _vertices[a];
                float s1 = uv0[b].x - uv0[a].x, t1 = uv0[b].y - uv0[a].y, s2 = uv0[c].x - uv0[a].x, t2 = uv0[c].y - uv0[a].y;
                var d = s1 * t2 - s2 * t1;
                if (Math.Abs(d) < 1e-12f) continue;
                var r = 1f / d;
                var sdir = (e1 * t2 - e2 * t1) * r;
                var tdir = (e2 * s1 - e1 * s2) * r;
                tan[a] += sdir; tan[b] += sdir; tan[c] += sdir;
                bit[a] += tdir; bit[b] += tdir; bit[c] += tdir;
            }
            var result = new Vector4[count];
            for (var i = 0; i < count; i++)
            {
                var nn = nrm[i];
                var t = (tan[i] - nn * Vector3.Dot(nn, tan[i])).normalized;
                if (t == Vector3.zero) t = Vector3.Cross(nn, Math.Abs(nn.x) < 0.9f ? Vector3.right : Vector3.up).normalized;
                var w = Vector3.Dot(Vector3.Cross(nn, t), bit[i]) < 0f ? -1f : 1f;
                result[i] = new Vector4(t.x, t.y, t.z, w);
            }
            _tangents = result;
        }

        public void Clear() => Clear(true);

        /// <summary>
        /// keepVertexLayout is ignored. Unity uses it to keep the vertex attribute format while
        /// clearing the data, and this stub does not model that format.
        /// </summary>
        public void Clear(bool keepVertexLayout)
        {
            _vertices = new Vector3[0]; _normals = new Vector3[0]; _tangents = new Vector4[0]; _colors = new Color[0];
            _uvs = new Vector4[8][]; _boneWeights = new BoneWeight[0]; _bindposes = new Matrix4x4[0];
            _subMeshes.Clear();
            ClearBlendShapes();
            bounds = default;
        }

        /// <summary>Only a GPU upload hint in the engine; the data here stays as it is.</summary>
        public void MarkDynamic() => isDynamic = true;
        internal bool isDynamic;

        /// <summary>
        /// Only the flag changes here, so the getters still return the data. Unity frees the CPU
        /// copy of the mesh, and reads from a mesh that is no longer readable fail with an error.
        /// </summary>
        public void UploadMeshData(bool markNoLongerReadable)
        {
            if (markNoLongerReadable) isReadable = false;
        }
    }
}
