/*
 * Lists the strand paths under one brush hair group. Each child grouplet becomes one path if it is
 * unpaired or two paths if it is paired, each built from the grouplet path and the hair's id.
 * Results keep the order of the children, and a paired grouplet gives Hair0 before Hair1.
 */
using System;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetBrushHairGroupChildrenQuery
        : ISyncQuery<BrushHairStrandPath[]>
    {
        private readonly BrushHairGroupPath hairGroupPath;

        public GetBrushHairGroupChildrenQuery(BrushHairGroupPath hairGroupPath)
        {
            this.hairGroupPath = hairGroupPath;
        }

        public BrushHairStrandPath[] Execute(Model model)
        {
            return model
                .GetBrushHairGroup(hairGroupPath)
                .Children.SelectMany(g =>
                {
                    var groupletId = g.Id;
                    // Every strand path nests under its grouplet path, which in turn nests under
                    // the group path passed to the constructor.
                    var groupletPath = new BrushHairGroupletPath(hairGroupPath, groupletId);

                    switch (g.GroupletType)
                    {
                        case BrushHairGroupletType.UnpairedGrouplet:
                            return new[]
                            {
                                new BrushHairStrandPath(
                                    groupletPath,
                                    g.UnpairedGrouplet.Hair.Id
                                ),
                            };
                        case BrushHairGroupletType.PairedGrouplet:
                            // Example: children [unpaired A, paired (B, C)] give three paths A, B,
                            // C, in that order.
                            return new[]
                            {
                                new BrushHairStrandPath(groupletPath, g.PairedGrouplet.Hair0.Id),
                                new BrushHairStrandPath(groupletPath, g.PairedGrouplet.Hair1.Id),
                            };
                        default:
                            // Any grouplet type other than the two handled here aborts the whole
                            // query, and no partial array is returned.
                            throw new InvalidOperationException();
                    }
                })
                .ToArray();
        }
    }
}
