/*
 * Turns dragging either shoulder handle into a yaw of the upper body. The constructor finds the
 * chest, upper chest and upper arm bones, and places a reference object at the chest aimed at the
 * upper chest. It spawns a handle and a target for each shoulder under chestObject and wires their
 * events. Pointer-down saves CurrentRotation and the left-to-right shoulder vector in reference
 * space. Each drag moves one target, recomputes CurrentRotation from how that vector turned, and
 * raises RotationUpdated, which TorsoRotator folds into the spine. Pointer-up snaps the targets
 * back and realigns the reference.
 */
using System;

using UnityEngine;

namespace VRoidStudio.PhotoBooth 
{
    class ShouldersRotator : IPoseSerializer
    {
        private readonly Transform leftUpperArm;
        private readonly Transform rightUpperArm;

        private readonly Transform leftShoulderTarget;
        private readonly Transform rightShoulderTarget;

        private readonly Transform leftShoulderControlPointHandle;
        private readonly Transform rightShoulderControlPointHandle;

        /// <summary>
        /// Left-to-right target vector in reference-local space, taken at pointer-down; it is the
        /// zero line for UpdateYRotation.
        /// </summary>
        private Vector3 startDir;
        private Quaternion startRotation;

        private Transform chestTransform;
        private Transform upperChestTransform;
        private Transform upperBodyReferenceObject;

        public string Name { get; set; } = "ShouldersRotator";

        public ShoulderControlPoint LeftShoulderControlPoint { get; }

        public ShoulderControlPoint RightShoulderControlPoint { get; }

        public Quaternion CurrentRotation { get; private set; } = Quaternion.identity;

        public delegate void RotationUpdateHandler(ShouldersRotator shouldersRotator);

        public virtual event RotationUpdateHandler RotationUpdated;

        public delegate void PointerUppedHandler(ShouldersRotator upperChestFk);

        public virtual event PointerUppedHandler PointerUpped;

        public ShouldersRotator(Animator animator, GameObject chestObject)
        {
            chestTransform = animator.GetBoneTransform(HumanBodyBones.Chest);
            upperChestTransform = animator.GetBoneTransform(HumanBodyBones.UpperChest);
            leftUpperArm = animator.GetBoneTransform(HumanBodyBones.LeftUpperArm);
            rightUpperArm = animator.GetBoneTransform(HumanBodyBones.RightUpperArm);

            upperBodyReferenceObject = new GameObject("ChestReferenceObject").transform;
            // A direct child of the root, so posing the chest bones does not move it;
            // AlignUpperBodyReferenceObject places it explicitly.
            upperBodyReferenceObject.parent = chestObject.transform.root;
            AlignUpperBodyReferenceObject();

            var prefab = (GameObject)Resources.Load(PoseEditorUtil.ControlPointHandleName);

            // An empty named after the shoulder bone holds both the visible handle and the drag
            // target, and follows chestObject.
            var leftShoulderControlPointObject = new GameObject(HumanBodyBones.LeftShoulder.ToString());
            leftShoulderControlPointObject.transform.parent = chestObject.transform;
            leftShoulderControlPointHandle = UnityEngine.Object.Instantiate(prefab).transform;
            leftShoulderControlPointHandle.name = leftShoulderControlPointObject.name + "ShoulderControlPoint";

            leftShoulderControlPointHandle.parent = leftShoulderControlPointObject.transform;

            leftShoulderTarget = new GameObject(PoseEditorUtil.TargetName).transform;
            leftShoulderTarget.parent = leftShoulderControlPointObject.transform;

            LeftShoulderControlPoint = leftShoulderControlPointHandle.gameObject.AddComponent<ShoulderControlPoint>();

            var rightShoulderControlPointObject = new GameObject(HumanBodyBones.RightShoulder.ToString());
            rightShoulderControlPointHandle = UnityEngine.Object.Instantiate(prefab).transform;
            rightShoulderControlPointObject.transform.parent = chestObject.transform;
            rightShoulderControlPointHandle.name = rightShoulderControlPointObject.name + "ShoulderControlPoint";

            rightShoulderControlPointHandle.parent = rightShoulderControlPointObject.transform;

            rightShoulderTarget = new GameObject(PoseEditorUtil.TargetName).transform;
            rightShoulderTarget.parent = rightShoulderControlPointObject.transform;

            RightShoulderControlPoint = rightShoulderControlPointHandle.gameObject.AddComponent<ShoulderControlPoint>();

            // Both handles and both targets start on the upper arms.
            AlignControlHandle();
            AlignTargetObject();

            LeftShoulderControlPoint.PointerDowned += delegate {
                OnPointerDown();
            };

            RightShoulderControlPoint.PointerDowned += delegate {
                OnPointerDown();
            };

            // A left drag moves only the left target; the right target stays put, so the shoulder
            // vector turns by this side's motion alone.
            LeftShoulderControlPoint.PointerDragged += delegate (ControlPoint sender) {
                leftShoulderTarget.position = ((ShoulderControlPoint)sender).DraggedPosition;
                UpdateYRotation();
                // Puts the handle back on the upper arm; the pointer position lives only in
                // DraggedPosition and the target.
                AlignControlHandle();
            };

            RightShoulderControlPoint.PointerDragged += delegate (ControlPoint sender) {
                rightShoulderTarget.position = ((ShoulderControlPoint)sender).DraggedPosition;
                UpdateYRotation();
                AlignControlHandle();
            };

            LeftShoulderControlPoint.PointerUpped += delegate (ControlPoint _) {
                OnPointerUp();
            };

            RightShoulderControlPoint.PointerUpped += delegate (ControlPoint _) {
                OnPointerUp();
            };
        }

        public ISerializedPoseGizmoDefinition Serialize()
        {
            return new SerializedShouldersRotator() {
                Name = this.Name,
                StartDir = startDir,
                StartRotation = startRotation,
                CurrentRotation = this.CurrentRotation
            };
        }

        /// <summary>
        /// Restores the saved angles and realigns the targets and handles; it raises no
        /// RotationUpdated, so TorsoRotator does not recompute here.
        /// </summary>
        public void Deserialize(ISerializedPoseGizmoDefinition definition)
        {
            var serializedShouldersRotator = (SerializedShouldersRotator)definition;
            startDir = serializedShouldersRotator.StartDir;
            startRotation = serializedShouldersRotator.StartRotation;
            this.CurrentRotation = serializedShouldersRotator.CurrentRotation;
            this.AlignControlPoint();
        }

        internal class SerializedShouldersRotator : ISerializedPoseGizmoDefinition
        {
            public string Name { get; set; }

            public Vector3 StartDir { get; set; }

            public Quaternion StartRotation { get; set; } = Quaternion.identity;

            public Quaternion CurrentRotation { get; set; } = Quaternion.identity;
        }

        /// <summary>
        /// The z Euler angle of the turn from startDir to dir, taken in the chest-to-upper-chest
        /// frame, is treated as the twist about the spine. It is damped by 0.35 and applied as a
        /// local Y turn on startRotation. Example: a 20° shoulder turn gives 7° of yaw. The result
        /// is then clamped to ±30°, and every drag recomputes from startRotation.
        /// </summary>
        private void UpdateYRotation()
        {
            var dir = upperBodyReferenceObject.InverseTransformPoint(rightShoulderTarget.position) - upperBodyReferenceObject.InverseTransformPoint(leftShoulderTarget.position);
            var quaternion = Quaternion.FromToRotation(startDir, dir);
            var angle = PoseEditorUtil.Format180Angle(quaternion.eulerAngles.z);
            angle *= 0.35f;
            var newRotation = startRotation * Quaternion.Euler(0, angle, 0);
            var newRotationEulerAngles = PoseEditorUtil.Format180Angles(newRotation.eulerAngles);
            newRotationEulerAngles.y = Mathf.Clamp(PoseEditorUtil.Format180Angle(newRotationEulerAngles.y), -30, 30);
            CurrentRotation = Quaternion.Euler(newRotationEulerAngles);
            RotationUpdated?.Invoke(this);
        }

        public void AlignControlPoint() {
            AlignTargetObject();
            AlignControlHandle();
        }

        public void AlignTargetObject()
        {
            leftShoulderTarget.position = leftUpperArm.position;
            rightShoulderTarget.position = rightUpperArm.position;
        }

        public void AlignControlHandle() 
        {
            leftShoulderControlPointHandle.position = leftUpperArm.position;
            rightShoulderControlPointHandle.position = rightUpperArm.position;
        }

        public void AlignUpperBodyReferenceObject()
        {
            upperBodyReferenceObject.position = chestTransform.position;
            // LookRotation points the reference's forward from chest to upper chest, so its local
            // Z is the spine direction used in UpdateYRotation.
            upperBodyReferenceObject.rotation = Quaternion.LookRotation(upperChestTransform.position - chestTransform.position);
        }

        /// <summary>
        /// Both handles share this start state, so each drag measures from whichever handle was
        /// pressed last.
        /// </summary>
        private void OnPointerDown()
        {
            startRotation = CurrentRotation;
            startDir = upperBodyReferenceObject.InverseTransformPoint(rightShoulderTarget.position) - upperBodyReferenceObject.InverseTransformPoint(leftShoulderTarget.position);
        }


        /// <summary>
        /// Resets the targets onto the arms and realigns the reference, so the next drag measures
        /// from the posed bones.
        /// </summary>
        private void OnPointerUp()
        {
            AlignTargetObject();
            AlignUpperBodyReferenceObject();

            PointerUpped?.Invoke(this);
        }
    }
}
