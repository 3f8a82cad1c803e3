/*
 * Records parent group ids for transferables and for transferable groups in two separate maps.
 * Each map goes from a child id to the list of parent group ids added for it. The set methods
 * append, so a child can have several parents, and adding the same parent twice stores it twice.
 * The get methods return the stored list itself, or a shared empty array when the child was never
 * added.
 */
using System.Collections.Generic;

namespace CyveZo.Common.SpecificTypes {
    public sealed class ParentTable {
        public ParentTable() {
        }

        public void Clear() {
            _transferables.Clear();
            _transferableGroups.Clear();
        }

        /// <summary>
        /// Example: setting parents "g1" then "g2" for "t1" makes GetParentsForTransferable("t1")
        /// yield g1, g2 in that order.
        /// </summary>
        public void SetParentForTransferable(string childTransferableId, string parentTransferableGroupId) {
            List<string> parentList;
            if (!_transferables.TryGetValue(childTransferableId, out parentList)) {
                parentList = new List<string>();
                _transferables[childTransferableId] = parentList;
            }
            parentList.Add(parentTransferableGroupId);
        }

        public void SetParentForTransferableGroup(string childTransferableGroupId, string parentTransferableGroupId) {
            List<string> parentList;
            if (!_transferableGroups.TryGetValue(childTransferableGroupId, out parentList)) {
                parentList = new List<string>();
                _transferableGroups[childTransferableGroupId] = parentList;
            }
            parentList.Add(parentTransferableGroupId);
        }

        /// <summary>
        /// The returned collection is the live internal list, so later set calls for the same id
        /// show up in it. Clear drops the map entry but does not empty a list already handed out.
        /// </summary>
        public IReadOnlyCollection<string> GetParentsForTransferable(string transferableId) {
            List<string> parentIdList;
            if (!_transferables.TryGetValue(transferableId, out parentIdList)) {
                return s_emptySequence;
            }
            return parentIdList;
        }

        public IReadOnlyCollection<string> GetParentsForTransferableGroup(string transferableGroupId) {
            List<string> parentIdList;
            if (!_transferableGroups.TryGetValue(transferableGroupId, out parentIdList)) {
                return s_emptySequence;
            }
            return parentIdList;
        }

        private readonly Dictionary<string, List<string>> _transferables = new Dictionary<string, List<string>>();
        private readonly Dictionary<string, List<string>> _transferableGroups = new Dictionary<string, List<string>>();
        /// <summary>
        /// One shared empty array serves every lookup miss, so misses allocate nothing.
        /// </summary>
        private static readonly string[] s_emptySequence = new string[] {};
    }
}
