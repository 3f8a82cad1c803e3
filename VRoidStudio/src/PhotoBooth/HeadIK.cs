/*
 * Drives head posing through two draggable handles: one in front of the head for look direction
 * and one above it for roll. Both handles and a helper transform are reparented to the chest after
 * creation, so they follow the upper body. Dragging the look-at handle re-places the roll handle
 * at its stored head-local offset, then raises PositionUpdated. Dragging the roll handle
 * recomputes CurrentRollRotation, a z-only rotation clamped to plus or minus 40 degrees. Only the
 * name and roll rotation are serialized; handle positions come back through each control point's
 * Deserialized event as chest-local positions.
 */
using System;
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal class HeadIK : IPoseSerializer
    {
        public string Name { get; set; } = "HeadIK";
        public Quaternion CurrentRollRotation { get; private set; } = Quaternion.identity;
        public LookAtControlPoint HeadRollLookAtControlPoint { get; private set; }
        public LookAtControlPoint HeadLookAtControlPoint { get; private set; }

        /// <summary>
        /// Distance of both handles from the head in head-local units, fixed at construction.
        /// </summary>
        private readonly float offset;

        private Transform headTransform;
        private Transform neckTransform;
        /// <summary>
        /// Helper at the neck whose rotation is the head's rotation with the current roll removed;
        /// roll is measured in its space.
        /// </summary>
        private Transform NoRotationRollObject { get; }

        /// <summary>
        /// Roll handle position in head-local space: it starts as straight up times offset and is
        /// replaced by the dropped position on pointer release, so the handle keeps its place
        /// relative to the head as the head turns.
        /// </summary>
        private Vector3 rollControlPointLocalDir;

        public delegate void PositionUpdateHandler(HeadIK ik);
        public virtual event PositionUpdateHandler PositionUpdated;

        public ISerializedPoseGizmoDefinition Serialize()
        {
            var serializedHeadIk = new SerializedHeadIK
            {
                Name = Name,
                CurrentRollRotation = CurrentRollRotation
            };

            return serializedHeadIk;
        }

        public void Deserialize(ISerializedPoseGizmoDefinition definition)
        {
            // The explicit cast expects the object Serialize produced; any other type throws
            // InvalidCastException.
            var serializedHeadIk = (SerializedHeadIK)definition;

            // Handles are not moved here; their positions return through the control points'
            // Deserialized handlers.
            CurrentRollRotation = serializedHeadIk.CurrentRollRotation;
        }

        public HeadIK(Animator animator, float offset, GameObject chestObject, Transform controlPointRoot)
        {
            headTransform = animator.GetBoneTransform(HumanBodyBones.Head);
            neckTransform = animator.GetBoneTransform(HumanBodyBones.Neck);
            this.offset = offset;

            CreateHeadLookAtControlPoint(controlPointRoot);
            CreateHeadRollControlPoint(controlPointRoot);

            NoRotationRollObject = new GameObject(string.Format("{0} NoRotationRollObject", HumanBodyBones.Head)).transform;
            // Runs while CurrentRollRotation is still identity, so the helper starts at the neck
            // with exactly the head's rotation.
            AlignNoRotationRollObject();

            // Assigning parent keeps world positions, so each object stays where it was placed and
            // from now on moves with the chest.
            NoRotationRollObject.transform.parent = chestObject.transform;
            HeadRollLookAtControlPoint.transform.parent = chestObject.transform;
            HeadLookAtControlPoint.transform.parent = chestObject.transform;

            rollControlPointLocalDir = Vector3.up * offset;
        }

        private void CreateHeadLookAtControlPoint(Transform controlPointRoot)
        {
            var headHandle =
                UnityEngine.Object.Instantiate(Resources.Load(PoseEditorUtil.ControlPointHandleName) as GameObject,
                    controlPointRoot,
                    true);
            headHandle.name = string.Format("{0} LookAt", HumanBodyBones.Head);
            // Placed offset units ahead of the head along its local forward axis.
            headHandle.transform.position = headTransform.TransformPoint(Vector3.forward * offset);

            HeadLookAtControlPoint = headHandle.AddComponent<LookAtControlPoint>();
            HeadLookAtControlPoint.Initialize(headTransform);
            HeadLookAtControlPoint.PointerDragged += (sender) =>
            {
                // Re-places the roll handle and helper frame from the current head pose before
                // listeners are notified.
                AlignHeadRollControlPoint();
                AlignNoRotationRollObject();
                PositionUpdated?.Invoke(this);
            };
            HeadLookAtControlPoint.Deserialized += (localpos) =>
            {
                // The restored position is local to the chest, the parent set in the constructor.
                HeadLookAtControlPoint.transform.localPosition = localpos;
            };
        }

        public void InitializeAfterInitPosing()
        {
            // Resets the roll handle to straight above the head, discarding any dragged offset;
            // the handle must be placed before UpdateHeadRollRotation reads its position.
            rollControlPointLocalDir = Vector3.up * offset;
            AlignHeadRollControlPoint();

            UpdateHeadRollRotation();
        }

        private void CreateHeadRollControlPoint(Transform controlPointRoot)
        {
            var rollHandle =
                UnityEngine.Object.Instantiate(Resources.Load(PoseEditorUtil.ControlPointHandleName) as GameObject,
                    controlPointRoot,
                    true);
            rollHandle.transform.name = string.Format("{0} Roll", HumanBodyBones.Head);
            // The assignment inside the call also sets rollControlPointLocalDir before it is used.
            rollHandle.transform.position = headTransform.TransformPoint(rollControlPointLocalDir = Vector3.up * offset);

            HeadRollLookAtControlPoint = rollHandle.AddComponent<HeadRollControlPoint>();
            HeadRollLookAtControlPoint.Initialize(headTransform);
            HeadRollLookAtControlPoint.PointerDragged += (sender) =>
            {
                UpdateHeadRollRotation();
                PositionUpdated?.Invoke(this);
            };
            HeadRollLookAtControlPoint.PointerUpped += (sender) =>
            {
                // Stores where the handle was dropped, in head-local space, so later
                // AlignHeadRollControlPoint calls keep it there.
                rollControlPointLocalDir = headTransform.InverseTransformPoint(HeadRollLookAtControlPoint.transform.position);
            };
            HeadRollLookAtControlPoint.Deserialized += (localpos) =>
            {
                HeadRollLookAtControlPoint.transform.localPosition = localpos;
            };
        }

        private void UpdateHeadRollRotation()
        {
            AlignNoRotationRollObject();
            
            // Handle position relative to the neck, in the unrolled head frame; a handle straight
            // up gives zero roll.
            var direction = NoRotationRollObject.InverseTransformPoint(HeadRollLookAtControlPoint.transform.position);
            var diff = Quaternion.FromToRotation(Vector3.up, direction);

            // Only the z angle is kept, passed through PoseEditorUtil.Format180Angles and clamped:
            // a z of 55 degrees becomes 40, while -10 stays -10.
            var diffRoll = Mathf.Clamp(PoseEditorUtil.Format180Angles(diff.eulerAngles).z, -40, 40);
            CurrentRollRotation = Quaternion.Euler(0f, 0f, diffRoll);
        }

        private void AlignNoRotationRollObject()
        {
            NoRotationRollObject.transform.position = neckTransform.position;
            // Removing the current roll gives a frame that does not turn with the roll itself, so
            // the measured angle is the total roll rather than a change on top of it.
            NoRotationRollObject.transform.rotation = headTransform.rotation * Quaternion.Inverse(CurrentRollRotation);
        }

        public void AlignHeadRollControlPoint()
        {
            HeadRollLookAtControlPoint.transform.position = headTransform.TransformPoint(rollControlPointLocalDir);
        }

        internal class SerializedHeadIK : ISerializedPoseGizmoDefinition
        {
            public string Name { get; set; }
            public Quaternion CurrentRollRotation { get; set; } = Quaternion.identity;
        }
    }
}
