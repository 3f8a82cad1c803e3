/*
 * Receives the 3D pointer lifecycle of a gizmo: press, release, drag begin, drag, drag end, enter
 * and leave. Each call carries the part's GizmoConstraint and EventSystem3D's PointerInfo.
 */
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.UI.View
{
    public interface IGizmoEventListener
    {
        void OnPointerDown3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        void OnPointerUp3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        void OnBeginDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        void OnDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        void OnEndDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        void OnPointerEnter3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        void OnPointerLeave3D(GizmoConstraint constraint, PointerInfo pointerInfo);
    }
}
