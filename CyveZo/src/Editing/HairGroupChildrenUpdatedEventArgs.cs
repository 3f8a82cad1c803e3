/*
 * Carries an update event for one brush hair group, with the hair ids added to it and removed from
 * it. The constructor copies both sequences into new arrays with ToArray, so later changes to the
 * caller's sequences don't show here, and a null sequence throws.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing
{
    public sealed class HairGroupChildrenUpdatedEventArgs : ITransferableContentUpdatedEventArgs
    {
        public readonly BrushHairGroupPath hairGroupPath;
        public readonly string[] addedHairIds;
        public readonly string[] removedHairIds;

        public HairGroupChildrenUpdatedEventArgs(
            BrushHairGroupPath hairGroupPath,
            IEnumerable<string> addedHairIds,
            IEnumerable<string> removedHairIds
        )
        {
            this.hairGroupPath = hairGroupPath;
            this.addedHairIds = addedHairIds.ToArray();
            this.removedHairIds = removedHairIds.ToArray();
        }
    }
}
