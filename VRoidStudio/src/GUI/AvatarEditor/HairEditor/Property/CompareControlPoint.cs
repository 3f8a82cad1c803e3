/*
 * Orders control points by ascending X anchor, so a sorted list runs left to right.
 */
using System.Collections.Generic;  

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property {
internal sealed class CompareControlPoint : IComparer<ControlPoint> {
    public int Compare(ControlPoint a, ControlPoint b) => a.X.Anchor.CompareTo(b.X.Anchor);
}
}
