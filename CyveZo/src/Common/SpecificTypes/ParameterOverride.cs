/*
 * Adds a deep clone to NonRemovableOverride by creating an empty instance and letting the base
 * class copy state into it.
 */
using UnityEngine;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class ParameterOverride : NonRemovableOverride
    {
        public ParameterOverride CloneSpecificDeep()
        {
            var destination = new ParameterOverride();
            this.CopySpecificDeep(destination);
            return destination;
        }
    }
}
