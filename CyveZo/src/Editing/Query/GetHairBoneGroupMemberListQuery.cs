/*
 * Builds, for one transferable, a three-level view of which hair strands belong to each hair bone
 * group: bone group, then hair group, then strand paths. For each bone group, Execute scans every
 * brush hair group and every procedural hair group. It keeps only the strands whose ids appear in
 * that bone group's hair id list. Three buffers are reused across iterations. This works only
 * because each Result constructor copies its input with ToArray before the buffer is cleared.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairBoneGroupMemberListQuery
        : ISyncQuery<GetHairBoneGroupMemberListQuery.Result>
    {
        /// <summary>
        /// Snapshot of the query output; each level copies the sequence it receives into its own
        /// array.
        /// </summary>
        public sealed class Result
        {
            public readonly HairBoneGroup[] hairBoneGroups;

            public Result(IEnumerable<HairBoneGroup> hairBoneGroups)
            {
                this.hairBoneGroups = hairBoneGroups.ToArray();
            }

            /// <summary>
            /// One bone group with the hair groups that hold at least one of its member strands;
            /// hair groups with no members are left out.
            /// </summary>
            public sealed class HairBoneGroup
            {
                public readonly HairBoneGroupPath boneGroupPath;
                public readonly HairGroup[] hairGroups;

                public HairBoneGroup(
                    HairBoneGroupPath boneGroupPath,
                    IEnumerable<HairGroup> hairGroups
                )
                {
                    this.boneGroupPath = boneGroupPath;
                    this.hairGroups = hairGroups.ToArray();
                }
            }

            /// <summary>
            /// One brush or procedural hair group holding only the strands that belong to the
            /// enclosing bone group, not all of its strands.
            /// </summary>
            public sealed class HairGroup
            {
                public readonly IHairGroupPath hairGroupPath;
                public readonly IHairStrandPath[] hairStrands;

                public HairGroup(
                    IHairGroupPath hairGroupPath,
                    IEnumerable<IHairStrandPath> hairStrands
                )
                {
                    this.hairGroupPath = hairGroupPath;
                    this.hairStrands = hairStrands.ToArray();
                }
            }
        }

        private readonly string _transferableId;

        public GetHairBoneGroupMemberListQuery(string transferableId)
        {
            _transferableId = transferableId;
        }

        public Result Execute(Model model)
        {
            var hair = model.Transferables[_transferableId].Collection.Addition.Hair;
            var hairGroupBuffer = new List<Result.HairGroup>();
            var hairStrandPathBuffer = new List<IHairStrandPath>();
            // These buffers are shared across loop iterations. Each is cleared before reuse after
            // its contents were copied into a Result object, so the copies in the Result
            // constructors must stay.
            var hairBoneGroupBuffer = new List<Result.HairBoneGroup>();

            foreach (var hairBoneGroup in hair.HairBoneGroups.Values)
            {
                // Cleared once per bone group; the previous bone group's hair groups were already
                // copied by the HairBoneGroup constructor.
                hairGroupBuffer.Clear();

                var boneGroupPath = new HairBoneGroupPath(_transferableId, hairBoneGroup.Id);
                // A set of member hair ids for fast membership tests. Duplicate ids in HairIds
                // collapse into one, and an id that matches no strand is simply never found.
                var hairIdSet = new HashSet<string>(hairBoneGroup.HairIds);

                foreach (var brushHairGroup in hair.BrushHairGroups)
                {
                    // Cleared once per hair group, after the previous contents were copied into a
                    // Result.HairGroup.
                    hairStrandPathBuffer.Clear();

                    var hairGroupPath = new BrushHairGroupPath(
                        _transferableId,
                        brushHairGroup.Id
                    );

                    foreach (var groulet in brushHairGroup.Children)
                    {
                        var groupletPath = new BrushHairGroupletPath(hairGroupPath, groulet.Id);

                        // Grouplet types other than these two cases match no case and add nothing
                        // here.
                        switch (groulet.GroupletType)
                        {
                            case BrushHairGroupletType.UnpairedGrouplet:
                            {
                                var unpaired = groulet.UnpairedGrouplet;
                                // This break leaves the switch and skips the add; the loop then
                                // moves on to the next grouplet.
                                if (!hairIdSet.Contains(unpaired.Hair.Id))
                                {
                                    break;
                                }

                                hairStrandPathBuffer.Add(
                                    new BrushHairStrandPath(groupletPath, unpaired.Hair.Id)
                                );
                                break;
                            }
                            case BrushHairGroupletType.PairedGrouplet:
                            {
                                var paired = groulet.PairedGrouplet;

                                // Each strand of a pair is tested on its own, so a pair can add
                                // zero, one or two paths. Example: member ids {B} with the pair
                                // (B, C) add only B's path.
                                if (hairIdSet.Contains(paired.Hair0.Id))
                                {
                                    hairStrandPathBuffer.Add(
                                        new BrushHairStrandPath(
                                            groupletPath,
                                            paired.Hair0.Id
                                        )
                                    );
                                }

                                if (hairIdSet.Contains(paired.Hair1.Id))
                                {
                                    hairStrandPathBuffer.Add(
                                        new BrushHairStrandPath(
                                            groupletPath,
                                            paired.Hair1.Id
                                        )
                                    );
                                }

                                break;
                            }
                        }
                    }

                    // Hair groups with no matching strand are left out instead of being added
                    // empty.
                    if (hairStrandPathBuffer.Count != 0)
                    {
                        hairGroupBuffer.Add(
                            new Result.HairGroup(hairGroupPath, hairStrandPathBuffer)
                        );
                    }
                }

                // Procedural groups are scanned after brush groups, so within each bone group all
                // brush hair groups come first.
                foreach (var proceduralHairGroup in hair.ProceduralHairGroups)
                {
                    hairStrandPathBuffer.Clear();

                    var hairGroupPath = new ProceduralHairGroupPath(
                        _transferableId,
                        proceduralHairGroup.Id
                    );

                    foreach (var proceduralHair in proceduralHairGroup.Children)
                    {
                        // Procedural strands sit directly under their group with no grouplet
                        // level, so the path is built from the group path alone.
                        if (!hairIdSet.Contains(proceduralHair.Id))
                        {
                            continue;
                        }

                        hairStrandPathBuffer.Add(
                            new ProceduralHairStrandPath(hairGroupPath, proceduralHair.Id)
                        );
                    }

                    if (hairStrandPathBuffer.Count != 0)
                    {
                        hairGroupBuffer.Add(
                            new Result.HairGroup(hairGroupPath, hairStrandPathBuffer)
                        );
                    }
                }

                // A bone group is added even when no hair group matched, in which case it appears
                // with an empty hairGroups array.
                hairBoneGroupBuffer.Add(new Result.HairBoneGroup(boneGroupPath, hairGroupBuffer));
            }

            // The order of bone groups follows how HairBoneGroups.Values is enumerated.
            return new Result(hairBoneGroupBuffer);
        }
    }
}
