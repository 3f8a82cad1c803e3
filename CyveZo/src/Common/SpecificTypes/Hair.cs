/*
 * Stores a character's hair as two insertion-ordered dictionaries, one of hair groups and one of
 * hair bone groups, each keyed by the group's Id. The typed views filter the hair groups by their
 * GroupType. FromProtobuf accepts brush and procedural groups from separate message lists as well
 * as from the combined HairGroups list, in that order. GetHairIdToHairStrandPathDictionary walks
 * every group to map each strand id to a path. That path is built from a given transferable id,
 * the group id and, for brush groups, the child group id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using ProtobufHair = CyveZo.Protobuf.Specifics.Hair;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Hair : IProtobufConvertibleObject<ProtobufHair>
    {
        /// <summary>
        /// Insertion order is kept, so it decides the order used in ToProtobuf, in the typed views
        /// and in strand-path lookups.
        /// </summary>
        public OrderedDictionary<string, HairGroup> HairGroups { get; set; } = new OrderedDictionary<string, HairGroup>();

        public OrderedDictionary<string, HairBoneGroup> HairBoneGroups { get; set; } = new OrderedDictionary<string, HairBoneGroup>();

        /// <summary>
        /// Both views are evaluated again on each enumeration. Each one reads only the groups of
        /// its type, so the typed getters on HairGroup never throw here.
        /// </summary>
        public IEnumerable<ProceduralHairGroup> ProceduralHairGroups =>
            HairGroups.Values.Where(h => h.GroupType == HairGroupType.ProceduralHairGroup).Select(h => h.ProceduralHairGroup);

        public IEnumerable<BrushHairGroup> BrushHairGroups =>
            HairGroups.Values.Where(h => h.GroupType == HairGroupType.BrushHairGroup).Select(h => h.BrushHairGroup);

        public static Hair CreateEmpty() => new Hair();

        public Hair CloneSpecificDeep()
        {
            var clone = new Hair();

            // Keys are taken from each cloned group's Id rather than from the source dictionary's
            // keys, and the original order is kept.
            clone.HairGroups.AddRangeLast(HairGroups.Values.Select(h => new KeyValuePair<string, HairGroup>(h.Id, h.CloneSpecificDeep())));

            clone.HairBoneGroups.AddRangeLast(HairBoneGroups.Values.Select(h => new KeyValuePair<string, HairBoneGroup>(h.Id, h.CloneSpecificDeep())));

            return clone;
        }

        public ProtobufHair ToProtobuf()
        {
            var serialized = new ProtobufHair();
            // Every group, brush or procedural, is written into the single HairGroups list. The
            // separate per-type lists read in FromProtobuf are not filled.
            serialized.HairGroups.AddRange(HairGroups.Values.Select(x => x.ToProtobuf()));
            serialized.HairBoneGroups.AddRange(HairBoneGroups.Values.Select(x => x.ToProtobuf()));
            return serialized;
        }

        public void FromProtobuf(int schemaVersion, ProtobufHair serialized)
        {
            // Groups are appended to the existing dictionaries without clearing them, so calling
            // this on a Hair that already holds groups adds to them. Brush groups from the
            // separate list are added first, then procedural ones.
            foreach (var brushHairGroup in serialized.BrushHairGroups)
            {
                var brushHairGroupConv = new BrushHairGroup();
                brushHairGroupConv.FromProtobuf(schemaVersion, brushHairGroup);

                var hairGroup = HairGroup.CreateBrushHairGroup(brushHairGroupConv);
                HairGroups.AddLast(hairGroup.Id, hairGroup);
            }
            foreach (var proceduralHairGroup in serialized.ProceduralHairGroups)
            {
                var proceduralHairGroupConv = new ProceduralHairGroup();
                proceduralHairGroupConv.FromProtobuf(schemaVersion, proceduralHairGroup);

                var hairGroup = HairGroup.CreateProceduralHairGroup(proceduralHairGroupConv);
                HairGroups.AddLast(hairGroup.Id, hairGroup);
            }
            // The combined list is read last, so its groups come after any read from the separate
            // lists.
            if (serialized.HairGroups != null)
            {
                foreach (var hairGroup in serialized.HairGroups)
                {
                    var hairGroupConv = HairGroup.CreateFromProtobuf(schemaVersion, hairGroup);

                    HairGroups.AddLast(hairGroupConv.Id, hairGroupConv);
                }
            }

            // HairBoneGroups
            foreach (var hairBoneGroup in serialized.HairBoneGroups)
            {
                // Bone groups are keyed by the Id read from their own message.
                var hairBoneGroupConv = new HairBoneGroup();
                hairBoneGroupConv.FromProtobuf(schemaVersion, hairBoneGroup);

                HairBoneGroups.AddLast(hairBoneGroupConv.Id, hairBoneGroupConv);
            }
        }

        /// <summary>
        /// Hairグループに格納された髪ごとに、指定した transferableId から参照できる IHairStrandPath を対応付けた Dictionary を返します。
        /// </summary>
        public Dictionary<string, IHairStrandPath> GetHairIdToHairStrandPathDictionary(string transferableId)
        {
            var dictionary = new Dictionary<string, IHairStrandPath>();

            // Strand ids are used as keys through the indexer. If the same id appears twice, the
            // later group in dictionary order wins, with no error.
            foreach (var hairGroup in HairGroups.Values)
            {
                switch (hairGroup.GroupType)
                {
                    case HairGroupType.BrushHairGroup:
                        foreach (var group in hairGroup.BrushHairGroup.Children)
                        {
                            foreach (var hair in group.Strands)
                            {
                                // A brush strand path nests three levels: the transferable id and
                                // hair group id, then the child group id, then the strand id.
                                dictionary[hair.Id] = new BrushHairStrandPath(
                                    new BrushHairGroupletPath(
                                        new BrushHairGroupPath(transferableId, hairGroup.Id),
                                        group.Id),
                                    hair.Id);
                            }
                        }
                        break;
                    case HairGroupType.ProceduralHairGroup:
                        foreach (var hair in hairGroup.ProceduralHairGroup.Children)
                        {
                            dictionary[hair.Id] = new ProceduralHairStrandPath(
                                new ProceduralHairGroupPath(
                                    transferableId,
                                    hairGroup.Id),
                                hair.Id);
                        }
                        break;
                    default:
                        // Any GroupType other than the two handled values throws.
                        throw new InvalidOperationException();
                }
            }

            return dictionary;
        }
    }
}
