// Stand-in for the Unity engine's renderers and MeshFilter: materials, meshes, bones and blend shape weights kept; nothing is drawn, a skinned mesh bakes for real.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }

    public class Renderer : Component
    {
        Material[] _materials = new Material[0];
        bool[] _owned = new bool[0];

        public bool enabled { get; set; } = true;

        public Material[] sharedMaterials
        {
            get => (Material[])_materials.Clone();
            set { _materials = value == null ? new Material[0] : (Material[])value.Clone(); _owned = new bool[_materials.Length]; }
        }

        public Material sharedMaterial
        {
            get => _materials.Length > 0 ? _materials[0] : null;
            set
            {
                if (_materials.Length == 0) { _materials = new Material[1]; _owned = new bool[1]; }
                _materials[0] = value;
                _owned[0] = false;
            }
        }

        /// <summary>The renderer's own copies: a shared material is copied once, on first use.</summary>
        public Material[] materials
        {
            get
            {
                for (var i = 0; i < _materials.Length; i++) Own(i);
                return (Material[])_materials.Clone();
            }
            set { sharedMaterials = value; _owned = _materials.Select(m => true).ToArray(); }
        }

        public Material material
        {
            get => _materials.Length > 0 ? Own(0) : null;
            set { sharedMaterial = value; _owned[0] = true; }
        }

        Material Own(int i)
        {
            if (!_owned[i] && _materials[i] != null)
            {
                _materials[i] = new Material(_materials[i]) { name = _materials[i].name + " (Instance)" };
                _owned[i] = true;
            }
            return _materials[i];
        }

        internal virtual Bounds LocalBounds => default;

        /// <summary>World-space box around the local bounds.</summary>
        public Bounds bounds
        {
            get
            {
                var lb = LocalBounds;
                var m = BoundsSpace != null ? BoundsSpace.localToWorldMatrix : Matrix4x4.identity;
                var b = new Bounds(m.MultiplyPoint3x4(lb.center), Vector3.zero);
                for (var i = 0; i < 8; i++)
                    b.Encapsulate(m.MultiplyPoint3x4(lb.center + Vector3.Scale(lb.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
                return b;
            }
        }

        internal virtual Transform BoundsSpace => transform;
    }

    public class MeshRenderer : Renderer
    {
        internal override Bounds LocalBounds => GetComponent<MeshFilter>()?.sharedMesh?.bounds ?? default;
    }

    public sealed class MeshFilter : Component
    {
        bool _owned;
        Mesh _mesh;

        public Mesh sharedMesh { get => _mesh; set { _mesh = value; _owned = false; } }

        /// <summary>The filter's own copy of the shared mesh, made on first use.</summary>
        public Mesh mesh
        {
            get
            {
                if (!_owned && _mesh != null) { _mesh = Instantiate(_mesh); _owned = true; }
                return _mesh;
            }
            set { _mesh = value; _owned = true; }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        Transform[] _bones = new Transform[0];
        List<float> _weights = new List<float>();
        Bounds? _localBounds;

        public Mesh sharedMesh { get; set; }
        public Transform rootBone { get; set; }
        public SkinQuality quality { get; set; }
        public bool updateWhenOffscreen { get; set; }
        public Transform[] bones { get => (Transform[])_bones.Clone(); set => _bones = value == null ? new Transform[0] : (Transform[])value.Clone(); }

        public Bounds localBounds { get => _localBounds ?? sharedMesh?.bounds ?? default; set => _localBounds = value; }
        internal override Bounds LocalBounds => localBounds;
        internal override Transform BoundsSpace => rootBone != null ? rootBone : transform;

        /// <summary>Weights run 0-100 as on the engine's blend shapes.</summary>
        public float GetBlendShapeWeight(int index) => index >= 0 && index < _weights.Count ? _weights[index] : 0f;

        public void SetBlendShapeWeight(int index, float value)
        {
            if (index < 0 || sharedMesh == null || index >= sharedMesh.blendShapeCount) return;
            while (_weights.Count <= index) _weights.Add(0f);
            _weights[index] = value;
        }

        public void BakeMesh(Mesh mesh) => BakeMesh(mesh, false);

        /// <summary>The mesh as posed now, in this renderer's space (its scale left out unless useScale).</summary>
        public void BakeMesh(Mesh mesh, bool useScale)
        {
            if (sharedMesh == null) { mesh.Clear(); return; }
            var t = transform;
            var toLocal = useScale ? t.worldToLocalMatrix : Matrix4x4.TRS(t.position, t.rotation, Vector3.one).inverse;
            Matrix4x4[] skin = null;
            var bindposes = sharedMesh.bindposes;
            if (_bones.Length > 0 && bindposes.Length > 0)
            {
                skin = new Matrix4x4[_bones.Length];
                for (var i = 0; i < skin.Length; i++)
                    skin[i] = _bones[i] != null && i < bindposes.Length ? toLocal * _bones[i].localToWorldMatrix * bindposes[i] : Matrix4x4.zero;
            }
            sharedMesh.Bake(mesh, GetBlendShapeWeight, skin);
        }
    }

    /// <summary>A line's points and widths, kept; nothing is drawn.</summary>
    public sealed class LineRenderer : Renderer
    {
        Vector3[] _positions = new Vector3[2];

        public int positionCount { get => _positions.Length; set => System.Array.Resize(ref _positions, value); }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public Gradient colorGradient { get; set; } = new Gradient();
        public AnimationCurve widthCurve { get; set; } = new AnimationCurve();

        public void SetPosition(int index, Vector3 position) => _positions[index] = position;
        /// <summary>
        /// Here SetPositions first resizes the line to the array's length. In Unity, positionCount
        /// stays as it is and must be set before the call.
        /// </summary>
        public void SetPositions(Vector3[] positions) { positionCount = positions.Length; positions.CopyTo(_positions, 0); }

        internal override Bounds LocalBounds
        {
            get
            {
                if (_positions.Length == 0) return default;
                var b = new Bounds(_positions[0], Vector3.zero);
                foreach (var p in _positions) b.Encapsulate(p);
                return b;
            }
        }

        internal override Transform BoundsSpace => useWorldSpace ? null : transform;
    }
}
