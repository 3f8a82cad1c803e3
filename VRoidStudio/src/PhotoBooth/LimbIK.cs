/*
 * Base for a three-bone limb posed by dragging two handles, one at the middle bone and one at the
 * tip bone. For each, an empty container named after the bone is created under controlPointRoot,
 * holding an instance of the shared handle prefab and an IK target; the middle container also
 * holds a hint. Dragging a handle calls OnMidControlPointDrag or OnTipControlPointDrag, which pass
 * the position to the subclass's MoveMidPart or MoveTipPart and then raise PositionUpdated.
 * Restored positions are written as container-local positions to the target and handle, and for
 * the middle also to the hint.
 */
using System;
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal abstract class LimbIK
    {
        public delegate void PositionUpdateHandler(LimbIK ik);

        public Transform UpperReference { get; }
        public Transform MidReference { get; }
        public Transform TipReference { get; }

        public Transform MidTarget { get; }
        public Transform MidHint { get; }

        public Transform TipTarget { get; }

        public BodyEditablePoseGizmo EditablePoseGizmo { get; private set; }

        protected Transform tipControlPointHandle;
        protected Transform midControlPointHandle;

        protected Transform tipControlPoint { get; }
        protected Transform midControlPoint { get; }

        public virtual event PositionUpdateHandler PositionUpdated;
        protected LimbTipControlPoint LimbTipControlPoint { get; }
        protected LimbMidControlPoint LimbMidControlPoint { get; }

        public LimbIK(Animator animator, HumanBodyBones upperBone, HumanBodyBones midBone, HumanBodyBones tipBone, Transform controlPointRoot)
        {
            // Loaded once and instantiated twice, once per handle.
            var controlPointHandlePrefab = Resources.Load(PoseEditorUtil.ControlPointHandleName) as GameObject;

            UpperReference = animator.GetBoneTransform(upperBone);
            MidReference = animator.GetBoneTransform(midBone);
            TipReference = animator.GetBoneTransform(tipBone);

            // Instantiated without a parent; the later parent assignment keeps its world position.
            tipControlPointHandle = UnityEngine.Object.Instantiate(controlPointHandlePrefab).transform;
            tipControlPointHandle.name = tipBone.ToString() + "LimbTipControlPoint";
            TipTarget = new GameObject(PoseEditorUtil.TargetName).transform;

            tipControlPoint = new GameObject(tipBone.ToString()).transform;
            tipControlPoint.transform.SetParent(controlPointRoot);
            tipControlPointHandle.transform.parent = tipControlPoint;
            TipTarget.transform.parent = tipControlPoint;
            // The gizmo name is the bone enum's name followed by PoseEditorUtil.TargetName, and
            // the gizmo wraps TipTarget.
            EditablePoseGizmo =
                new BodyEditablePoseGizmo(tipBone + PoseEditorUtil.TargetName, TipTarget);

            midControlPointHandle = UnityEngine.Object.Instantiate(controlPointHandlePrefab).transform;
            midControlPointHandle.name = midBone.ToString() + "LimbMidControlPoint";
            MidTarget = new GameObject(PoseEditorUtil.TargetName).transform;
            midControlPoint = new GameObject(midBone.ToString()).transform;
            midControlPoint.transform.SetParent(controlPointRoot);
            midControlPointHandle.transform.parent = midControlPoint;
            MidTarget.transform.parent = midControlPoint;

            MidHint = new GameObject(PoseEditorUtil.HintName).transform;
            // The hint starts on the middle bone; assigning the parent afterwards keeps that world
            // position.
            MidHint.position = MidReference.position;
            MidHint.parent = midControlPoint;

            var limbTipControlPoint = tipControlPointHandle.gameObject.AddComponent<LimbTipControlPoint>();
            limbTipControlPoint.Initialize(this, animator);
            LimbTipControlPoint = limbTipControlPoint;

            var limbMidControlPoint = midControlPointHandle.gameObject.AddComponent<LimbMidControlPoint>();
            // The middle handle gets the limb through its public field, while the tip handle also
            // receives the animator through Initialize.
            limbMidControlPoint.limbIk = this;
            LimbMidControlPoint = limbMidControlPoint;

            limbTipControlPoint.Deserialized += (localPos) =>
            {
                TipTarget.localPosition = localPos;
                // Target and handle get the same local value, so they stay on top of each other
                // inside the container.
                tipControlPointHandle.localPosition = localPos;
            };

            limbMidControlPoint.Deserialized += (localPos) =>
            {
                MidTarget.localPosition = localPos;
                midControlPointHandle.localPosition = localPos;
                MidHint.localPosition = localPos;
            };

            // Done last, so target and handle both start exactly on their bones wherever the
            // containers sit.
            AlignControlPointPosition(TipReference, tipControlPointHandle, TipTarget);
            AlignControlPointPosition(MidReference, midControlPointHandle, MidTarget);
        }

        public void OnMidControlPointDrag(Vector3 position, Vector3 prevMidPosition)
        {
            // The subclass moves the limb first, so PositionUpdated listeners see the new pose.
            MoveMidPart(position, prevMidPosition);
            OnPositionUpdated();
        }

        protected abstract void MoveMidPart(Vector3 position, Vector3 prevMidPosition);

        public void OnTipControlPointDrag(Vector3 position)
        {
            MoveTipPart(position);
            OnPositionUpdated();
        }

        protected abstract void MoveTipPart(Vector3 position);

        /// <summary>
        /// Snaps both target and handle to the bone's world position.
        /// </summary>
        protected void AlignControlPointPosition(Transform reference, Transform handle, Transform target)
        {
            target.position = reference.position;
            handle.position = reference.position;
        }

        public void AlignAllHandlePosition()
        {
            // Moves only the handles; the targets stay where they are.
            midControlPointHandle.position = MidReference.position;
            tipControlPointHandle.position = TipReference.position;
        }

        public void AlignMidHint()
        {
            // Puts the hint back onto the middle bone.
            MidHint.position = MidReference.position;
        }

        /// <summary>
        /// 先端部位はTipTargetの位置にIKソルバーが追随することで移動するため、IKソルバーが必ずTipTargetの位置に収束するとは限らない。
        /// そのため、移動後チェックし、TipTargetを実際の位置に調整する。
        /// </summary>
        public abstract void AlignTipTarget();

        protected void OnPositionUpdated()
        {
            PositionUpdated?.Invoke(this);
        }
    }
}
