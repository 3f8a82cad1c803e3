/*
 * Supplies one TransferableGroup together with the dictionary of Transferable entries it can be
 * resolved against, and, unlike the other input types here, real values for the two given group
 * properties. It is built either from a whole Model by group id or from a group and dictionary
 * passed in directly.
 */
using System;
using System.Collections.Generic;

using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;


namespace CyveZo.TransferableGenerator.InputDatas
{
    public sealed class V1TransferableGroupInputData : IInputData
    {
        public string GivenTransferableGroupResourceName { get; }
        public string GivenTransferableGroupId { get; }
        public TransferableGroup TransferableGroup { get; }
        public IReadOnlyDictionary<string, Transferable> Transferables { get; }

        public V1TransferableGroupInputData(
            Model model,
            string transferableGroupId,
            string givenTransferableGroupResourceName,
            string givenTransferableGroupId
            )
        {
            GivenTransferableGroupResourceName = givenTransferableGroupResourceName;
            GivenTransferableGroupId = givenTransferableGroupId;
            
            // Checking first turns a missing id into an ArgumentException that names the id,
            // instead of leaving the failure to the indexer below.
            if (!model.TransferableGroups.ContainsKey(transferableGroupId))
            {
                throw new ArgumentException($"No transferable group: {transferableGroupId} in Model");
            }

            TransferableGroup = model.TransferableGroups[transferableGroupId];
            // The whole Model's transferables dictionary is shared, not filtered down to this
            // group.
            Transferables = model.Transferables;
        }

        /// <summary>
        /// No validation here: the group need not come from the given dictionary, and nulls pass
        /// through unchecked.
        /// </summary>
        public V1TransferableGroupInputData(
            TransferableGroup transferableGroup,
            IReadOnlyDictionary<string, Transferable> transferables,
            string givenTransferableGroupResourceName,
            string givenTransferableGroupId
            )
        {
            GivenTransferableGroupResourceName = givenTransferableGroupResourceName;
            GivenTransferableGroupId = givenTransferableGroupId;

            TransferableGroup = transferableGroup;
            Transferables = transferables;
        }

        public void Dispose()
        {
        }
    }
}
