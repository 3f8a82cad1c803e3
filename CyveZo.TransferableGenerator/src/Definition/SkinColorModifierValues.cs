/*
 * Holds the values for a skin color modifier, which cannot change after construction: three
 * UnityEngine colors for shadow, main and highlight, and a flag telling whether the modifier is
 * disabled.
 */
using UnityEngine;

namespace CyveZo.TransferableGenerator.Definition
{
    public sealed class SkinColorModifierValues
    {
        public readonly Color shadowColor;
        public readonly Color mainColor;
        public readonly Color highlightColor;
        public readonly bool disabled;

        public SkinColorModifierValues(Color shadowColor, Color mainColor, Color highlightColor, bool disabled)
        {
            this.shadowColor = shadowColor;
            this.mainColor = mainColor;
            this.highlightColor = highlightColor;
            this.disabled = disabled;
        }
    }
}
