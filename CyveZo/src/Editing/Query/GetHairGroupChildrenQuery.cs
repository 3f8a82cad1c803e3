/*
 * Lists the strand paths under any hair group by switching on the runtime type of its path. For
 * brush hair groups, each child grouplet becomes one or two strand paths under a grouplet path.
 * For procedural hair groups, each child maps straight to a strand path under the group path. Any
 * other path type gives an empty array instead of an error.
 */
using System;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetHairGroupChildrenQuery : ISyncQuery<IHairStrandPath[]>
    {
        private readonly IHairGroupPath hairGroupPath;

        public GetHairGroupChildrenQuery(IHairGroupPath hairGroupPath)
        {
            this.hairGroupPath = hairGroupPath;
        }

        public IHairStrandPath[] Execute(Model model)
        {
            switch (hairGroupPath)
            {
                // Same expansion as the brush-only children query: the order of children is kept,
                // and a paired grouplet gives Hair0 then Hair1.
                case BrushHairGroupPath _path:
                {
                    return model
                        .GetBrushHairGroup(_path)
                        .Children.SelectMany(g =>
                        {
                            var groupletPath = new BrushHairGroupletPath(_path, g.Id);

                            switch (g.GroupletType)
                            {
                                case BrushHairGroupletType.UnpairedGrouplet:
                                    // Both branches return BrushHairStrandPath[], so SelectMany
                                    // infers one element type. The resulting array is returned as
                                    // IHairStrandPath[] but its runtime type stays
                                    // BrushHairStrandPath[], so storing another strand path type
                                    // into it would throw.
                                    return new BrushHairStrandPath[]
                                    {
                                        new BrushHairStrandPath(
                                            groupletPath,
                                            g.UnpairedGrouplet.Hair.Id
                                        ),
                                    };
                                case BrushHairGroupletType.PairedGrouplet:
                                    return new BrushHairStrandPath[]
                                    {
                                        new BrushHairStrandPath(
                                            groupletPath,
                                            g.PairedGrouplet.Hair0.Id
                                        ),
                                        new BrushHairStrandPath(
                                            groupletPath,
                                            g.PairedGrouplet.Hair1.Id
                                        ),
                                    };
                                default:
                                    // An unknown grouplet type aborts the query, and no partial
                                    // array is returned.
                                    throw new InvalidOperationException();
                            }
                        })
                        .ToArray();
                }
                case ProceduralHairGroupPath path:
                {
                    // Procedural strands have no grouplet level; each child id joins the group
                    // path directly.
                    return model
                        .GetProceduralHairGroup(path)
                        .Children.Select(hair => new ProceduralHairStrandPath(path, hair.Id))
                        .ToArray();
                }
                default:
                {
                    // Path types not matched above, including null, land here and give an empty
                    // array instead of an exception.
                    return new IHairStrandPath[] { };
                }
            }
        }
    }
}
