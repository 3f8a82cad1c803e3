/*
 * Treats two colours as equal when every channel, alpha included, differs by less than one 8-bit
 * step of 1/255.
 */
using UnityEngine;

namespace CyveZo.Common.Algorithm
{
    public static class ColorUtil
    {
        public static bool ColorEquals(Color x, Color y)
        {
            return
                Mathf.Abs(x.r - y.r) < 1f / 255f &&
                Mathf.Abs(x.g - y.g) < 1f / 255f &&
                Mathf.Abs(x.b - y.b) < 1f / 255f &&
                Mathf.Abs(x.a - y.a) < 1f / 255f;
        }
    }
}
