/*
 * Carries an update event for hair strands, scoped by a hair group, a set of strand paths, both,
 * or neither, and Contains tests whether a given strand is in that scope.
 */
using System.Collections.Generic;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing
{
    public sealed class HairStrandUpdatedEventArgs : ITransferableContentUpdatedEventArgs
    {
        public readonly IHairGroupPath hairGroupPath;
        public readonly HashSet<IHairStrandPath> hairStrandPaths;

        public HairStrandUpdatedEventArgs(IHairGroupPath hairGroupPath, IEnumerable<IHairStrandPath> hairStrandPaths = null)
        {
            this.hairGroupPath = hairGroupPath;
            // A null argument stays null rather than becoming an empty set, because Contains
            // treats a missing set as "no limit" when no group is given either.
            this.hairStrandPaths = hairStrandPaths != null ? new HashSet<IHairStrandPath>(hairStrandPaths) : null;
        }

        public bool Contains(IHairStrandPath hairStrandPath)
        {
            // With no group and no set, the event covers every strand.
            if (this.hairGroupPath == null && this.hairStrandPaths == null)
            {
                return true;
            }

            // The group match uses object.Equals on the strand's group path, so it depends on the
            // path type's own equality, and a null strand argument throws here when a group is
            // set.
            if (this.hairGroupPath != null && object.Equals(hairStrandPath.HairGroupPath, this.hairGroupPath))
            {
                return true;
            }

            if (this.hairStrandPaths != null && this.hairStrandPaths.Contains(hairStrandPath))
            {
                return true;
            }

            return false;
        }
    }
}
