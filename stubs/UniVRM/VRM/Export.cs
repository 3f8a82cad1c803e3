// Stand-in for UniVRM's VRM 0.x export: bone normalization and the writer of the glTF document with its VRM extension.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniGLTF;

namespace VRM
{
    public static class BoneMeshEraser
    {
        public static int IndexOf(Transform[] list, Transform target) => System.Array.IndexOf(list, target);
    }

    public static class BoneNormalizer
    {
        public struct NormalizedResult
        {
            public GameObject Root;
            public Dictionary<Transform, Transform> BoneMap;
        }

        /// <summary>
        /// A copy of go whose every transform keeps its world position but has no rotation and unit
        /// scale; the meshes are baked in the current pose (with forceTPose, the avatar's rest pose)
        /// and bound to the copied bones. BoneMap maps each source transform to its copy.
        /// </summary>
        public static NormalizedResult Execute(GameObject go, bool forceTPose, bool useCurrentBlendShapeWeight)
        {
            var animator = go.GetComponent<Animator>();
            if (forceTPose && animator != null && animator.avatar != null) UniHumanoid.HumanPoseTransfer.SetTPose(animator.avatar, go.transform);
            var map = new Dictionary<Transform, Transform>();
            var root = Copy(go.transform, null, map).gameObject;
            foreach (var src in go.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                if (src.sharedMesh == null) continue;
                var dst = map[src.transform].gameObject.AddComponent<SkinnedMeshRenderer>();
                var bones = src.bones;
                var binds = src.sharedMesh.bindposes;
                var skin = bones.Select((b, i) => b != null && i < binds.Length ? b.localToWorldMatrix * binds[i] : src.transform.localToWorldMatrix).ToArray();
                dst.bones = bones.Select(b => b != null ? map[b] : null).ToArray();
                dst.rootBone = src.rootBone != null ? map[src.rootBone] : null;
                dst.sharedMesh = Bake(src.sharedMesh, skin, src.transform.localToWorldMatrix, dst.transform, useCurrentBlendShapeWeight ? src : null);
                dst.sharedMesh.bindposes = dst.bones.Select(b => (b != null ? b : dst.transform).worldToLocalMatrix * dst.transform.localToWorldMatrix).ToArray();
                dst.sharedMaterials = src.sharedMaterials;
                dst.enabled = src.enabled;
            }
            foreach (var filter in go.GetComponentsInChildren<MeshFilter>(true))
            {
                var renderer = filter.GetComponent<MeshRenderer>();
                if (filter.sharedMesh == null || renderer == null) continue;
                var dst = map[filter.transform].gameObject;
                dst.AddComponent<MeshFilter>().sharedMesh = Bake(filter.sharedMesh, new Matrix4x4[0], filter.transform.localToWorldMatrix, dst.transform, null);
                var r = dst.AddComponent<MeshRenderer>();
                r.sharedMaterials = renderer.sharedMaterials;
                r.enabled = renderer.enabled;
            }
            // The copy reuses the source avatar here, whereas UniVRM builds a new humanoid avatar
            // that fits the normalized bones.
            if (animator != null) root.AddComponent<Animator>().avatar = animator.avatar;
            return new NormalizedResult { Root = root, BoneMap = map };
        }

        static Transform Copy(Transform src, Transform parent, Dictionary<Transform, Transform> map)
        {
            var dst = new GameObject(src.name).transform;
            dst.SetParent(parent, false);
            dst.position = src.position;
            dst.gameObject.SetActive(src.gameObject.activeSelf);
            map[src] = dst;
            foreach (Transform child in src) Copy(child, dst, map);
            return dst;
        }

        /// <summary>The mesh skinned by the given bone matrices (or placed by world when unweighted), in dst's space.</summary>
        static Mesh Bake(Mesh mesh, Matrix4x4[] skin, Matrix4x4 world, Transform dst, SkinnedMeshRenderer weightsFrom)
        {
            var toLocal = dst.worldToLocalMatrix;
            var weights = mesh.boneWeights;
            var matrices = Enumerable.Range(0, mesh.vertexCount).Select(v =>
            {
                if (weights.Length != mesh.vertexCount || skin.Length == 0) return new[] { (world, 1f) };
                var w = weights[v];
                Matrix4x4 M(int i) => i < skin.Length ? skin[i] : world;
                return new[] { (M(w.boneIndex0), w.weight0), (M(w.boneIndex1), w.weight1), (M(w.boneIndex2), w.weight2), (M(w.boneIndex3), w.weight3) }
                    .Where(x => x.Item2 > 0).ToArray();
            }).ToArray();
            Vector3 Point(int v, Vector3 p) => toLocal.MultiplyPoint3x4(matrices[v].Aggregate(Vector3.zero, (a, m) => a + m.Item1.MultiplyPoint3x4(p) * m.Item2));
            Vector3 Dir(int v, Vector3 d) => toLocal.MultiplyVector(matrices[v].Aggregate(Vector3.zero, (a, m) => a + m.Item1.MultiplyVector(d) * m.Item2));

            var result = Object.Instantiate(mesh);
            result.name = mesh.name;
            var vertices = mesh.vertices;
            var shapes = Enumerable.Range(0, mesh.blendShapeCount).Select(i =>
            {
                var frames = Enumerable.Range(0, mesh.GetBlendShapeFrameCount(i)).Select(f =>
                {
                    var dv = new Vector3[mesh.vertexCount]; var dn = new Vector3[mesh.vertexCount]; var dt = new Vector3[mesh.vertexCount];
                    mesh.GetBlendShapeFrameVertices(i, f, dv, dn, dt);
                    return (weight: mesh.GetBlendShapeFrameWeight(i, f), dv, dn, dt);
                }).ToArray();
                return (name: mesh.GetBlendShapeName(i), frames);
            }).ToArray();
            if (weightsFrom != null)
            {
                // The current weights are baked in: each shape's last frame, scaled by weight / 100.
                for (int i = 0; i < shapes.Length; i++)
                {
                    var k = weightsFrom.GetBlendShapeWeight(i) / 100f;
                    var last = shapes[i].frames.LastOrDefault();
                    if (k != 0 && last.dv != null) for (int v = 0; v < vertices.Length; v++) vertices[v] += last.dv[v] * k;
                }
            }
            result.vertices = vertices.Select((p, v) => Point(v, p)).ToArray();
            var normals = mesh.normals;
            if (normals.Length == vertices.Length) result.normals = normals.Select((n, v) => Dir(v, n).normalized).ToArray();
            result.ClearBlendShapes();
            foreach (var s in shapes)
                foreach (var f in s.frames)
                    result.AddBlendShapeFrame(s.name, f.weight, f.dv.Select((d, v) => Dir(v, d)).ToArray(), f.dn.Select((d, v) => Dir(v, d)).ToArray(), f.dt.Select((d, v) => Dir(v, d)).ToArray());
            result.RecalculateBounds();
            return result;
        }
    }

    public static class VRMExportSettings
    {
        /// <summary>Copies the spring bones and collider groups of src onto its normalized copy dst.</summary>
        public static void CopyVRMComponents(GameObject src, GameObject dst, Dictionary<Transform, Transform> boneMap)
        {
            VRMSpringBoneUtil.Copy(src, dst, t => t != null && boneMap.TryGetValue(t, out var d) ? d : null, true, true);
        }
    }

    public static class VRMExporter
    {
        /// <summary>
        /// The glTF document of the tree under go: one node per transform, one mesh (and skin) per
        /// renderer, materials with their textures as PNG, and the VRM extension with humanoid,
        /// first person, blend-shape groups, spring bones and material properties. Unity's
        /// left-handed axes become glTF's by negating Z; triangles are flipped to match.
        /// </summary>
        public static glTF Export(GameObject go)
        {
            var gltf = new glTF();
            gltf.buffers.Add(new glTFBuffer());
            var transforms = go.GetComponentsInChildren<Transform>(true).ToList();
            int Node(Transform t) => t == null ? -1 : transforms.IndexOf(t);
            var renderers = transforms.Select(t => (Renderer)t.GetComponent<SkinnedMeshRenderer>() ?? t.GetComponent<MeshRenderer>())
                .Where(r => Mesh(r) != null).ToList();
            var materialList = new List<Material>();
            var textureIndex = new Dictionary<Texture, int>();
            // This stub never writes the VRM meta, such as the title, author and license, which
            // UniVRM's exporter takes from the model's VRMMeta component.
            var vrm = gltf.extensions.VRM;

            int Texture(Texture t)
            {
                if (t == null) return -1;
                if (!textureIndex.TryGetValue(t, out var i)) textureIndex[t] = i = TextureIO.ExportTexture(gltf, 0, t, glTFTextureTypes.Unknown);
                return i;
            }
            int Material(Material m)
            {
                if (m == null) return -1;
                var i = materialList.IndexOf(m);
                if (i >= 0) return i;
                materialList.Add(m);
                var c = m.HasProperty("_Color") ? m.color : Color.white;
                var main = Texture(m.mainTexture);
                gltf.materials.Add(new
                {
                    name = m.name,
                    pbrMetallicRoughness = new
                    {
                        baseColorFactor = new[] { c.r, c.g, c.b, c.a },
                        baseColorTexture = main >= 0 ? new { index = main } : null,
                        metallicFactor = 0f,
                        roughnessFactor = 0.9f,
                    },
                    alphaMode = m.renderQueue >= 2501 ? "BLEND" : m.IsKeywordEnabled("_ALPHATEST_ON") ? "MASK" : "OPAQUE",
                });
                vrm.materialProperties.Add(new
                {
                    name = m.name,
                    shader = m.shader != null ? m.shader.name : "VRM/MToon",
                    renderQueue = m.renderQueue,
                    floatProperties = MToon.Utils.FloatProperties.Where(m.HasProperty).ToDictionary(p => p, m.GetFloat),
                    vectorProperties = MToon.Utils.ColorProperties.Where(m.HasProperty).ToDictionary(p => p, p => { var v = m.GetColor(p); return new[] { v.r, v.g, v.b, v.a }; }),
                    textureProperties = m.GetTexturePropertyNames().Select(p => (p, i: Texture(m.GetTexture(p)))).Where(x => x.i >= 0).ToDictionary(x => x.p, x => x.i),
                    keywordMap = m.shaderKeywords.ToDictionary(k => k, k => true),
                });
                return materialList.Count - 1;
            }

            var meshIndex = new Dictionary<Transform, int>();
            var skinIndex = new Dictionary<Transform, int>();
            foreach (var r in renderers)
            {
                var mesh = Mesh(r);
                int n = mesh.vertexCount;
                var attributes = new Dictionary<string, int>
                {
                    ["POSITION"] = gltf.AddAccessor(0, Floats(mesh.vertices.Select(Z)), n, "VEC3", 5126, true, 34962),
                };
                if (mesh.normals.Length == n) attributes["NORMAL"] = gltf.AddAccessor(0, Floats(mesh.normals.Select(Z)), n, "VEC3", 5126, false, 34962);
                if (mesh.uv.Length == n) attributes["TEXCOORD_0"] = gltf.AddAccessor(0, mesh.uv.SelectMany(uv => new[] { uv.x, 1 - uv.y }).ToArray(), n, "VEC2", 5126, false, 34962);
                var smr = r as SkinnedMeshRenderer;
                var weights = mesh.boneWeights;
                if (smr != null && weights.Length == n && smr.bones.Length > 0)
                {
                    attributes["JOINTS_0"] = gltf.AddAccessor(0, weights.SelectMany(w => new[] { w.boneIndex0, w.boneIndex1, w.boneIndex2, w.boneIndex3 }).ToArray(), n, "VEC4", 5123, false, 34962);
                    attributes["WEIGHTS_0"] = gltf.AddAccessor(0, weights.SelectMany(w => new[] { w.weight0, w.weight1, w.weight2, w.weight3 }).ToArray(), n, "VEC4", 5126, false, 34962);
                    var binds = mesh.bindposes;
                    gltf.skins.Add(new
                    {
                        inverseBindMatrices = gltf.AddAccessor(0, binds.SelectMany(m => Enumerable.Range(0, 16).Select(i => m[i] * ((i % 4 == 2) != (i / 4 == 2) ? -1 : 1))).ToArray(), binds.Length, "MAT4", 5126),
                        joints = smr.bones.Select(Node).ToArray(),
                        skeleton = smr.rootBone != null ? Node(smr.rootBone) : (int?)null,
                    });
                    skinIndex[r.transform] = gltf.skins.Count - 1;
                }
                var targets = Enumerable.Range(0, mesh.blendShapeCount).Select(i =>
                {
                    var dv = new Vector3[n];
                    mesh.GetBlendShapeFrameVertices(i, mesh.GetBlendShapeFrameCount(i) - 1, dv, null, null);
                    return new Dictionary<string, int> { ["POSITION"] = gltf.AddAccessor(0, Floats(dv.Select(Z)), n, "VEC3", 5126, true, 34962) };
                }).ToList();
                var materials = r.sharedMaterials;
                gltf.meshes.Add(new
                {
                    name = mesh.name,
                    primitives = Enumerable.Range(0, mesh.subMeshCount).Select(s => new
                    {
                        attributes,
                        indices = gltf.AddAccessor(0, Flip(mesh.GetIndices(s)), mesh.GetIndices(s).Length, "SCALAR", 5125, false, 34963),
                        material = s < materials.Length && materials[s] != null ? Material(materials[s]) : (int?)null,
                        targets,
                    }).ToList(),
                    extras = new { targetNames = Enumerable.Range(0, mesh.blendShapeCount).Select(mesh.GetBlendShapeName).ToList() },
                });
                meshIndex[r.transform] = gltf.meshes.Count - 1;
            }

            foreach (var t in transforms)
            {
                var p = Z(t.localPosition);
                var q = t.localRotation;
                gltf.nodes.Add(new
                {
                    name = t.name,
                    children = t.Cast<Transform>().Select(Node).ToArray(),
                    translation = new[] { p.x, p.y, p.z },
                    rotation = new[] { -q.x, -q.y, q.z, q.w },
                    scale = new[] { t.localScale.x, t.localScale.y, t.localScale.z },
                    mesh = meshIndex.TryGetValue(t, out var m) ? m : (int?)null,
                    skin = skinIndex.TryGetValue(t, out var s) ? s : (int?)null,
                });
            }
            gltf.scenes.Add(new { nodes = new[] { 0 } });

            var animator = go.GetComponent<Animator>();
            if (animator != null && animator.avatar != null)
                vrm.humanoid = new
                {
                    humanBones = (animator.avatar.humanDescription.human ?? new HumanBone[0])
                        .Select(h => (h, node: Node(transforms.FirstOrDefault(t => t.name == h.boneName))))
                        .Where(x => x.node >= 0)
                        .Select(x => new { bone = char.ToLowerInvariant(x.h.humanName[0]) + x.h.humanName.Substring(1).Replace(" ", ""), x.node, useDefaultValues = true })
                        .ToList(),
                };

            var firstPerson = go.GetComponent<VRMFirstPerson>();
            var lookAt = go.GetComponent<VRMLookAtBoneApplyer>();
            // Every look-at curve is written with the same fixed keys, so the CurveMapper's own
            // curve is lost; UniVRM writes the mapper's curve.
            object Curve(CurveMapper c) => c == null ? null : new { curve = new[] { 0f, 0, 0, 1, 1, 1, 1, 0 }, xRange = c.CurveXRangeDegree, yRange = c.CurveYRangeDegree };
            if (firstPerson != null || lookAt != null)
                vrm.firstPerson = new
                {
                    firstPersonBone = Node(firstPerson?.FirstPersonBone),
                    firstPersonBoneOffset = firstPerson != null ? V(firstPerson.FirstPersonOffset) : null,
                    meshAnnotations = meshIndex.Values.Select(i => new { mesh = i, firstPersonFlag = "Auto" }).ToList(),
                    lookAtTypeName = "Bone",
                    lookAtHorizontalInner = Curve(lookAt?.HorizontalInner),
                    lookAtHorizontalOuter = Curve(lookAt?.HorizontalOuter),
                    lookAtVerticalDown = Curve(lookAt?.VerticalDown),
                    lookAtVerticalUp = Curve(lookAt?.VerticalUp),
                };

            var proxy = go.GetComponent<VRMBlendShapeProxy>();
            if (proxy != null && proxy.BlendShapeAvatar != null)
                vrm.blendShapeMaster = new
                {
                    blendShapeGroups = proxy.BlendShapeAvatar.Clips.Where(c => c != null).Select(c => new
                    {
                        name = c.BlendShapeName,
                        presetName = c.Preset.ToString().ToLowerInvariant(),
                        binds = (c.Values ?? new BlendShapeBinding[0])
                            .Select(b => (b, t: go.transform.Find(b.RelativePath ?? "")))
                            .Where(x => x.t != null && meshIndex.ContainsKey(x.t) && x.b.Index >= 0 && x.b.Index < Mesh(x.t.GetComponent<Renderer>()).blendShapeCount)
                            .Select(x => new { mesh = meshIndex[x.t], index = x.b.Index, weight = x.b.Weight })
                            .ToList(),
                        isBinary = false,
                    }).ToList(),
                };

            var groups = go.GetComponentsInChildren<VRMSpringBoneColliderGroup>(true).ToList();
            vrm.secondaryAnimation = new
            {
                boneGroups = go.GetComponentsInChildren<VRMSpringBone>(true).Select(s => new
                {
                    comment = s.m_comment,
                    stiffiness = s.m_stiffnessForce,
                    gravityPower = s.m_gravityPower,
                    gravityDir = V(s.m_gravityDir),
                    dragForce = s.m_dragForce,
                    center = Node(s.m_center),
                    hitRadius = s.m_hitRadius,
                    bones = (s.RootBones ?? new List<Transform>()).Select(Node).Where(i => i >= 0).ToArray(),
                    colliderGroups = (s.ColliderGroups ?? new VRMSpringBoneColliderGroup[0]).Select(g => groups.IndexOf(g)).Where(i => i >= 0).ToArray(),
                }).ToList(),
                colliderGroups = groups.Select(g => new
                {
                    node = Node(g.transform),
                    colliders = g.Colliders.Select(c => new { offset = V(c.Offset), radius = c.Radius }).ToList(),
                }).ToList(),
            };
            return gltf;
        }

        static Mesh Mesh(Renderer r) => r is SkinnedMeshRenderer s ? s.sharedMesh : r != null ? r.GetComponent<MeshFilter>()?.sharedMesh : null;
        static Vector3 Z(Vector3 v) => new Vector3(v.x, v.y, -v.z);
        static object V(Vector3 v) => new { v.x, v.y, z = -v.z };
        static float[] Floats(IEnumerable<Vector3> vs) => vs.SelectMany(v => new[] { v.x, v.y, v.z }).ToArray();
        static int[] Flip(int[] indices)
        {
            var r = (int[])indices.Clone();
            for (int i = 0; i + 2 < r.Length; i += 3) { r[i + 1] = indices[i + 2]; r[i + 2] = indices[i + 1]; }
            return r;
        }
    }
}
