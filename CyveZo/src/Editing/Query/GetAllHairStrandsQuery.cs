/*
 * Collects the strand paths of one transferable's hair. Brush groups are walked through their
 * grouplets down to strands, and procedural groups straight down to strands. Optional filters
 * apply first to groups and then to strands. All brush strands come first, then all procedural
 * strands, each in the order their collections list them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetAllHairStrandsQuery: ISyncQuery<IHairStrandPath[]>
    {
        private readonly string _transferableId;
        private readonly Func<IHairGroup, bool> _hairGroupFilter;
        private readonly Func<IHair, bool> _hairStrandFilter;
        
        public GetAllHairStrandsQuery(string transferableId, Func<IHairGroup, bool> hairGroupFilter = null, Func<IHair,bool> hairStrandFilter = null)
        {
            _transferableId = transferableId;
            // A null filter is replaced by one that accepts everything, so Execute calls both
            // filters without null checks.
            _hairGroupFilter = hairGroupFilter ?? ((_) => true);
            _hairStrandFilter = hairStrandFilter ?? ((_) => true);
        }

        public IHairStrandPath[] Execute(Model model)
        {
            var hair = model.Transferables[_transferableId].Collection.Addition.Hair;
            var ret = new List<IHairStrandPath>();
            
            foreach (var hairGroup in hair.BrushHairGroups)
            {
                // When a group is rejected, its strands are skipped without being passed to the
                // strand filter.
                if (!_hairGroupFilter(hairGroup))
                {
                    continue;
                }
                var brushHairGroupPath = new BrushHairGroupPath(_transferableId, hairGroup.Id);
                // Brush paths nest three levels: group, grouplet, strand. For example, group g
                // with grouplet k and strand s gives a strand path built on a grouplet path built
                // on a group path.
                foreach (var hairGrouplet in hairGroup.Children)
                {
                    var brushHairGroupletPath = new BrushHairGroupletPath(brushHairGroupPath, hairGrouplet.Id);
                    foreach (var brushHair in hairGrouplet.Strands)
                    {
                        // The strand filter sees the hair object itself, not its path, and a
                        // rejected strand gets no path built.
                        if (!_hairStrandFilter(brushHair)) continue;
                        ret.Add(new BrushHairStrandPath(brushHairGroupletPath, brushHair.Id));
                    }
                }
            }
            
            foreach (var hairGroup in hair.ProceduralHairGroups)
            {
                if (!_hairGroupFilter(hairGroup))
                {
                    continue;
                }
                var proceduralHairGroupPath = new ProceduralHairGroupPath(_transferableId, hairGroup.Id);
                // Procedural groups have no grouplet level, so each strand path is built directly
                // on the group path.
                foreach (var proceduralHair in hairGroup.Children)
                {
                    if (!_hairStrandFilter(proceduralHair)) continue;
                    var proceduralHairStrandPath = new ProceduralHairStrandPath(proceduralHairGroupPath, proceduralHair.Id);
                    ret.Add(proceduralHairStrandPath);
                }
            }

            // With no groups, or every strand filtered out, the result is an empty array rather
            // than null.
            return ret.ToArray();
        }
    }
}
