/*
 * Immutable holder of one Unity color parameter value, set by the constructor.
 */
using UnityEngine;

namespace CyveZo.Editing
{
    public sealed class TransferableGroupColorParameterInfo
    {
        public Color Color { get; private set; }

        public TransferableGroupColorParameterInfo(Color color)
        {
            this.Color = color;
        }
    }
}
