/*
 * Handles mouse input in the photo booth viewport for the pose gizmos. Every handler first lets
 * the base camera controller consume the event. Otherwise, with the Move tool and the left button,
 * pointer down starts a drag on the gizmo under the cursor. Mouse updates then either drive that
 * drag or track hover enter and leave, and pointer up ends the drag. The operation field and
 * prevGizmo carry this state between calls.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using VRoidStudio.GUI.UserControls;
using VRoidStudio.PhotoBooth;
using MilaBex.Studio;
using MilaBex.Studio.Analytics.Events;
using MilaBex.UI;
using UnityEngine.Analytics;
using Operation = VRoidStudio.GUI.AvatarEditor.Operation;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth {
    sealed class VRoidStudioPhotoBoothViewController : VRoidStudioAvatarCameraViewController {
        Operation operation = Operation.None;
        public PhotoBoothViewModel viewModel;
        /// <summary>
        /// Holds the last gizmo hovered or pressed; it receives the leave, drag, up and blank-space
        /// notifications.
        /// </summary>
        PoseGizmoHandle prevGizmo;

        protected override bool HandlePointerDown(PointerEventData data) {
            if (base.HandlePointerDown(data)) {
                return true;
            }

            if (data.button != PointerEventData.InputButton.Left) {
                return false;
            }

            switch (viewModel.CurrentTool) {
                case PhotoBoothTools.Move:
                    // Picking uses the current mouse position, while the press itself is given the
                    // event's position.
                    Ray? mouseRay1 = ScreenToWorld(Input.mousePosition);
                    if (mouseRay1 == null) return false;

                    var gizmo = PoseGizmoHandle.GetPoseGizmoHandle(mouseRay1.Value);
                    // The drag starts even when nothing is hit, so later updates return true and
                    // pointer up resets the state.
                    operation = Operation.Drag;

                    // A click on empty space after a gizmo was active notifies that gizmo and
                    // forgets it.
                    if (prevGizmo != null && gizmo == null) {
                        prevGizmo.OnPointerDownBlankSpace();
                        prevGizmo = null;
                        return true;
                    } else if (gizmo != null) {
                        Ray? mouseRay2 = ScreenToWorld(data.position);
                        if (mouseRay2 == null) return false;
                        gizmo.OnPointerDown(mouseRay2.Value);
                        prevGizmo = gizmo;
                        return true;
                    } else {
                        return true;
                    }
            }

            // Other tools leave the event unhandled.
            return false;
        }

        protected override bool HandlePointerUp(PointerEventData data) {
            if (base.HandlePointerUp(data)) return true;

            switch (operation) {
                case Operation.None:
                    return false;
                case Operation.Drag: {
                        if (prevGizmo != null) {
                            Ray? mouseRay = ScreenToWorld(Input.mousePosition);
                            if (mouseRay == null) return false;
                            prevGizmo.OnPointerUp(mouseRay.Value);
                        }

                        operation = Operation.None;

                        return true;
                    }
                default:
                    // Only None and Drag are expected; any other value throws.
                    throw new System.InvalidOperationException();
            }
        }

        protected override bool HandleMouseUpdate() {
            if (base.HandleMouseUpdate()) return true;

            Ray? mouseRay = ScreenToWorld(Input.mousePosition);
            if (mouseRay == null) return false;

            switch (operation) {
                case Operation.None: {
                        var gizmo = PoseGizmoHandle.GetPoseGizmoHandle(mouseRay.Value);
                        // prevGizmo is replaced only when a new gizmo is hit. OnPointerEnter is
                        // sent on every update while the cursor stays over a gizmo.
                        if (prevGizmo != null && prevGizmo != gizmo) {
                            prevGizmo.OnPointerLeave();
                        }

                        if (gizmo != null) {
                            gizmo.OnPointerEnter();
                            prevGizmo = gizmo;
                        }

                        // Hover never claims the event, so returning false leaves other handling
                        // free.
                        return false;
                    }
                case Operation.Drag: {
                        if (prevGizmo != null) {
                            prevGizmo.OnDrag(mouseRay.Value);
                        }

                        return true;
                    }
                default: throw new System.InvalidOperationException();
            }
        }
    }
}
