/*
 * Undoes a hair UV's position offset by subtracting the combined strand-level and group-level X
 * and Y offsets.
 */
using UnityEngine;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Common.Algorithm
{
    internal static class HairDeoffsetUvUtil
    {
        internal static Vector2 DeoffsetUv(
            Vector2 uv,
            BrushHairGroupHairParameterSet hairGroupHairParameterSet,
            BrushHairHairParameterSet hairHairParameterSet)
        {
            Vector2 deoffsetedUv = uv;
            // A missing strand-level offset counts as zero, leaving only the group offset to
            // subtract.
            deoffsetedUv.x -= (hairHairParameterSet.PositionOffsetX ?? 0f) + hairGroupHairParameterSet.PositionOffsetX;
            deoffsetedUv.y -= (hairHairParameterSet.PositionOffsetY ?? 0f) + hairGroupHairParameterSet.PositionOffsetY;
            return deoffsetedUv;
        }
    }
}
