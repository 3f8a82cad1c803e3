/*
 * Keeps intermediate objects in a dictionary keyed by their id. Add throws ArgumentException on a
 * duplicate id, Get throws KeyNotFoundException for an unknown one, and Remove of an unknown id
 * does nothing. GetIntermediateObjects hands out the live value collection, which reflects later
 * Add and Remove calls.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
    public sealed class IntermediateObjectCollection
    {
        public Dictionary<IntermediateObjectId, IntermediateObject> intermediateObjects;

        public IntermediateObjectCollection()
        {
            this.intermediateObjects = new Dictionary<IntermediateObjectId, IntermediateObject>();
        }

        public void Add(IntermediateObject intermediateObject)
        {
            this.intermediateObjects.Add(intermediateObject.Id, intermediateObject);
        }

        public void Remove(IntermediateObjectId id)
        {
            this.intermediateObjects.Remove(id);
        }

        public IntermediateObject Get(IntermediateObjectId id)
        {
            return this.intermediateObjects[id];
        }

        public IEnumerable<IntermediateObject> GetIntermediateObjects()
        {
            return this.intermediateObjects.Values;
        }
    }
}
