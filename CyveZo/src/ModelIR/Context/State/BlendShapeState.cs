/*
 * Holds blend shape weights keyed by name in one dictionary that is created once and mutated in
 * place.
 */
using System.Collections.Generic;

namespace CyveZo.ModelIR.Context.State
{
    public sealed class BlendShapeState
    {
        public Dictionary<string, float> Weights { get; private set; }

        public BlendShapeState()
        {
            this.Weights = new Dictionary<string, float>();
        }
    }
}
