/*
 * Drives the photo booth's polygon reduction preview. It builds a disposable reference copy of the
 * avatar, sorts that copy's skinned meshes into hair, face, body, hand, foot and clothing lists of
 * PolyFew mesh pairs, and simplifies each list with the strength set through the matching
 * property. The hair smoothness and cross-section settings instead edit the hair parameters of the
 * live model and rerun the avatar update; then the reference and all lists are rebuilt, and every
 * category is simplified again on the new geometry. Division counts and cross sections are read
 * from a deep clone of the model taken in InitHairs, so repeated edits do not compound. After each
 * change the triangle and vertex counts are copied to the view model and
 * OptimizationParameterUpdated is raised, while preservation spheres at arm, leg, bust and
 * shoulder bones keep detail in body meshes.
 */
using Mux;
using PolyFewRuntime;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.ModelGraph;
using VRoidStudio.Application;
using VRoidStudio.GUI.AvatarEditor.PhotoBooth;
using static PolyFewRuntime.PolyfewRuntime;
using Material = UnityEngine.Material;
using Color = UnityEngine.Color;

namespace VRoidStudio.PhotoBooth
{
    /// <summary>
    /// Inherits BindableBase so the public settings can raise OnPropertyChanged for bound UI;
    /// construction needs the view model's V1PhotoBooth to have an active model and a part set.
    /// </summary>
    internal class MeshReduction : BindableBase
    {
        /// <summary>
        /// Reference avatar owned by this instance. ClearReference destroys it immediately and
        /// RebuildReference replaces it, so mesh pairs taken from an earlier copy refer to
        /// destroyed objects; this is why GetMashPairs clears every list before rebuilding.
        /// </summary>
        private GameObject _referenceCache = null;

        private readonly PhotoBoothViewModel _photoBoothViewModel;
        /// <summary>
        /// Each list holds one PolyFew mesh-pair map per part object in the reference; GetMashPairs
        /// fills all lists but the hair one, which UpdateHairSMR fills.
        /// </summary>
        private readonly List<ObjectMeshPairs> _hairMeshPairsList = new List<ObjectMeshPairs>();
        private readonly List<ObjectMeshPairs> _faceMeshPairsList = new List<ObjectMeshPairs>();
        private readonly List<ObjectMeshPairs> _bodyMeshPairsList = new List<ObjectMeshPairs>();
        private readonly List<ObjectMeshPairs> _handMeshPairsList = new List<ObjectMeshPairs>();
        private readonly List<ObjectMeshPairs> _footMeshPairsList = new List<ObjectMeshPairs>();
        private readonly List<ObjectMeshPairs> _clothingMeshPairsList = new List<ObjectMeshPairs>();
        /// <summary>
        /// Largest hair division count in the original model over all brush and procedural strands,
        /// using a strand's own count or its group's when unset; UpdateHairSmoothnessRate scales it
        /// down to get the target count. Stays 0 when no hair transferable is found.
        /// </summary>
        private float _maxHairDivisionCount;

        private MilaBex.Studio.PhotoBooth.ViewModel V1PhotoBooth
            => _photoBoothViewModel.V1PhotoBooth;

        /// <summary>
        /// Transferable type names searched for hair; a type the model lacks is skipped by each
        /// hair loop.
        /// </summary>
        public static readonly string[] s_hairTransferableTypes = new[]
        {
            "TransferableType.Common.VRoidStudio.Hair",
            "TransferableType.N00.AllHair",
            "TransferableType.N00.HairFront",
            "TransferableType.N00.HairBack",
            "TransferableType.N00.HairTied",
            "TransferableType.N00.HairAhoge",
            "TransferableType.N00.HairHanege",
            "TransferableType.N00.HairSideburns"
        };

        /// <summary>
        /// Values kept by SaveSettings and restored by LoadSettings. Because meshErasureTmp starts
        /// true, a LoadSettings call before any SaveSettings turns MeshErasure on while the other
        /// values load as false or 0.
        /// </summary>
        private class UserExportSettings
        {
            public bool hairCrossSectionTmp = false;
            public bool meshErasureTmp = true;
            public int hairSmoothnessRateTmp;
            public int hairReductionStrengthTmp;
            public int faceReductionStrengthTmp;
            public int bodyReductionStrengthTmp;
            public int clothingReductionStrengthTmp;
        }

        /// <summary>
        /// Static, so saved settings are shared by all MeshReduction instances rather than tied to
        /// one photo booth.
        /// </summary>
        private static readonly UserExportSettings _userExportSettings = new UserExportSettings();

        /// <summary>
        /// Sphere locations; each key has bone names in _maskBoneNames and base scales in
        /// _maskScale.
        /// </summary>
        private enum MaskKeys
        {
            Arm,
            Leg,
            Bust,
            Shoulder,
        }

        /// <summary>
        /// Which mesh group a sphere serves; None stands for categories simplified without spheres.
        /// </summary>
        private enum MaskTypes
        {
            None,
            Body,
            Clothing,
        }

        /// <summary>
        /// Bone name pairs per mask key, one pair per side. A sphere is placed at 0.8 × first bone
        /// + 0.2 × second bone, so Arm, Leg and Shoulder, which name the same bone twice, sit on
        /// that bone, while Bust lies between Bust1 and Bust2.
        /// </summary>
        private readonly Dictionary<MaskKeys, (string, string)[]> _maskBoneNames = new Dictionary<MaskKeys, (string, string)[]>
        {
            {MaskKeys.Arm, new[] {("J_Bip_L_LowerArm", "J_Bip_L_LowerArm"), ("J_Bip_R_LowerArm", "J_Bip_R_LowerArm")}},
            {MaskKeys.Leg, new[] {("J_Bip_L_LowerLeg", "J_Bip_L_LowerLeg"), ("J_Bip_R_LowerLeg", "J_Bip_R_LowerLeg")}},
            {MaskKeys.Bust, new[] {("J_Sec_L_Bust1", "J_Sec_L_Bust2"), ("J_Sec_R_Bust1", "J_Sec_R_Bust2")}},
            {MaskKeys.Shoulder, new[] {("J_Bip_L_UpperArm", "J_Bip_L_UpperArm"), ("J_Bip_R_UpperArm", "J_Bip_R_UpperArm")}}
        };

        /// <summary>
        /// Base sphere scale per key and mask type. Clothing entries are 0, so clothing spheres are
        /// created with zero scale; None entries are not read because UpdatePreservationSpheres
        /// skips MaskTypes.None.
        /// </summary>
        private readonly Dictionary<MaskKeys, Dictionary<MaskTypes, float>> _maskScale = new Dictionary<MaskKeys, Dictionary<MaskTypes, float>>
        {
            {
                MaskKeys.Arm, new Dictionary<MaskTypes, float>
                {
                    {MaskTypes.None, 0f},
                    {MaskTypes.Body, 0.14f},
                    {MaskTypes.Clothing, 0f},
                }
            },
            {
                MaskKeys.Leg, new Dictionary<MaskTypes, float>
                {
                    {MaskTypes.None, 0f},
                    {MaskTypes.Body, 0.14f},
                    {MaskTypes.Clothing, 0f},
                }
            },
            {
                MaskKeys.Bust, new Dictionary<MaskTypes, float>
                {
                    {MaskTypes.None, 0f},
                    {MaskTypes.Body, 0.11f},
                    {MaskTypes.Clothing, 0f},
                }
            },
            {
                MaskKeys.Shoulder, new Dictionary<MaskTypes, float>
                {
                    {MaskTypes.None, 0f},
                    {MaskTypes.Body, 0.14f},
                    {MaskTypes.Clothing, 0f},
                }
            },
        };

        private const bool UseMask = true;
        private const bool ShowMask = false;
        /// <summary>
        /// Preservation strength given to each sphere, looked up by the sphere's mask type in
        /// Update.
        /// </summary>
        private readonly Dictionary<MaskTypes, float> _maskStrength = new Dictionary<MaskTypes, float>
        {
            {MaskTypes.Body, 100},
            {MaskTypes.Clothing, 100},
        };
        /// <summary>
        /// Parent of all preservation spheres; UpdatePreservationSpheres sets its active state from
        /// its show argument. It is created in the field initializer, so constructing this class
        /// adds a GameObject to the scene.
        /// </summary>
        private readonly GameObject _maskSphereRoot = new GameObject("MaskRoot");
        /// <summary>
        /// Spheres tagged by mask type; Update reads only those tagged Body.
        /// </summary>
        private readonly List<(MaskTypes mask, GameObject obj)> _maskSpheres = new List<(MaskTypes mask, GameObject obj)>();

        //VRM向け
        private const float HairScale = 0.75f;
        /// <summary>
        /// These factors, with HairScale above, multiply each 0–100 slider value before
        /// simplification, and the result is truncated to int. For example, a body strength of 100
        /// gives 75 for body meshes, 24 for the hand (24.5 truncated) and 60 for the foot, and a
        /// face strength of 100 gives 37.
        /// </summary>
        private const float FaceScale = 0.37f;
        private const float BodyScale = 0.75f;
        private const float HandScale = 0.245f;
        private const float FootScale = 0.6f;
        private const float ClothingScale = 0.75f;

        /// <summary>
        /// Deep clone taken in InitHairs. Hair lookups read this copy, so they reflect the model
        /// before any smoothness or cross-section edit, while the edits go to
        /// V1PhotoBooth.Context.ActiveModel.
        /// </summary>
        private CyveZo.Common.SpecificTypes.Model originalModel;

        /// <summary>
        /// Backing fields start at the values ResetSettings assigns, so the setter calls in
        /// ResetSettings during construction return early and run no mesh work.
        /// </summary>
        private int _hairSmoothnessRate = 0;
        private int _hairReductionStrength = 0;
        private int _faceReductionStrength = 0;
        private int _bodyReductionStrength = 0;
        private int _clothingReductionStrength = 0;
        private bool _hairCrossSection = false;
        private bool _meshErasure = false;
        /// <summary>
        /// Passed to ReferenceModelUtil.Build; its setter does no rebuilding, so a change takes
        /// effect at the next reference build.
        /// </summary>
        private bool _disableSpringBones = true;

        /// <summary>
        /// Handler exceptions are logged and swallowed, so a failing listener cannot abort the
        /// property setter that called this; a throw still stops any handlers after it in the
        /// invocation list.
        /// </summary>
        internal void TriggerOptimizationParameterUpdated()
        {
            try
            {
                OptimizationParameterUpdated?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        public event Action OptimizationParameterUpdated;

        /// <summary>
        /// Order matters: InitHairs snapshots the model, ResetSettings keeps the defaults without
        /// triggering work, GetMashPairs builds the reference and fills the lists, and
        /// UpdatePreservationSpheres needs that reference to find bone transforms.
        /// </summary>
        public MeshReduction(PhotoBoothViewModel photoBoothViewModel)
        {
            _photoBoothViewModel = photoBoothViewModel;

            InitHairs();
            ResetSettings();
            GetMashPairs();
            UpdatePreservationSpheres(false);
        }

        internal void InitHairs()
        {
            // The clone must be taken before any hair edit, since later lookups treat it as the
            // unmodified source.
            originalModel = V1PhotoBooth.GetOriginalContext().ActiveModel.CloneSpecificDeep();

            // Calculate max division count for hair scale factor
            _maxHairDivisionCount = 0f;
            foreach (var transferableType in s_hairTransferableTypes)
            {
                var transferableID = originalModel.GetTransferableIdOfType(transferableType);
                if (transferableID == null) continue;

                foreach (var hairGroup in originalModel.Transferables[transferableID].Collection.Addition.Hair.HairGroups.Values)
                {
                    switch (hairGroup.GroupType)
                    {
                        case HairGroupType.BrushHairGroup:
                        {
                            var brushHairGroup = hairGroup.BrushHairGroup;
                            foreach (var brushHairGrouplet in brushHairGroup.Children)
                            {
                                foreach (var brushHair in brushHairGrouplet.Strands)
                                {
                                    // A strand's own DivisionCount wins and an unset one falls
                                    // back to its group's. For example, strands with 12 and with
                                    // an unset count in a group set to 16 leave the maximum at 16.
                                    _maxHairDivisionCount = Mathf.Max(
                                        brushHair.ParameterSet.HairParameterSet.DivisionCount
                                            ?? brushHairGroup.ParameterSet.HairParameterSet.DivisionCount,
                                        _maxHairDivisionCount);
                                }
                            }
                            break;
                        }
                        case HairGroupType.ProceduralHairGroup:
                        {
                            var proceduralHairGroup = hairGroup.ProceduralHairGroup;
                            foreach (var proceduralHairStrand in proceduralHairGroup.Children)
                            {
                                _maxHairDivisionCount = Mathf.Max(
                                    proceduralHairStrand.ParameterSet.HairParameterSet.DivisionCount
                                        ?? proceduralHairGroup.ParameterSet.HairParameterSet.DivisionCount,
                                    _maxHairDivisionCount);
                            }
                            break;
                        }
                        default:
                            // Any group type other than brush or procedural aborts the scan with
                            // an exception.
                            throw new InvalidOperationException();
                    }
                }
            }
        }

        public void ClearReference()
        {
            // Unity's overloaded null check also reports an already destroyed object as null, so a
            // reference destroyed elsewhere is not destroyed twice.
            if (_referenceCache != null)
            {
                UnityEngine.Object.DestroyImmediate(_referenceCache);
            }
            _referenceCache = null;
        }

        public GameObject GetReference() => _referenceCache;

        private GameObject BuildReference()
        {
            // Builds a fresh copy from the current avatar origin and blend shape state on the
            // export layer. The current MeshErasure and DisableSpringBones values are passed into
            // the build, so changing them only shows after a rebuild.
            var originAvatar = V1PhotoBooth.DangerouslyUpdateAndGetModelOrigin().gameObject;
            var blendShapeState = V1PhotoBooth.DangerouslyGetBlendShapeState();
            return ReferenceModelUtil.Build(
                originAvatar,
                "MeshReductionReference",
                LayerUtil.Layers.Export,
                blendShapeState,
                MeshErasure,
                DisableSpringBones);
        }

        /// <summary>
        /// Builds only when no live reference exists; GetReference, by contrast, returns whatever
        /// is cached.
        /// </summary>
        public GameObject EnsureReference()
        {
            if (_referenceCache == null)
            {
                _referenceCache = BuildReference();
            }
            return _referenceCache;
        }

        /// <summary>
        /// Destroys the current copy first, so callers must drop any mesh pairs taken from it.
        /// </summary>
        internal GameObject RebuildReference()
        {
            ClearReference();
            _referenceCache = BuildReference();
            return _referenceCache;
        }

        /// <summary>
        /// Recreates the reference and classifies its visible skinned meshes. A part is skipped
        /// when its object is missing, has no SkinnedMeshRenderer, has that renderer disabled or is
        /// inactive in the hierarchy. The face check runs first, so a part tagged both Face and
        /// Body goes only to the face list. Parts tagged only Hair go to none of these lists and
        /// are gathered by UpdateHairSMR at the end.
        /// </summary>
        internal void GetMashPairs()
        {
            _hairMeshPairsList.Clear();
            _faceMeshPairsList.Clear();
            _bodyMeshPairsList.Clear();
            _handMeshPairsList.Clear();
            _footMeshPairsList.Clear();
            _clothingMeshPairsList.Clear();

            var referenceAvatar = RebuildReference(); //ポリゴン最適化の実験とメッシュ変更を行うオブジェクト
            var partSet = V1PhotoBooth.DangerouslyGetPartSet();

            //各カテゴリの分用意
            var tmpFacePC = new PartCategory("Face");
            var tmpBodyPC = new PartCategory("Body");
            var tmpClothingPC = new PartCategory("Clothing");
            var tmpShoesPC = new PartCategory("Shoes");

            //重複している体の1つ
            ObjectMeshPairs footPair;

            foreach (var partId in partSet.PartInstanceIds)
            {
                var part = V1PhotoBooth.DangerouslyGetConcretePart(partId);
                // Transform.Find with a plain name searches only the reference root's direct
                // children, by the part's override name, or by its id when there is no override.
                var instanceObj = referenceAvatar.transform.Find(
                    part.ObjectNameOverride ?? partId.Value)?.gameObject;
                var renderer = instanceObj?.GetComponent<SkinnedMeshRenderer>();

                if (renderer == null) continue;
                if (renderer.enabled == false) continue;
                if (!instanceObj.activeInHierarchy) continue;

                var meshPair = PolyfewRuntime.GetObjectMeshPairs(instanceObj, true);

                if (part.PartCategories.Contains(tmpFacePC))
                {
                    _faceMeshPairsList.Add(meshPair);
                }
                else if (part.PartCategories.Contains(tmpBodyPC))
                {
                    // Hand meshes are kept apart so they get the smaller HandScale factor.
                    if (instanceObj.name == "Hand")
                    {
                        _handMeshPairsList.Add(meshPair);
                    }
                    else
                    {
                        _bodyMeshPairsList.Add(meshPair);
                    }
                }
                else if (part.PartCategories.Contains(tmpClothingPC) ||
                         part.PartCategories.Contains(tmpShoesPC))
                {
                    _clothingMeshPairsList.Add(meshPair);
                }
            }

            //Footはパーツ上はBodyと重複するので最下部の1つを移動しておく
            var bodyMinHeight = _bodyMeshPairsList.Min(x => x.First().Value.mesh.bounds.center.y);
            // Requires at least one body pair, because Enumerable.Min throws on an empty sequence.
            // The body pair whose first mesh has the lowest bounds center is moved to the foot
            // list, and comparing against that same computed minimum picks the first such pair.
            // For example, centers 0.9, 0.1 and 0.5 move the 0.1 pair.
            footPair = _bodyMeshPairsList.First(x => Mathf.Approximately(x.First().Value.mesh.bounds.center.y, bodyMinHeight));
            _footMeshPairsList.Add(footPair);
            _bodyMeshPairsList.Remove(footPair);

            // Hair is collected last because UpdateHairSMR reads the reference rebuilt above.
            UpdateHairSMR();
        }

        /// <summary>
        /// The hair meshes of the reference, as UpdateHairSMR last collected them.
        /// </summary>
        internal IEnumerable<Mesh> HairMeshes => _hairMeshPairsList.SelectMany(pairs => pairs.Values).Select(pair => pair.mesh);

        /// <summary>
        /// Fills only the hair list from the current reference without rebuilding it, so a
        /// reference must already exist. Beyond the checks in GetMashPairs, it also skips meshes
        /// with no vertices or no triangles, and it takes any object named BaseHair even without
        /// the Hair category.
        /// </summary>
        public void UpdateHairSMR()
        {
            _hairMeshPairsList.Clear();

            var referenceAvatar = GetReference(); //ポリゴン最適化の実験とメッシュ変更を行うオブジェクト
            var partSet = V1PhotoBooth.DangerouslyGetPartSet();

            //各カテゴリの分用意
            var tmpHairPC = new PartCategory("Hair");

            foreach (var partId in partSet.PartInstanceIds)
            {
                var part = V1PhotoBooth.DangerouslyGetConcretePart(partId);
                var instanceObj = referenceAvatar.transform.Find(part.ObjectNameOverride ?? partId.Value)?.gameObject;
                var renderer = instanceObj?.GetComponent<SkinnedMeshRenderer>();

                if (renderer == null) continue;
                if (renderer.enabled == false) continue;
                if (!instanceObj.activeInHierarchy) continue;
                if (renderer.sharedMesh.vertexCount == 0 || renderer.sharedMesh.triangles.Length == 0) continue;

                if (instanceObj.name == "BaseHair" || part.PartCategories.Contains(tmpHairPC))
                {
                    var meshPair = PolyfewRuntime.GetObjectMeshPairs(instanceObj, true);
                    _hairMeshPairsList.Add(meshPair);
                }
            }
        }

        //元の参照はメッシュポリゴン操作により失われるため、ポリゴン最適化後のメッシュを改めて割り当てる
        private void AssignMeshesFromPairs(IReadOnlyCollection<ObjectMeshPairs> meshPairsList)
        {
            // Skips destroyed or missing objects and entries without a mesh; only skinned
            // renderers are reassigned, and objects without one are left as they are.
            foreach (var meshPairs in meshPairsList)
            {
                foreach (var obj in meshPairs.Keys)
                {
                    if (obj == null) continue;
                    MeshRendererPair mr = meshPairs[obj];

                    if (mr.mesh == null) continue;

                    var skinnedMeshRenderer = obj.GetComponent<SkinnedMeshRenderer>();
                    if (skinnedMeshRenderer != null)
                    {
                        skinnedMeshRenderer.sharedMesh = mr.mesh;
                    }
                }
            }
        }
        
        //元の参照はメッシュポリゴン操作により失われるため、ポリゴン最適化後のメッシュを改めて割り当てる
        private void AssignMeshesFromPairs()
        {
            AssignMeshesFromPairs(_hairMeshPairsList);
            AssignMeshesFromPairs(_faceMeshPairsList);
            AssignMeshesFromPairs(_bodyMeshPairsList);
            AssignMeshesFromPairs(_handMeshPairsList);
            AssignMeshesFromPairs(_footMeshPairsList);
            AssignMeshesFromPairs(_clothingMeshPairsList);
        }

        /// <summary>
        /// Sets each value through its property, so any setting that differs from its current value
        /// runs its own mesh update, composition refresh and event.
        /// </summary>
        private void ResetSettings()
        {
            HairCrossSection = false;
            MeshErasure = false;
            HairSmoothnessRate = 0;
            HairReductionStrength = 0;
            FaceReductionStrength = 0;
            BodyReductionStrength = 0;
            ClothingReductionStrength = 0;
        }

        /// <summary>
        /// Also rebuilds the spheres from the current reference and body shape, leaving their root
        /// inactive.
        /// </summary>
        public void SaveSettings()
        {
            _userExportSettings.hairCrossSectionTmp = HairCrossSection;
            _userExportSettings.meshErasureTmp = MeshErasure;
            _userExportSettings.hairSmoothnessRateTmp = HairSmoothnessRate;
            _userExportSettings.hairReductionStrengthTmp = HairReductionStrength;
            _userExportSettings.faceReductionStrengthTmp = FaceReductionStrength;
            _userExportSettings.bodyReductionStrengthTmp = BodyReductionStrength;
            _userExportSettings.clothingReductionStrengthTmp = ClothingReductionStrength;
            UpdatePreservationSpheres(false);
        }

        /// <summary>
        /// Each assignment goes through its setter, so only values that differ trigger work, in
        /// this order. Cross section and mesh erasure rebuild the reference before the strength
        /// setters run, so those setters act on the new lists. The spheres are rebuilt with their
        /// root active.
        /// </summary>
        public void LoadSettings()
        {
            HairCrossSection = _userExportSettings.hairCrossSectionTmp;
            MeshErasure = _userExportSettings.meshErasureTmp;
            HairSmoothnessRate = _userExportSettings.hairSmoothnessRateTmp;
            HairReductionStrength = _userExportSettings.hairReductionStrengthTmp;
            FaceReductionStrength = _userExportSettings.faceReductionStrengthTmp;
            BodyReductionStrength = _userExportSettings.bodyReductionStrengthTmp;
            ClothingReductionStrength = _userExportSettings.clothingReductionStrengthTmp;
            UpdatePreservationSpheres(true);
        }

        /// <summary>
        /// ResetSettings returns all values to zero, running updates for any that were set. Then,
        /// if asked, the current pair meshes are written back to their skinned renderers before
        /// GetMashPairs destroys and rebuilds the reference. The spheres and counts are then
        /// refreshed from the new reference.
        /// </summary>
        public void Reset(bool assignMeshes = true)
        {
            ResetSettings();
            if (assignMeshes)
            {
                AssignMeshesFromPairs();
            }
            GetMashPairs();
            UpdatePreservationSpheres(false);
            UpdateComposition();
        }

        //ポリゴン削減
        private void Update(IReadOnlyCollection<ObjectMeshPairs> meshPairsList, int simplificationStrength, bool isRecalculateTangents, MaskTypes maskType)
        {
            // An empty category needs no PolyFew call.
            if (meshPairsList.Count == 0) return;

            // Strength is clamped to 0–100 again here. Tangents are recalculated only when the
            // caller asks, and the hair calls do not ask.
            var options = new SimplificationOptions
            {
                simplificationStrength = Mathf.Clamp(simplificationStrength, 0, 100),
                enableSmartlinking = true,
                preserveBorderEdges = true,
                preserveUVSeamEdges = true,
                preserveUVFoldoverEdges = true,
                recalculateNormals = true,
                recalculateTangents = isRecalculateTangents,
                regardPreservationSpheres = false,
            };

            // Only body-type calls honor preservation spheres; hair, face and clothing are
            // simplified without them. Each Body sphere becomes a PreservationSphere at its world
            // position, sized by its world x scale, with its strength taken from _maskStrength.
            if (maskType == MaskTypes.Body)
            {
                options.regardPreservationSpheres = true;
                foreach (var o in _maskSpheres)
                {
                    if (o.mask == maskType)
                    {
                        var ps = new PreservationSphere(o.obj.transform.position, o.obj.transform.lossyScale.x, _maskStrength[o.mask]);
                        options.preservationSpheres.Add(ps);
                    }
                }
            }

            foreach (var meshPairs in meshPairsList)
            {
                // Each object's map is simplified in one call; the mesh-issue callback ignores any
                // problem reported.
                var ret = PolyfewRuntime.SimplifyObjectDeep(meshPairs, options, (go, mInfo) =>
                {
                    // Nothing to do onMeshIssueDetected
                    return;
                });

                // On a return value of -1, each object in the map gets a fresh copy of its pair's
                // mesh, placed on the MeshFilter or the SkinnedMeshRenderer according to
                // attachedToMeshFilter.
                if (ret == -1)
                {
                    foreach (var pair in meshPairs)
                    {
                        var go = pair.Key;
                        var meshClone = UnityEngine.Object.Instantiate(pair.Value.mesh); //モデルに直接アタッチするとメモリ開放されても見えてしまうのでクローンを割り当て
                        if (pair.Value.attachedToMeshFilter)
                        {
                            var meshFilter = go.GetComponent<MeshFilter>();
                            if (meshFilter != null)
                            {
                                meshFilter.sharedMesh = meshClone;
                            }
                        }
                        else
                        {
                            var skinnedMeshRenderer = go.GetComponent<SkinnedMeshRenderer>();
                            if (skinnedMeshRenderer != null)
                            {
                                skinnedMeshRenderer.sharedMesh = meshClone;
                            }
                        }
                    }
                }
            }
        }

        private void UpdateComposition()
        {
            // Without a composition object in the view model there is nowhere to report counts.
            // Counts come from the reference, built here if missing, so they reflect the
            // simplified meshes.
            if (_photoBoothViewModel.Composition == null) return;
            var compo = AvatarComposition.GetModelComposition(EnsureReference());
            _photoBoothViewModel.Composition.Triangles = compo.Triangles;
            _photoBoothViewModel.Composition.Vertices = compo.Vertices;
            _photoBoothViewModel.OnPropertyChanged("Composition");
        }

        /// <summary>
        /// Applies each category's scaled strength to the current lists without rebuilding the
        /// reference, then refreshes counts.
        /// </summary>
        private void UpdateAll()
        {
            Update(_hairMeshPairsList, (int)(HairReductionStrength * HairScale), false, MaskTypes.None); //髪の毛は1枚板なので再計算が必要ないが属性情報は取れるらしい
            Update(_faceMeshPairsList, (int)(FaceReductionStrength * FaceScale), true, MaskTypes.None);
            Update(_bodyMeshPairsList, (int)(BodyReductionStrength * BodyScale), true, MaskTypes.Body);
            Update(_handMeshPairsList, (int)(BodyReductionStrength * HandScale), true, MaskTypes.Body);
            Update(_footMeshPairsList, (int)(BodyReductionStrength * FootScale), true, MaskTypes.Body);
            Update(_clothingMeshPairsList, (int)(ClothingReductionStrength * ClothingScale), true, MaskTypes.Clothing);
            UpdateComposition();
        }

        /// <summary>
        /// Returns null when the path does not exist in the original clone, such as for a strand
        /// added after InitHairs. Otherwise it returns the strand's original count, or its group's
        /// count when the strand had none.
        /// </summary>
        private int? GetOriginalBrushDivisionCount(BrushHairStrandPath brushHairStrandPath)
        {
            if (!originalModel.GetIsPathValid(brushHairStrandPath))
                return null;
            var brushHairGroup = originalModel.GetBrushHairGroup(brushHairStrandPath.HairGroupPath);
            var divisionCountFromOriginal = originalModel.GetBrushHairStrand(brushHairStrandPath).ParameterSet.HairParameterSet.DivisionCount;
            return divisionCountFromOriginal ?? brushHairGroup.ParameterSet.HairParameterSet.DivisionCount;
        }

        /// <summary>
        /// Same lookup as the brush version, for procedural strands.
        /// </summary>
        private int? GetOriginalProceduralDivisionCount(ProceduralHairStrandPath proceduralHairStrandPath)
        {
            if (!originalModel.GetIsPathValid(proceduralHairStrandPath))
                return null;
            var proceduralHairGroup = originalModel.GetProceduralHairGroup(proceduralHairStrandPath.HairGroupPath);
            var divisionCountFomOriginal = originalModel.GetProceduralHairStrand(proceduralHairStrandPath).ParameterSet.HairParameterSet.DivisionCount;
            return divisionCountFomOriginal ?? proceduralHairGroup.ParameterSet.HairParameterSet.DivisionCount;
        }

        private void UpdateHairSmoothnessRate()
        {
            // Mathf.Lerp clamps its t, so rates outside 0–100 act as 0 or 100. For example, rate
            // 25 with a maximum of 20 gives a factor of 0.75 and a target of 15, and rate 100
            // gives a target of 0.
            var targetFactor = Mathf.Lerp(1f, 0f, _hairSmoothnessRate / 100f);
            var targetDivisionCount = (int)(_maxHairDivisionCount * targetFactor);

            // Edits the live model rather than originalModel, so each strand's count is recomputed
            // from the untouched original every time.
            var model = V1PhotoBooth.Context.ActiveModel;

            foreach (var transferableType in s_hairTransferableTypes)
            {
                var transferableID = model.GetTransferableIdOfType(transferableType);
                if (transferableID == null) continue;

                foreach (var hairGroup in model.Transferables[transferableID].Collection.Addition.Hair.HairGroups.Values)
                {
                    switch (hairGroup.GroupType)
                    {
                        case HairGroupType.BrushHairGroup:
                        {
                            var brushHairGroup = hairGroup.BrushHairGroup;
                            foreach (var brushHairGrouplet in brushHairGroup.Children)
                            {
                                foreach (var brushHair in brushHairGrouplet.Strands)
                                {
                                    var hairParameterSet = brushHair.ParameterSet.HairParameterSet;
                                    var strandPath = new BrushHairStrandPath(
                                        new BrushHairGroupletPath(new BrushHairGroupPath(transferableID, hairGroup.Id), brushHairGrouplet.Id),
                                        brushHair.Id);
                                    // Takes the smaller of original and target, so a strand is
                                    // never raised above its original count. With original 10 and
                                    // target 15 it stays 10, and with original 30 it becomes 15. A
                                    // strand missing from the clone gets the target.
                                    hairParameterSet.DivisionCount =
                                        Mathf.Min(GetOriginalBrushDivisionCount(strandPath) ?? targetDivisionCount, targetDivisionCount);
                                }
                            }
                            break;
                        }
                        case HairGroupType.ProceduralHairGroup:
                        {
                            var proceduralHairGroup = hairGroup.ProceduralHairGroup;
                            foreach (var proceduralHairStrand in proceduralHairGroup.Children)
                            {
                                var hairParameterSet = proceduralHairStrand.ParameterSet.HairParameterSet;
                                var strandPath = new ProceduralHairStrandPath(
                                    new ProceduralHairGroupPath(transferableID, hairGroup.Id),
                                    proceduralHairStrand.Id);
                                hairParameterSet.DivisionCount =
                                    Mathf.Min(GetOriginalProceduralDivisionCount(strandPath) ?? targetDivisionCount, targetDivisionCount);
                            }
                            break;
                        }
                        default:
                            throw new InvalidOperationException();
                    }
                }
            }

            // Marks the avatar dirty and runs the update now, so the avatar origin already has the
            // new hair when callers rebuild the reference.
            V1PhotoBooth.Context.MarkNeedsUpdate(updateAvatar: true);
            V1PhotoBooth.DangerouslyRunAvatarUpdateSynchronously();
        }

        /// <summary>
        /// 0 keeps the original division counts and higher values lower them. The setter edits the
        /// live model first, then rebuilds the reference and reapplies all strengths through
        /// UpdatePolyFew, then has hair bone reduction update its bones, and finally refreshes the
        /// counts.
        /// </summary>
        public int HairSmoothnessRate
        {
            get => _hairSmoothnessRate;
            set
            {
                if (_hairSmoothnessRate == value) return;
                _hairSmoothnessRate = value;
                UpdateHairSmoothnessRate();
                UpdatePolyFew();
                _photoBoothViewModel.ExportSettings.hairBoneReduction.UpdateBone();
                UpdateComposition();
                OnPropertyChanged();

                TriggerOptimizationParameterUpdated();
            }
        }

        /// <summary>
        /// Used after any change to the avatar or to reference options. The reference is rebuilt so
        /// the lists refer to fresh meshes, and every category is simplified again at its current
        /// strength.
        /// </summary>
        private void UpdatePolyFew()
        {
            GetMashPairs();
            UpdateHair();
            UpdateFace();
            UpdateBody();
            UpdateClothing();
        }

        public void UpdateHair()
        {
            // Clamps before scaling, so 150 gives 100 × 0.75 = 75.
            var strength = Mathf.Clamp(_hairReductionStrength, 0, 100);
            Update(_hairMeshPairsList, (int)(strength * HairScale), false, MaskTypes.None);
        }

        /// <summary>
        /// Unlike the smoothness setting, strength changes reuse the existing lists without
        /// rebuilding the reference.
        /// </summary>
        public int HairReductionStrength
        {
            get => _hairReductionStrength;
            set
            {
                if (_hairReductionStrength == value) return;
                _hairReductionStrength = value;
                UpdateHair();
                UpdateComposition();
                OnPropertyChanged();

                TriggerOptimizationParameterUpdated();
            }
        }

        private void UpdateFace()
        {
            var strength = Mathf.Clamp(_faceReductionStrength, 0, 100);
            // FaceScale keeps face reduction light: 100 becomes 37.
            Update(_faceMeshPairsList, (int)(strength * FaceScale), true, MaskTypes.None);
        }

        public int FaceReductionStrength
        {
            get => _faceReductionStrength;
            set
            {
                if (_faceReductionStrength == value) return;
                _faceReductionStrength = value;
                UpdateFace();
                UpdateComposition();
                OnPropertyChanged();

                TriggerOptimizationParameterUpdated();
            }
        }

        /// <summary>
        /// One body slider drives three lists with different factors: 40 gives 30 for the body, 9
        /// for the hand (9.8 truncated) and 24 for the foot, and all three honor the Body
        /// preservation spheres.
        /// </summary>
        private void UpdateBody()
        {
            var strength = Mathf.Clamp(_bodyReductionStrength, 0, 100);
            Update(_bodyMeshPairsList, (int)(strength * BodyScale), true, MaskTypes.Body);
            Update(_handMeshPairsList, (int)(strength * HandScale), true, MaskTypes.Body);
            Update(_footMeshPairsList, (int)(strength * FootScale), true, MaskTypes.Body);
        }

        public int BodyReductionStrength
        {
            get => _bodyReductionStrength;
            set
            {
                if (_bodyReductionStrength == value) return;
                _bodyReductionStrength = value;
                UpdateBody();
                UpdateComposition();
                OnPropertyChanged();

                TriggerOptimizationParameterUpdated();
            }
        }

        private void UpdateClothing()
        {
            var strength = Mathf.Clamp(_clothingReductionStrength, 0, 100);
            // Clothing and shoe meshes share this list; clothing-type calls use no spheres.
            Update(_clothingMeshPairsList, (int)(strength * ClothingScale), true, MaskTypes.Clothing);
        }

        public int ClothingReductionStrength
        {
            get => _clothingReductionStrength;
            set
            {
                if (_clothingReductionStrength == value) return;
                _clothingReductionStrength = value;
                UpdateClothing();
                UpdateComposition();
                OnPropertyChanged();

                TriggerOptimizationParameterUpdated();
            }
        }

        /// <summary>
        /// Cross-section counterpart of GetOriginalBrushDivisionCount: null when the strand is
        /// absent from the clone, otherwise the strand's value, or its group's when the strand has
        /// none.
        /// </summary>
        CrossSection? GetOriginalBrushCrossSection(BrushHairStrandPath brushHairStrandPath)
        {
            if (!originalModel.GetIsPathValid(brushHairStrandPath))
                return null;
            var brushHairGroup = originalModel.GetBrushHairGroup(brushHairStrandPath.HairGroupPath);
            var brushHairStrand = originalModel.GetBrushHairStrand(brushHairStrandPath);
            var crossSectionFromOriginal = brushHairStrand.ParameterSet.HairParameterSet.CrossSection;
            return crossSectionFromOriginal ?? brushHairGroup.ParameterSet.HairParameterSet.CrossSection;
        }

        CrossSection? GetOriginalProceduralCrossSection(ProceduralHairStrandPath proceduralHairStrandPath)
        {
            if (!originalModel.GetIsPathValid(proceduralHairStrandPath))
                return null;
            var proceduralGroup = originalModel.GetProceduralHairGroup(proceduralHairStrandPath.HairGroupPath);
            var proceduralHairStrand = originalModel.GetProceduralHairStrand(proceduralHairStrandPath);
            var crossSectionFromOriginal = proceduralHairStrand.ParameterSet.HairParameterSet.CrossSection;
            return crossSectionFromOriginal ?? proceduralGroup.ParameterSet.HairParameterSet.CrossSection;
        }

        /// <summary>
        /// With no original value, the result is Flat when modifying and Diamond otherwise. When
        /// not modifying, the original is returned. When modifying, Diamond, Triangle and Flat all
        /// become Flat, and other values are left as they are.
        /// </summary>
        private CrossSection ModifyCrossSection(bool modify, CrossSection? original)
        {
            if (original == null)
            {
                return modify ? CrossSection.Flat : CrossSection.Diamond;
            }

            if (modify == false)
            {
                return original.Value;
            }

            switch (original.Value)
            {
                case CrossSection.Diamond:
                case CrossSection.Triangle:
                    return CrossSection.Flat;
                case CrossSection.Flat:
                    return CrossSection.Flat;
                default:
                    return original.Value;
            }
        }
        
        /// <summary>
        /// Writes each hair strand's cross section from the original clone, so switching the option
        /// off restores the original shapes rather than undoing the previous edit.
        /// </summary>
        private void UpdateHairCrossSection()
        {
            var model = V1PhotoBooth.Context.ActiveModel;

            foreach (var transferableType in s_hairTransferableTypes)
            {
                var transferableID = model.GetTransferableIdOfType(transferableType);
                if (transferableID == null) continue;

                foreach (var hairGroup in model.Transferables[transferableID].Collection.Addition.Hair.HairGroups.Values)
                {
                    switch (hairGroup.GroupType)
                    {
                        case HairGroupType.BrushHairGroup:
                        {
                            var brushHairGroup = hairGroup.BrushHairGroup;
                            foreach (var brushHairGrouplet in brushHairGroup.Children)
                            {
                                foreach (var brushHair in brushHairGrouplet.Strands)
                                {
                                    var strandPath = new BrushHairStrandPath(
                                        new BrushHairGroupletPath(new BrushHairGroupPath(transferableID, hairGroup.Id), brushHairGrouplet.Id),
                                        brushHair.Id);
                                    brushHair.ParameterSet.HairParameterSet.CrossSection = ModifyCrossSection(_hairCrossSection, GetOriginalBrushCrossSection(strandPath));
                                }
                            }
                            break;
                        }
                        case HairGroupType.ProceduralHairGroup:
                        {
                            var proceduralHairGroup = hairGroup.ProceduralHairGroup;
                            foreach (var proceduralHairStrand in proceduralHairGroup.Children)
                            {
                                var strandPath = new ProceduralHairStrandPath(
                                    new ProceduralHairGroupPath(transferableID, hairGroup.Id),
                                    proceduralHairStrand.Id);
                                proceduralHairStrand.ParameterSet.HairParameterSet.CrossSection = ModifyCrossSection(_hairCrossSection, GetOriginalProceduralCrossSection(strandPath));
                            }
                            break;
                        }
                        default:
                            throw new InvalidOperationException();
                    }
                }
            }

            // Runs the avatar update now so the following reference rebuild sees the new cross
            // sections.
            V1PhotoBooth.Context.MarkNeedsUpdate(updateAvatar: true);
            V1PhotoBooth.DangerouslyRunAvatarUpdateSynchronously();
        }

        /// <summary>
        /// Order: the live model is edited and updated, the reference is rebuilt and all strengths
        /// reapplied, bone reduction is updated except in 3D print mode, and the counts are
        /// refreshed.
        /// </summary>
        public bool HairCrossSection
        {
            get => _hairCrossSection;
            set
            {
                if (_hairCrossSection == value) return;
                _hairCrossSection = value;
                UpdateHairCrossSection();
                UpdatePolyFew();
                if (!Print3D.IsPrint3D)
                {
                    _photoBoothViewModel.ExportSettings.hairBoneReduction.UpdateBone();
                }
                UpdateComposition();
                OnPropertyChanged();

                TriggerOptimizationParameterUpdated();
            }
        }

        /// <summary>
        /// The field is set before UpdatePolyFew so the rebuilt reference is built with the new
        /// erasure flag.
        /// </summary>
        public bool MeshErasure
        {
            get => _meshErasure;
            set
            {
                if (_meshErasure == value) return;
                _meshErasure = value;
                UpdatePolyFew();
                _photoBoothViewModel.ExportSettings.hairBoneReduction.UpdateBone();
                UpdateComposition();
                OnPropertyChanged();

                TriggerOptimizationParameterUpdated();
            }
        }

        public bool DisableSpringBones
        {
            get => _disableSpringBones;
            set => _disableSpringBones = value;
        }

        /// <summary>
        /// Missing keys read as 0, which makes each Lerp below return its starting value of 1.
        /// </summary>
        private static float GetBodyDNAValue(IReadOnlyDictionary<string, float> bodyDNAset, string key)
        {
            if (bodyDNAset.TryGetValue(key, out var value))
            {
                return value;
            }

            return 0;
        }

        /// <summary>
        /// Replaces all spheres: old materials and sphere objects are destroyed immediately, then
        /// new spheres are made at bone positions in the current reference. The root is activated
        /// first and set to show at the end; each sphere's own renderer is disabled either way.
        /// </summary>
        public void UpdatePreservationSpheres(bool show)
        {
            _maskSphereRoot.SetActive(true);

            foreach (var mr in _maskSpheres)
            {
                foreach (var material in mr.obj.GetComponent<MeshRenderer>().sharedMaterials)
                {
                    UnityEngine.Object.DestroyImmediate(material);
                }
            }
            
            _maskSpheres.ForEach(x => UnityEngine.Object.DestroyImmediate(x.obj));
            _maskSpheres.Clear();

            // One material is created in each call and shared by every sphere made in that call.
            var mat = new Material(Shader.Find("VRM/MToon"));
            mat.SetFloat("_CullMode", (float)UnityEngine.Rendering.CullMode.Back);
            var c = 0.8f;
            mat.SetColor("_Color", new Color(c, c, c, 1));
            mat.SetColor("_ShadeColor", new Color(c, c, c, 1));
            mat.SetFloat("_SrcBlend", (float)UnityEngine.Rendering.BlendMode.DstColor);
            mat.SetFloat("_DestBlend", (float)UnityEngine.Rendering.BlendMode.Zero);
            mat.renderQueue = (int)UnityEngine.Rendering.RenderQueue.Overlay + 700;

            // Calc Scale
            var bodyDNAset = V1PhotoBooth.DangerouslyGetBoneTransformParameters();

            float armShort = GetBodyDNAValue(bodyDNAset, "armShort");
            float armLong = GetBodyDNAValue(bodyDNAset, "armLong");

            float legShort = GetBodyDNAValue(bodyDNAset, "legShort");
            float legLong = GetBodyDNAValue(bodyDNAset, "legLong");

            float bustScaleMag = GetBodyDNAValue(bodyDNAset, "bustScaleMag");
            float bustScaleShrink = GetBodyDNAValue(bodyDNAset, "bustScaleShrink");
            float bustScaleShrink2 = GetBodyDNAValue(bodyDNAset, "bustScaleShrink2");

            // Height and slender each sum the female, male and neutral variants; Lerp clamps t to
            // 0–1, so a sum above 1 acts as 1.
            float height = GetBodyDNAValue(bodyDNAset, "figureHeightFemale") +
                               GetBodyDNAValue(bodyDNAset, "figureHeightMale") +
                               GetBodyDNAValue(bodyDNAset, "figureHeightNeutral");
            float slender = GetBodyDNAValue(bodyDNAset, "figureSlenderFemale") +
                                GetBodyDNAValue(bodyDNAset, "figureSlenderMale") +
                                GetBodyDNAValue(bodyDNAset, "figureSlenderNeutral");
            
            // Each factor grows with one key and shrinks with its opposite. For example, slender 1
            // and height 0 give 1.1, slender 0 and height 1 give about 0.909, and both at 1 give
            // 1. Likewise, armLong 0.5 with armShort 0 gives an armScale of 1.15.
            var heightScale = Mathf.Lerp(1f, 1.1f, slender) * Mathf.Lerp(1, 1/1.1f, height); //足し算で増加
            var armScale = Mathf.Lerp(1f, 1.3f, armLong) * Mathf.Lerp(1, 1/1.3f, armShort); //足し算で増加
            var legScale = Mathf.Lerp(1f, 1.3f, legLong) * Mathf.Lerp(1, 1/1.3f, legShort); //足し算で増加
            var bustScale = Mathf.Lerp(1f, 1.5f, bustScaleMag) * Mathf.Lerp(1, 1/1.3f, bustScaleShrink) * Mathf.Lerp(1, 1/1.1f, bustScaleShrink2); //足し算で増加

            // Needs the reference to exist; the bone lookups search its whole hierarchy by name
            // and take the first match.
            var transforms = GetReference().GetComponentsInChildren<Transform>();

            foreach (var maskBones in _maskBoneNames)
            {
                foreach (var maskBone in maskBones.Value)
                {
                    var name1 = maskBone.Item1;
                    var name2 = maskBone.Item2;
                    var maskKey = maskBones.Key;

                    var from = transforms.FirstOrDefault(t => name1.Equals(t.name));
                    var to = transforms.FirstOrDefault(t => name2.Equals(t.name));
                    // A side whose bones are not found gets no sphere.
                    if (from == null || to == null) continue;
                    var nodePos = from.position * 0.8f + to.position * 0.2f;

                    // One sphere per non-None mask type, so each found bone pair yields a Body
                    // sphere and a Clothing sphere; with all bones present that makes 4 keys × 2
                    // sides × 2 types = 16 spheres.
                    foreach (MaskTypes maskType in Enum.GetValues(typeof(MaskTypes)))
                    {
                        if (maskType == MaskTypes.None) continue;

                        var node = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                        node.transform.name = Enum.GetName(typeof(MaskKeys), maskKey);
                        node.transform.position = nodePos;

                        // For example, an Arm body sphere with armScale 1.15 and heightScale 1
                        // gets 0.14 × 1.15 ≈ 0.161, while Shoulder spheres keep their base scale
                        // because no factor applies to them.
                        var scale = Vector3.one * _maskScale[maskKey][maskType];
                        if (maskKey == MaskKeys.Arm)
                        {
                            scale *= armScale * heightScale;
                        }

                        if (maskKey == MaskKeys.Leg)
                        {
                            scale *= legScale * heightScale;
                        }

                        if (maskKey == MaskKeys.Bust)
                        {
                            scale *= bustScale * heightScale;
                        }
                        node.transform.localScale = scale;
                        node.transform.parent = _maskSphereRoot.transform;
                        node.GetComponent<Renderer>().material = mat;
                        // With their renderers off, the spheres are not drawn by their own
                        // renderers; Update reads only their transforms.
                        node.GetComponent<Renderer>().enabled = false;
                        _maskSpheres.Add((maskType, node));
                    }
                }
            }

            _maskSphereRoot.SetActive(show);
        }
    }
}
