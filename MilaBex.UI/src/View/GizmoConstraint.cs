/*
 * Which axis or plane a gizmo part restricts its manipulation to.
 */
namespace MilaBex.UI.View
{
    public enum GizmoConstraint
    {
        Unconstrained,
        X,
        Y,
        Z,
        XY,
        YZ,
        ZX
    }
}
