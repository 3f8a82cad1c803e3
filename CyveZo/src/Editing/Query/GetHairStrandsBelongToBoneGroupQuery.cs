/*
 * Collects the paths of every hair strand in one transferable that some hair bone group lists.
 * Brush strands are walked group by group and grouplet by grouplet; an unpaired grouplet gives one
 * strand and a paired grouplet gives two. Procedural strands are walked group by group and strand
 * by strand. Ids from all bone groups are then pooled into a set, and the gathered paths are
 * filtered by it, with brush paths kept ahead of procedural ones.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;

namespace CyveZo.Editing.Query
{
    /// <summary>
    ///     ボーングループに所属する髪を取得するクエリ
    /// </summary>
    public sealed class GetHairStrandsBelongToBoneGroupQuery : ISyncQuery<IHairStrandPath[]>
    {
        private readonly string _transferableId;

        public GetHairStrandsBelongToBoneGroupQuery(string transferableId)
        {
            _transferableId = transferableId;
        }

        public IHairStrandPath[] Execute(Model model)
        {
            var hair = model.Transferables[_transferableId]
                .Collection.Addition.Hair;

            // Paths are gathered for all strands first and only filtered at the end, so the result
            // order follows this walk, not the bone groups.
            var path = new List<IHairStrandPath>();

            // 普通の髪
            foreach (var brushHairGroup in hair.BrushHairGroups)
            {
                var brushHairGroupPath = new BrushHairGroupPath(_transferableId, brushHairGroup.Id);

                foreach (var groupLet in brushHairGroup.Children)
                {
                    var groupLetPath = new BrushHairGroupletPath(brushHairGroupPath, groupLet.Id);

                    // Grouplets of any other type match no case and add no path.
                    switch (groupLet.GroupletType)
                    {
                        case BrushHairGroupletType.UnpairedGrouplet:
                            var unpairedGrouplet = groupLet.UnpairedGrouplet;
                            path.Add(
                                new BrushHairStrandPath(
                                    groupLetPath,
                                    unpairedGrouplet.Hair.Id));
                            break;

                        case BrushHairGroupletType.PairedGrouplet:
                            var pairedGrouplet = groupLet.PairedGrouplet;
                            // A paired grouplet holds two strands, so both of them get a path
                            // under the same grouplet path.
                            path.Add(
                                new BrushHairStrandPath(
                                    groupLetPath,
                                    pairedGrouplet.Hair0.Id));
                            path.Add(
                                new BrushHairStrandPath(
                                    groupLetPath,
                                    pairedGrouplet.Hair1.Id));
                            break;
                    }
                }
            }

            // PHB
            foreach (var proceduralHairGroup in hair.ProceduralHairGroups)
            {
                // Procedural strands sit directly under their group, with no grouplet level in
                // their paths.
                var proceduralHairGroupPath = new ProceduralHairGroupPath(_transferableId, proceduralHairGroup.Id);

                foreach (var proceduralHair in proceduralHairGroup.Children)
                {
                    var hairPath = new ProceduralHairStrandPath(proceduralHairGroupPath, proceduralHair.Id);

                    path.Add(hairPath);
                }
            }

            // グループに登録されている髪のみに絞る
            var registeredHairIds = new HashSet<string>();
            // A strand listed in several bone groups is kept once, because the set drops repeated
            // ids.
            foreach (var hairBoneGroup in hair.HairBoneGroups.Values)
            {
                foreach (string hairId in hairBoneGroup.HairIds)
                {
                    registeredHairIds.Add(hairId);
                }
            }

            // Filtering is by strand id alone, so a brush strand and a procedural strand that
            // share a listed id both pass. For example, with bone groups listing only "a", a walk
            // giving ids a, b, a yields two paths.
            return path
                .Where(s => registeredHairIds.Contains(s.HairStrandId))
                .ToArray();
        }
    }
}
