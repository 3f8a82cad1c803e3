/*
 * Carries an update event listing the hair groups and hairs that were added or removed. The
 * constructor copies each of the four sequences into a private array with ToArray, and a null
 * sequence makes it throw.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing
{
    public sealed class HairGroupListUpdatedEventArgs : ITransferableContentUpdatedEventArgs
    {
        private readonly string[] _addedHairGroupIds;
        private readonly string[] _removedHairGroupIds;
        private readonly string[] _addedHairIds;
        private readonly string[] _removedHairIds;

        /// <summary>
        /// All four parameters have the same type and the order is groups before hairs, added
        /// before removed, so arguments passed in the wrong order still compile.
        /// </summary>
        public HairGroupListUpdatedEventArgs(
            IEnumerable<string> addedHairGroupIds,
            IEnumerable<string> removedHairGroupIds,
            IEnumerable<string> addedHairIds,
            IEnumerable<string> removedHairIds
        )
        {
            _addedHairGroupIds = addedHairGroupIds.ToArray();
            _removedHairGroupIds = removedHairGroupIds.ToArray();
            _addedHairIds = addedHairIds.ToArray();
            _removedHairIds = removedHairIds.ToArray();
        }
    }
}
