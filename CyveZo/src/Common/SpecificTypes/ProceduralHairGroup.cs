/*
 * Keeps a group of procedurally shaped hairs as an ordered child list plus an id index, along with
 * the group's shared parameter set and its guide. Add, Remove and ClearChildren update the list
 * and the index together, and every path that replaces the list (clone, load, duplicate) rebuilds
 * the index from it. Loading migrates older data: schemas before 5 load as visible, and control
 * points saved in part-origin space are moved into guide space. Saving always marks the data as
 * guide space. Duplicate gives the copy new ids and its own width curve, and ConvertToBrush builds
 * an equivalent brush group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    using Protobuf = CyveZo.Protobuf.Specifics.ProceduralHairGroup;

    /// <summary>
    /// ランダムな形状の子Hairを持つグループ
    /// </summary>
    public sealed class ProceduralHairGroup :
        IProtobufConvertibleObject<Protobuf>,
        IHairGroup
    {
        public string Id { get; set; }
        public LocalizedString Name { get; set; } = HairLocalizationKeyUtil.CreateProceduralHairGroupUnindexed(null);
        public bool IsVisible { get; set; }
        public TransferElementInfo TransferElementInfo { get; set; }
        public UnresolvedBoneId TransformId { get; set; }
        public ProceduralHairGroupParameterSet ParameterSet { get; set; }
        /// <summary>
        /// _hairs holds the child order used by Children and by serialization. _index maps each
        /// child Id to the same object for lookup, so the two must always hold the same set of
        /// hairs.
        /// </summary>
        private List<ProceduralHair> _hairs = new List<ProceduralHair>();
        private Dictionary<string, ProceduralHair> _index = new Dictionary<string, ProceduralHair>();
        public IReadOnlyList<ProceduralHair> Children => _hairs;
        public IReadOnlyDictionary<string, ProceduralHair> ChildrenMap => _index;
        public Guide Guide { get; set; }

        public IEnumerable<IHair> HairStrands => Children;

        /// <summary>
        /// Maps from the guide origin's local space into the part. Control points are kept in
        /// guide-local space (FromProtobuf migrates older data into it), so this matrix places them
        /// in the part.
        /// </summary>
        public UnityEngine.Matrix4x4 GuideLocalToPartOrigin => Guide.Origin.GetLocalToWorld();

        /// <summary>
        /// The new group is visible, has no transfer info and no children. The parameter set is
        /// cloned, so later changes to the caller's set do not reach the group; the guide is
        /// assigned as given.
        /// </summary>
        internal static ProceduralHairGroup CreateEmpty(string id, string transformId, LocalizedString name, ProceduralHairGroupParameterSet parameterSet, Guide guide)
        {
            return new ProceduralHairGroup()
            {
                Id = id,
                Name = name,
                IsVisible = true,
                TransferElementInfo = null,
                TransformId = new UnresolvedBoneId(transformId),
                ParameterSet = parameterSet.CloneSpecificDeep(),
                _hairs = new List<ProceduralHair>(),
                _index = new Dictionary<string, ProceduralHair>(),
                Guide = guide,
            };
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate Id before the list is touched, so a failed add
        /// leaves both collections unchanged.
        /// </summary>
        public void Add(ProceduralHair proceduralHair)
        {
            _index.Add(proceduralHair.Id, proceduralHair);
            _hairs.Add(proceduralHair);
        }

        /// <summary>
        /// An unknown id does nothing. The object found in the index is the one removed from the
        /// list, and the other children keep their order.
        /// </summary>
        public void Remove(string proceduralHairId)
        {
            if (!_index.TryGetValue(proceduralHairId, out var removingObject))
            {
                return;
            }

            _index.Remove(proceduralHairId);
            _hairs.Remove(removingObject);
        }

        public void ClearChildren()
        {
            _index.Clear();
            _hairs.Clear();
        }

        /// <summary>
        /// Each child is cloned, and the index is rebuilt over the clones so it never points at the
        /// source's hairs. The clone keeps the same Id.
        /// </summary>
        public ProceduralHairGroup CloneSpecificDeep()
        {
            var result = new ProceduralHairGroup()
            {
                Id = Id,
                Name = new LocalizedString(Name),
                IsVisible = IsVisible,
                TransferElementInfo = TransferElementInfo,
                TransformId = TransformId,
                ParameterSet = ParameterSet.CloneSpecificDeep(),
                _hairs = _hairs.Select(child => child.CloneSpecificDeep()).ToList(),
            };
            result._index = result._hairs.ToDictionary(p => p.Id, p => p);
            result.Guide = Guide.CloneSpecificDeep();
            return result;
        }

        public Protobuf ToProtobuf()
        {
            var result = new Protobuf()
            {
                Id = Id,
                LocalizedName = Name,
                IsVisible = IsVisible,
                TransferElementInfo = TransferElementInfo.ToOptionalProtobuf(),
                TransformId = TransformId.Value,
                ParameterSet = ParameterSet.ToProtobuf(),
            };
            // Children are written in list order. IsInGuideSpace is set so that a later load skips
            // the part-origin migration in FromProtobuf.
            result.Children.AddRange(Children.Select(x => x.ToProtobuf()));
            result.Guide = Guide.ToProtobuf();
            result.IsInGuideSpace = true;
            return result;
        }

        public void FromProtobuf(int schemaVersion, Protobuf serialized)
        {
            Id = serialized.Id;
            // A localized name wins. An older plain Name is wrapped as a user-defined string on
            // the unindexed default key. With neither, Name keeps its current value.
            if (serialized.LocalizedName != null)
            {
                Name = serialized.LocalizedName;
            }
            else if (!string.IsNullOrEmpty(serialized.Name))
            {
#pragma warning disable 0612
                Name = new LocalizedString(HairLocalizationKeyUtil.CreateProceduralHairGroupUnindexed(null))
                {
                    UserDefinedString = serialized.Name
                };
#pragma warning restore 0612
            }
            IsVisible = serialized.IsVisible;
            // For schema 4 or lower the stored flag is ignored. For example, version 4 data with
            // IsVisible false still loads as visible.
            if (schemaVersion < 5)
            {
                IsVisible = true;
            }

            TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
            TransformId = new UnresolvedBoneId(serialized.TransformId);
            ParameterSet = new ProceduralHairGroupParameterSet();
            ParameterSet.FromProtobuf(schemaVersion, serialized.ParameterSet);
            _hairs = new List<ProceduralHair>();
            foreach (var child in serialized.Children)
            {
                var proceduralHaid = new ProceduralHair();
                proceduralHaid.FromProtobuf(schemaVersion, child);
                _hairs.Add(proceduralHaid);
            }
            // ToDictionary throws ArgumentException if two loaded children share an Id.
            _index = _hairs.ToDictionary(p => p.Id, p => p);
            Guide = new Guide();
            Guide.FromProtobuf(schemaVersion, serialized.Guide);
            // Older data holds control points relative to the part origin. With L the legacy guide
            // origin's local-to-world matrix, each point p becomes inverse(L)·p, and Origin
            // becomes that same legacy transform. GuideLocalToPartOrigin then maps the new point
            // back to L·inverse(L)·p = p, so the hair keeps its place in the part.
            if (!serialized.IsInGuideSpace)
            {
                // Data stored in the part origin space is adjusted to be in the guide space.
                var worldToGuideLocal = Guide.GetLegacyGuideOriginTransform().GetLocalToWorld().inverse;
                // Adjust the `Origin` property of the guide.
                Guide.Origin = Guide.GetLegacyGuideOriginTransform();
                // Adjust the `ControlPoints` property of the hair.
                foreach (var hair in _hairs)
                {
                    for (int i = 0; i < hair.ControlPoints.Count; i++)
                    {
                        hair.ControlPoints[i] = hair.ControlPoints[i].GetTransformed(worldToGuideLocal);
                    }
                }
            }
        }

        /// <summary>
        /// Deep-clones the group, then assigns a new 32-digit GUID id ("N" format, no hyphens).
        /// Each hair is replaced by its own Duplicate, and the index is rebuilt over those copies.
        /// A width curve, when set, is deep-copied within the same blob and the copy's id is
        /// stored, so the duplicate refers to its own curve and not the source's.
        /// </summary>
        internal ProceduralHairGroup Duplicate(Blob blob, Common common)
        {
            ProceduralHairGroup clone = CloneSpecificDeep();
            clone.Id = Guid.NewGuid().ToString("N");

            clone._hairs = clone._hairs.Select(hair => hair.Duplicate(blob, common)).ToList();
            clone._index = clone._hairs.ToDictionary(p => p.Id, p => p);

            if (clone.ParameterSet.HairParameterSet.HairWidthCurveId is {} hairWidthCurveId)
            {
                clone.ParameterSet.HairParameterSet.HairWidthCurveId = common.DuplicateCurveDeep(common, blob, blob, hairWidthCurveId).Id;
            }

            return clone;
        }
        
        /// <summary>
        /// Each hair becomes a brush hair wrapped in its own unpaired grouplet with a fresh id. The
        /// brush group gets a new id, no transfer info and zero position offsets. Width, thickness,
        /// twist, division count, cross section, curve id and material carry over, and the texture
        /// and guide settings carry over as clones. ProceduralFormParameterSet has no counterpart
        /// and is not carried.
        /// </summary>
        internal BrushHairGroup ConvertToBrush(Blob blob, Common common)
        {
            var converted = _hairs
                .Select(proceduralHair =>
                {
                    var brushHair = proceduralHair.ConvertToBrush(blob, common);
                    return BrushHairGrouplet.CreateUnpaired(
                        Guid.NewGuid().ToString("N"),
                        null,
                        new UnpairedBrushHairGrouplet()
                        {
                            Hair = brushHair,
                        }
                    );
                })
                .ToList();
            
            BrushHairGroup brush = new BrushHairGroup()
            {
                Id = Guid.NewGuid().ToString("N"),
                Name = Name,
                IsVisible = IsVisible,
                TransferElementInfo = null,
                TransformId = TransformId,
                ParameterSet = new BrushHairGroupParameterSet()
                {
                    HairMaterialReference = ParameterSet.HairMaterialReference,
                    TextureParameterSet = ParameterSet.TextureParameterSet.CloneSpecificDeep(),
                    HairParameterSet = new BrushHairGroupHairParameterSet()
                    {
                        PositionOffsetX = 0,
                        PositionOffsetY = 0,
                        WidthScale = ParameterSet.HairParameterSet.WidthScale,
                        ThicknessScale = ParameterSet.HairParameterSet.ThicknessScale,
                        TwistAmplitude = ParameterSet.HairParameterSet.TwistAmplitude,
                        TwistDistortion = ParameterSet.HairParameterSet.TwistDistortion,
                        DivisionCount = ParameterSet.HairParameterSet.DivisionCount,
                        CrossSection = ParameterSet.HairParameterSet.CrossSection,
                        HairWidthCurveId = ParameterSet.HairParameterSet.HairWidthCurveId,
                    },
                    GuideParameterSet = ParameterSet.GuideParameterSet.CloneSpecificDeep(),
                },
                Guide = Guide.CloneSpecificDeep(),
            };
            // Grouplets are added in the same order as the source hairs.
            foreach (var conv in converted)
            {
                brush.Add(conv);
            }

            return brush;
        }
    }
}
