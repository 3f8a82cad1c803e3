/*
 * Holds a brush-hair group: grouplets of strands that share one parameter set, a bone transform id
 * and a guide. The grouplets live in both a list and an id dictionary; Add, Remove and
 * ClearChildren change the two together, while cloning, loading and duplicating rebuild the
 * dictionary from the finished list. ToProtobuf always writes guide-space points, and FromProtobuf
 * converts legacy points after the guide has been read. Flip, DeleteStrand, Duplicate and
 * DuplicateStrand edit strands and grouplets in place. The duplicate methods also copy width
 * curves through Common.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using Matrix4x4 = UnityEngine.Matrix4x4;
using Vector3 = UnityEngine.Vector3;
using Vector2 = UnityEngine.Vector2;

namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// A group of grouplets sharing parameters and a guide. _hairs keeps the order and _index gives
    /// lookup by id; the two must always hold the same grouplets.
    /// </summary>
    public sealed class BrushHairGroup : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.BrushHairGroup>, IHairGroup
    {
        public string Id { get; set; }
        public LocalizedString Name { get; set; } = HairLocalizationKeyUtil.CreateBrushHairGroupUnindexed();
        public bool IsVisible { get; set; }
        public TransferElementInfo TransferElementInfo { get; set; }
        public UnresolvedBoneId TransformId { get; set; }
        public BrushHairGroupParameterSet ParameterSet { get; set; }
        /// <summary>
        /// The list order is the order in which children are enumerated and serialized.
        /// </summary>
        private List<BrushHairGrouplet> _hairs = new List<BrushHairGrouplet>();
        public IEnumerable<BrushHairGrouplet> Children => _hairs;
        private Dictionary<string, BrushHairGrouplet> _index = new Dictionary<string, BrushHairGrouplet>();
        /// <summary>
        /// A read-only view of the index, so callers can look grouplets up but must use Add and
        /// Remove to change them.
        /// </summary>
        public IReadOnlyDictionary<string, BrushHairGrouplet> ChildrenMap => _index;
        public Guide Guide { get; set; }

        /// <summary>
        /// Flattens the grouplets' strands in list order. The query is lazy, so it runs again on
        /// each enumeration and sees current children.
        /// </summary>
        public IEnumerable<IHair> HairStrands => Children.SelectMany(grouplet => grouplet.Strands);
        public IEnumerable<BrushHair> BrushHairStrands => Children.SelectMany(grouplet => grouplet.Strands);
        /// <summary>
        /// Recomputed on every read from Guide.Origin, so it follows later origin changes, such as
        /// the reset made when legacy data is loaded.
        /// </summary>
        public Matrix4x4 GuideLocalToPartOrigin => Guide.Origin.GetLocalToWorld();


        /// <summary>
        /// The parameter set is deep-cloned, so the new group does not share it with the caller.
        /// The guide is stored as passed. The group starts visible, with no transfer info and no
        /// children.
        /// </summary>
        internal static BrushHairGroup CreateEmpty(string id, string transformId, LocalizedString name, BrushHairGroupParameterSet parameterSet, Guide guide)
        {
            return new BrushHairGroup
            {
                Id = id,
                Name = name,
                IsVisible = true,
                TransferElementInfo = null,
                TransformId = new UnresolvedBoneId(transformId),
                ParameterSet = parameterSet.CloneSpecificDeep(),
                _hairs = new List<BrushHairGrouplet>(), //DUPLICATED
                _index = new Dictionary<string, BrushHairGrouplet>(), //DUPLICATED
                Guide = guide
            };
        }

        public void Add(BrushHairGrouplet brushHairGrouplet)
        {
            // The index is added to first, so a duplicate id throws before the list changes.
            _index.Add(brushHairGrouplet.Id, brushHairGrouplet);
            _hairs.Add(brushHairGrouplet);
        }

        /// <summary>
        /// An unknown id is ignored.
        /// </summary>
        public void Remove(string brushHairGroupletId)
        {
            // The dictionary is checked first, so an unknown id leaves both collections unchanged.
            if (!_index.TryGetValue(brushHairGroupletId, out var target))
            {
                return;
            }

            _index.Remove(brushHairGroupletId);
            // Removes the list entry equal to the grouplet found in the index, so the list matches
            // the dictionary again.
            _hairs.Remove(target);
        }

        public void ClearChildren()
        {
            // Both collections are cleared together to keep them in step.
            _index.Clear();
            _hairs.Clear();
        }

        public BrushHairGroup CloneSpecificDeep()
        {
            // As with BrushHair, the id is kept and TransferElementInfo is shared by reference.
            // The name, the parameter set, the children and the guide are copied.
            var clone = new BrushHairGroup
            {
                Id = Id,
                Name = new LocalizedString(Name),
                IsVisible = IsVisible,
                TransferElementInfo = TransferElementInfo,
                TransformId = TransformId,
                ParameterSet = ParameterSet.CloneSpecificDeep()
            };
            // The children are cloned first, and the index is then built from the clones, so it
            // points at the new grouplets rather than the source's.
            clone._hairs = Children.Select(p => p.CloneSpecificDeep()).ToList();
            // ToDictionary throws if two children share an id.
            clone._index = clone._hairs.ToDictionary(p => p.Id, p => p);
            clone.Guide = Guide.CloneSpecificDeep();

            return clone;
        }


        public CyveZo.Protobuf.Specifics.BrushHairGroup ToProtobuf()
        {
            // TransformId is written as its unwrapped Value, and FromProtobuf wraps it again.
            var serialized =  new CyveZo.Protobuf.Specifics.BrushHairGroup
            {
                Id = Id,
                LocalizedName = Name,
                IsVisible = IsVisible,
                TransferElementInfo = TransferElementInfo.ToOptionalProtobuf(),
                TransformId = TransformId.Value,
                ParameterSet = ParameterSet.ToProtobuf(),
            };
            // Children are written in list order, so a round trip keeps their order.
            serialized.Children.AddRange(Children.Select(x => x.ToProtobuf()));
            serialized.Guide = Guide.ToProtobuf();
            // Points are always written in guide space, so the legacy conversion on load applies
            // only to older data.
            serialized.IsInGuideSpace = true;
            return serialized;
        }

        /// <summary>
        /// The name fallback and the schema-5 visibility rule work the same as in
        /// BrushHair.FromProtobuf.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.BrushHairGroup serialized)
        {
            Id = serialized.Id;
            if (serialized.LocalizedName != null)
            {
                Name = serialized.LocalizedName;
            }
            else
            if(!string.IsNullOrEmpty(serialized.Name))
            {
                // for older version
                Name = new LocalizedString(HairLocalizationKeyUtil.CreateBrushHairGroupUnindexed())
                {
                    UserDefinedString = serialized.Name
                };
            }
            IsVisible = serialized.IsVisible;

            if (schemaVersion < 5)
            {
                IsVisible = true;
            }


            TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
            TransformId = new UnresolvedBoneId(serialized.TransformId);
            ParameterSet = new BrushHairGroupParameterSet();
            ParameterSet.FromProtobuf(schemaVersion, serialized.ParameterSet);
            // The list is replaced with a new one rather than cleared, and each grouplet is built
            // from its own serialized record.
            this._hairs = new List<BrushHairGrouplet>();
            foreach (var grouplet in serialized.Children)
            {
                var brushHairGrouplet = BrushHairGrouplet.CreateFromProtobuf(schemaVersion, grouplet);
                _hairs.Add(brushHairGrouplet);
            }

            // The index is built only after every child has been read. Duplicate grouplet ids in
            // the file throw here.
            _index = _hairs.ToDictionary(p => p.Id, p => p);


            // The guide must be loaded before the legacy conversion below, because that conversion
            // reads the legacy origin from it.
            Guide = new Guide();
            Guide.FromProtobuf(schemaVersion, serialized.Guide);

            // Legacy data holds points relative to the legacy guide origin. The inverse of that
            // origin moves them into guide space, and the origin is reset to match.
            if (!serialized.IsInGuideSpace)
            {
                // The inverse is taken before Origin is reassigned. The points end up relative to
                // the same transform that becomes the new origin.
                var worldToLegacyGuide = Guide.GetLegacyGuideOriginTransform().GetLocalToWorld().inverse;
                Guide.Origin = Guide.GetLegacyGuideOriginTransform();

                foreach(var child in _hairs)
                    foreach (var hairStrand in child.Strands)
                    for (int i = 0; i < hairStrand.ControlPoints.Count; i++)
                    {
                        // ControlPoint is a value type, so each transformed point has to be
                        // written back into the list.
                        hairStrand.ControlPoints[i] = hairStrand.ControlPoints[i].GetTransformed(worldToLegacyGuide);
                    }
            }
        }

        /// <summary>
        /// Unlike BrushHair.Flip, this mirrors positions and normals directly and does not refit
        /// the strands to the guide.
        /// </summary>
        public void Flip()
        {
            // A mirror along X: the guide, the group offset and every strand's points, normals, U
            // and offset are all negated together.
            Guide.Flip();

            ParameterSet.HairParameterSet.PositionOffsetX = -ParameterSet.HairParameterSet.PositionOffsetX;

            // Example: a point at (0.2, 1, 0) with U 0.1 becomes (-0.2, 1, 0) with U -0.1.
            foreach (var hairStrand in BrushHairStrands)
            {
                for (int i = 0; i < hairStrand.ControlPoints.Count; i++)
                {
                    var c = hairStrand.ControlPoints[i];
                    hairStrand.ControlPoints[i] = new ControlPoint
                    {
                        Point = new Vector3(-c.Point.x, c.Point.y, c.Point.z),
                        Normal = new Vector3(-c.Normal.x, c.Normal.y, c.Normal.z),
                        Uv = new Vector2(-c.Uv.x, c.Uv.y)
                    };
                }

                // When the strand's offset is null, negating it leaves it null, and
                // BrushHair.FitToGuide reads null as 0.
                hairStrand.ParameterSet.HairParameterSet.PositionOffsetX = -hairStrand.ParameterSet.HairParameterSet.PositionOffsetX;
            }
        }

        internal void DeleteStrand(string hairGroupletId, string hairStrandId)
        {
            // Throws KeyNotFoundException for an unknown grouplet id.
            var target = _index[hairGroupletId];
            // An unpaired grouplet holds one strand, so deleting that strand removes the whole
            // grouplet.
            switch (target.GroupletType)
            {
                case BrushHairGroupletType.UnpairedGrouplet:
                {
                    var foundHairStrand = target.UnpairedGrouplet.Hair;
                    
                    if (foundHairStrand.Id != hairStrandId)
                    {
                        // An id mismatch throws before anything is removed.
                        throw new ArgumentException("No hair strand: " + hairStrandId + " in hair grouplet: " + hairGroupletId + " in this group: " + Id);
                    }

                    Remove(hairGroupletId);
                    break;
                }
                case BrushHairGroupletType.PairedGrouplet:
                {
                    // Deleting one half of a pair keeps the other strand, rewrapped in a new
                    // unpaired grouplet with a new id. Other grouplet types are left untouched.
                    var unmatchedHairStrand = target.PairedGrouplet.FindOppositeHairStrand(hairStrandId);
                    // The remaining strand is fetched before the grouplet is removed. Its new
                    // grouplet is appended at the end of the list, so the group's order changes.
                    Remove(hairGroupletId);
                    Add(BrushHairGrouplet.CreateUnpaired(Guid.NewGuid().ToString("N"), null, new UnpairedBrushHairGrouplet
                    {
                        Hair = unmatchedHairStrand
                    }));
                    break;
                }
            }
        }

        /// <summary>
        /// Unlike CloneSpecificDeep, this gives new ids to the group, every grouplet and every
        /// strand, so the copy can be added next to the source.
        /// </summary>
        internal BrushHairGroup Duplicate(Blob blob, Common common)
        {
            var copy = CloneSpecificDeep();
            copy.Id = Guid.NewGuid().ToString("N");
            // Every grouplet and strand gets a new id, so the copy can live next to the source.
            foreach (var child in copy._hairs)
            {
                child.Id = Guid.NewGuid().ToString("N");
                switch (child.GroupletType)
                {
                    case BrushHairGroupletType.UnpairedGrouplet:
                        // BrushHair.Duplicate also gives the strand a new id and its own copy of
                        // the width curve.
                        child.UnpairedGrouplet.Hair = child.UnpairedGrouplet.Hair.Duplicate(blob, common);
                        break;
                    case BrushHairGroupletType.PairedGrouplet:
                        child.PairedGrouplet.Hair0 = child.PairedGrouplet.Hair0.Duplicate(blob, common);
                        child.PairedGrouplet.Hair1 = child.PairedGrouplet.Hair1.Duplicate(blob, common);
                        break;
                    default:
                        // Any other grouplet type stops the duplication. The partly edited copy is
                        // not returned.
                        throw new InvalidOperationException();
                }
            }

            // The index is rebuilt because the grouplet ids changed after cloning.
            copy._index = copy._hairs.ToDictionary(p => p.Id, p => p);

            // The group's own width curve is copied as well, so the two groups do not share it.
            if (copy.ParameterSet.HairParameterSet.HairWidthCurveId != null)
            {
                copy.ParameterSet.HairParameterSet.HairWidthCurveId = common.DuplicateCurveDeep(common, blob, blob, copy.ParameterSet.HairParameterSet.HairWidthCurveId).Id;
            }

            return copy;
        }

        internal BrushHair DuplicateStrand(Blob blob, Common common, string hairStrandId)
        {
            // The search covers the strands of every grouplet, and the first strand with a
            // matching id is used.
            var target = BrushHairStrands.Where(hair => hair.Id == hairStrandId).FirstOrDefault();
            if (target == null)
            {
                throw new ArgumentException("No hair strand: " + hairStrandId + " in this group: " + Id);
            }

            // The copy gets a new id and its own width curve, so it can coexist with the source
            // strand.
            var copy = target.Duplicate(blob, common);
            // The copy is added as its own unpaired grouplet, even if the source strand was
            // paired.
            Add(BrushHairGrouplet.CreateUnpaired(Guid.NewGuid().ToString("N"), null,
                new UnpairedBrushHairGrouplet
                {
                    Hair = copy,
                }));

            return copy;
        }
    }
}
