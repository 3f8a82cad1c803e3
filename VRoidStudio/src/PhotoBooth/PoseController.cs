/*
 * Drives a humanoid Animator's pose from generated control objects, and imports and exports that
 * pose as a dictionary keyed by name. Initialize stores an optional saved pose and starts a
 * coroutine that builds the control rig under a separate root, waits frames, records rounded
 * initial positions and then applies the saved pose. The IK and FK helpers raise events when
 * moved; their handlers realign the helpers that depend on them and set a shared dirty flag, which
 * LateUpdate uses once to move the handles onto the solved pose. OnAnimatorIK feeds the helpers'
 * targets and rotations into the Animator on each IK pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    /// <summary>
    /// Unity adds an Animator when this component is added, so the GetComponent call in SetUp finds
    /// one.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    internal class PoseController : MonoBehaviour
    {
        Animator animator;

        // 全身姿勢の制御（先端のIKTarget位置を制御する）
        List<(GameObject gameObject, AvatarIKGoal avatarIkGoal)> ikPositionObjects;
        // 腕足のIK用hintオブジェクト
        List<(GameObject gameObject, AvatarIKHint avatarIkHint)> hintObjects;

        /// <summary>
        /// Root of every generated control object; it is created with no parent, so it is not
        /// destroyed with this object and OnDestroy removes it explicitly.
        /// </summary>
        Transform controlPointRoot;
        /// <summary>
        /// Transform of the head look-at handle, read on each IK pass by RotateHead.
        /// </summary>
        Transform lookAtTransform;

        /// <summary>
        /// Bone local rotations captured in SetUp; the torso and shoulder offsets are composed on
        /// top of these, so an identity offset gives back the captured rotation.
        /// </summary>
        Quaternion initialHipsRotation;
        Quaternion initialSpineRotation;
        Quaternion initialChestRotation;
        Quaternion initialUpperChestRotation;
        Quaternion initialLeftShoulderRotation;
        Quaternion initialRightShoulderRotation;

        /// <summary>
        /// Set at the end of SetUpIK; until then OnAnimatorIK returns at once because the helpers
        /// it reads are still null.
        /// </summary>
        bool initializedIK;
        // after set position update rotation.
        bool hasChanged;

        HeadIK headIK;
        FullBodyCenter fullBodyCenter;
        ArmIK leftArmIK;
        ArmIK rightArmIK;
        FootIK leftFootIK;
        FootIK rightFootIK;
        UpperChestFK upperChestFK;
        UpperLegsFK upperLegsFK;
        ShouldersRotator shouldersRotator;
        TorsoRotator torsoRotator;

        /// <summary>
        /// Everything whose state belongs to a saved pose; list order is the order Deserialize runs
        /// in at startup and the order entries are added on export.
        /// </summary>
        List<IPoseSerializer> poseSerializers = new List<IPoseSerializer>();
        /// <summary>
        /// The four limb gizmos whose initial local positions are recorded alongside the control
        /// points.
        /// </summary>
        List<BodyEditablePoseGizmo> bodyEditablePoseGizmos = new List<BodyEditablePoseGizmo>();

        /// <summary>
        /// Call once; a supplied dictionary must hold an entry for every control point name and
        /// every serializer name, or the indexers in the coroutine throw KeyNotFoundException.
        /// </summary>
        public void Initialize(Dictionary<string, ISerializedPoseGizmoDefinition> serializedPoseDefinition = null)
        {
            _serializedPoseDefinition = serializedPoseDefinition;
            // StartCoroutine runs the coroutine up to its first yield at once, so SetUp and
            // SetUpIK finish before Initialize returns.
            StartCoroutine(InitializeIEnumerator());
        }

        IEnumerator InitializeIEnumerator()
        {
            SetUp();

            // waiting for destroying gameobject in SetUp().
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();

            headIK.InitializeAfterInitPosing();
            leftArmIK.InitializeAfterInitPosing();
            rightArmIK.InitializeAfterInitPosing();
            leftFootIK.InitializeAfterInitPosing();
            rightFootIK.InitializeAfterInitPosing();

            // Start each elbow and knee hint at its reference point, so the first IK solve takes
            // its bend direction from the reference positions.
            leftArmIK.MidHint.position = leftArmIK.MidReference.position;
            rightArmIK.MidHint.position = rightArmIK.MidReference.position;
            leftFootIK.MidHint.position = leftFootIK.MidReference.position;
            rightFootIK.MidHint.position = rightFootIK.MidReference.position;

            shouldersRotator.AlignControlPoint();
            fullBodyCenter.InitializeAfterInitPosing();

            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();

            // Passing true includes inactive control points, so hidden ones also get a recorded
            // initial position.
            var controlPoints = controlPointRoot.GetComponentsInChildren<ControlPoint>(true);
            foreach (var controlPoint in controlPoints)
            {
                var localPosition = controlPoint.transform.localPosition;

                // use 5 decimal point to fix serialized pose error by vector3 serialization.
                const int maxDecimal = 5;
                const System.MidpointRounding roundMethod = System.MidpointRounding.AwayFromZero;
                // Example: a local x of 0.1234567 is stored as 0.12346, and an exact half such as
                // 0.000015 rounds away from zero to 0.00002.
                var localX = (float)System.Math.Round(localPosition.x, maxDecimal, roundMethod);
                var localY = (float)System.Math.Round(localPosition.y, maxDecimal, roundMethod);
                var localZ = (float)System.Math.Round(localPosition.z, maxDecimal, roundMethod);
                controlPoint.InitialLocalPosition = new Vector3(localX, localY, localZ);
            }

            // Same rounding for the limb gizmos, but the value is stored in their Params instead
            // of on a control point.
            foreach (var editablePoseGizmo in bodyEditablePoseGizmos)
            {
                var localPosition = editablePoseGizmo.gizmo.localPosition;

                // use 5 decimal point to fix serialized pose error by vector3 serialization.
                const int maxDecimal = 5;
                const System.MidpointRounding roundMethod = System.MidpointRounding.AwayFromZero;
                var localX = (float)System.Math.Round(localPosition.x, maxDecimal, roundMethod);
                var localY = (float)System.Math.Round(localPosition.y, maxDecimal, roundMethod);
                var localZ = (float)System.Math.Round(localPosition.z, maxDecimal, roundMethod);
                editablePoseGizmo.Params.InitialLocalPosition = new Vector3(localX, localY, localZ);
            }

            // The saved pose is applied only after the initial positions are recorded, so
            // InitialLocalPosition holds the default rig and not the imported pose.
            if (_serializedPoseDefinition != null)
            {
                // Control points are restored first, then each serializer in list order.
                ImportPose(controlPoints, _serializedPoseDefinition);

                foreach (var poseSerializer in poseSerializers)
                {
                    var serializedPoseGizmoDefinition = _serializedPoseDefinition[poseSerializer.Name];
                    poseSerializer.Deserialize(serializedPoseGizmoDefinition);
                }
            }

            spineObject.transform.position = animator.GetBoneTransform(HumanBodyBones.Spine).position;
            chestObject.transform.position = animator.GetBoneTransform(HumanBodyBones.Chest).position;

            // To calculate current spine vector, update animator once.
            animator.Update(0);
            upperLegsFK.UpdateSpineLocalDir();
            // Makes the next LateUpdate realign every handle to the imported pose.
            hasChanged = true;
        }

        void OnDestroy()
        {
            // controlPointRoot is still null if SetUp never ran, for example when Initialize was
            // never called.
            if (controlPointRoot == null) return;
            DestroyImmediate(controlPointRoot.gameObject);
        }

        /// <summary>
        /// Saved pose passed to Initialize; null keeps the default pose.
        /// </summary>
        Dictionary<string, ISerializedPoseGizmoDefinition> _serializedPoseDefinition;

        /// <summary>
        /// SetUpIK needs the animator and the two IK lists assigned here, so they come first.
        /// </summary>
        void SetUp()
        {
            controlPointRoot = new GameObject("controlPointRoot").transform;
            animator = GetComponent<Animator>();

            ikPositionObjects = new List<(GameObject gameObject, AvatarIKGoal avatarIkGoal)>();
            hintObjects = new List<(GameObject gameObject, AvatarIKHint avatarIkHint)>();

            SetUpIK();

            // Base values for RotateSpineAndChest and RotateShoulders.
            initialHipsRotation = animator.GetBoneTransform(HumanBodyBones.Hips).localRotation;
            initialSpineRotation = animator.GetBoneTransform(HumanBodyBones.Spine).localRotation;
            initialChestRotation = animator.GetBoneTransform(HumanBodyBones.Chest).localRotation;
            initialUpperChestRotation = animator.GetBoneTransform(HumanBodyBones.UpperChest).localRotation;

            initialLeftShoulderRotation = animator.GetBoneTransform(HumanBodyBones.LeftShoulder).localRotation;
            initialRightShoulderRotation = animator.GetBoneTransform(HumanBodyBones.RightShoulder).localRotation;
        }

        GameObject spineObject;
        GameObject chestObject;

        /// <summary>
        /// Creation order follows the dependencies: the chest proxy hangs under the spine proxy,
        /// the arm IKs need the shoulder control points, and TorsoRotator needs the upper-leg,
        /// upper-chest and shoulder helpers. Event handlers read fields only when they fire, so
        /// they may name helpers that are created later in the method.
        /// </summary>
        void SetUpIK()
        {
            spineObject = new GameObject("SpineObject");
            var spineTransform = animator.GetBoneTransform(HumanBodyBones.Spine);
            // The spine proxy sits under controlPointRoot and the chest proxy under the spine
            // proxy, so deleting the root removes both.
            spineObject.transform.SetParent(controlPointRoot);
            spineObject.transform.position = spineTransform.transform.position;
            spineObject.transform.rotation = spineTransform.transform.rotation;

            var spineRotationSync = spineObject.AddComponent<RotationSync>();
            spineRotationSync.reference = spineTransform;

            chestObject = new GameObject("ChestObject");
            var chestTransform = animator.GetBoneTransform(HumanBodyBones.Chest);
            chestObject.transform.position = chestTransform.transform.position;
            chestObject.transform.rotation = chestTransform.transform.rotation;
            chestObject.transform.parent = spineObject.transform;

            var chestRotationSync = chestObject.AddComponent<RotationSync>();
            chestRotationSync.reference = chestTransform;

            fullBodyCenter = new FullBodyCenter(animator, controlPointRoot, spineObject.transform);
            shouldersRotator = CreateShoulderControlPoint(chestObject);
            headIK = CreateHeadIKTargetObject(chestObject);
            headIK.PositionUpdated += _ =>
            {
                hasChanged = true;
            };

            leftArmIK = CreateArmIK(
                "leftArmIK",
                HumanBodyBones.LeftShoulder,
                HumanBodyBones.LeftUpperArm,
                HumanBodyBones.LeftLowerArm,
                HumanBodyBones.LeftHand,
                AvatarIKGoal.LeftHand,
                AvatarIKHint.LeftElbow,
                shouldersRotator.LeftShoulderControlPoint,
                chestObject);
            rightArmIK = CreateArmIK(
                "rightArmIK",
                HumanBodyBones.RightShoulder,
                HumanBodyBones.RightUpperArm,
                HumanBodyBones.RightLowerArm,
                HumanBodyBones.RightHand,
                AvatarIKGoal.RightHand,
                AvatarIKHint.RightElbow,
                shouldersRotator.RightShoulderControlPoint,
                chestObject);

            leftFootIK = CreateFootIK(
                "leftFootIK",
                HumanBodyBones.LeftUpperLeg,
                HumanBodyBones.LeftLowerLeg,
                HumanBodyBones.LeftFoot,
                AvatarIKGoal.LeftFoot,
                AvatarIKHint.LeftKnee);
            rightFootIK = CreateFootIK(
                "rightFootIK",
                HumanBodyBones.RightUpperLeg,
                HumanBodyBones.RightLowerLeg,
                HumanBodyBones.RightFoot,
                AvatarIKGoal.RightFoot,
                AvatarIKHint.RightKnee);

            upperChestFK = new UpperChestFK(animator, controlPointRoot);

            // Upper-chest rotation realigns both hand tip targets and marks the pose dirty, and
            // its release realigns the shoulder helper's target and reference objects.
            upperChestFK.RotationUpdated += _ =>
            {
                leftArmIK.AlignTipTarget();
                rightArmIK.AlignTipTarget();
                hasChanged = true;
            };

            upperChestFK.PointerUpped += _ =>
            {
                shouldersRotator.AlignTargetObject();
                shouldersRotator.AlignUpperBodyReferenceObject();
            };

            // In this handler, the hand references are realigned before the tip targets.
            shouldersRotator.RotationUpdated += _ =>
            {
                leftArmIK.AlignAllHandReference();
                rightArmIK.AlignAllHandReference();
                leftArmIK.AlignTipTarget();
                rightArmIK.AlignTipTarget();
                hasChanged = true;
            };

            shouldersRotator.PointerUpped += _ =>
            {
                leftArmIK.AlignNoRotationShoulderObject();
                rightArmIK.AlignNoRotationShoulderObject();
            };

            upperLegsFK = CreateUpperLegControlPoint(controlPointRoot);
            torsoRotator = new TorsoRotator(upperLegsFK, upperChestFK, shouldersRotator);

            // Moving the body centre re-derives each foot's direction, roll and look-at objects
            // and both knee hints, and then moves the spine control point of the upper-leg helper.
            fullBodyCenter.PositionUpdated += _ =>
            {
                leftFootIK.UpdateTipTargetLocalDir();
                leftFootIK.AlignRollAndLookAtControlPoint();
                leftFootIK.AlignNoRotationRollObject();
                leftFootIK.AlignNoRotationLookAtObject();

                rightFootIK.UpdateTipTargetLocalDir();
                rightFootIK.AlignRollAndLookAtControlPoint();
                rightFootIK.AlignNoRotationRollObject();
                rightFootIK.AlignNoRotationLookAtObject();

                rightFootIK.AlignMidHintForBendingKnee();
                leftFootIK.AlignMidHintForBendingKnee();

                upperLegsFK.AlignSpineControlPointPosition();

                hasChanged = true;
            };

            // Components found under the root are added first and the helpers that are plain
            // objects after them; passing true also finds inactive components.
            var allPoseSerializers = controlPointRoot.gameObject.GetComponentsInChildren<IPoseSerializer>(true);
            poseSerializers.AddRange(allPoseSerializers);
            poseSerializers.Add(fullBodyCenter);
            poseSerializers.Add(leftArmIK.EditablePoseGizmo);
            poseSerializers.Add(rightArmIK.EditablePoseGizmo);
            poseSerializers.Add(leftFootIK.EditablePoseGizmo);
            poseSerializers.Add(rightFootIK.EditablePoseGizmo);

            poseSerializers.Add(leftArmIK);
            poseSerializers.Add(rightArmIK);
            poseSerializers.Add(leftFootIK);
            poseSerializers.Add(rightFootIK);
            poseSerializers.Add(headIK);
            poseSerializers.Add(upperChestFK);
            poseSerializers.Add(upperLegsFK);
            poseSerializers.Add(shouldersRotator);
            poseSerializers.Add(torsoRotator);

            bodyEditablePoseGizmos.Add(leftArmIK.EditablePoseGizmo);
            bodyEditablePoseGizmos.Add(rightArmIK.EditablePoseGizmo);
            bodyEditablePoseGizmos.Add(leftFootIK.EditablePoseGizmo);
            bodyEditablePoseGizmos.Add(rightFootIK.EditablePoseGizmo);

            // Must run after every handle exists under controlPointRoot, because PoseGizmoGroup
            // collects its handles only once, in Initialize.
            controlPointRoot.gameObject.AddComponent<PoseGizmoGroup>().Initialize();

            // Both flags are set last, so OnAnimatorIK and LateUpdate see a rig that is fully
            // built.
            initializedIK = true;
            hasChanged = true;
        }

        /// <summary>
        /// hasChanged starts false, so nothing runs here before SetUpIK; after that, all handles
        /// are realigned at most once per frame however many events fired.
        /// </summary>
        void LateUpdate()
        {
            // calculate after ik.
            if (hasChanged)
            {
                leftArmIK.AlignAllHandReference();
                rightArmIK.AlignAllHandReference();
                leftArmIK.UpdateLookAtLocalDir();
                rightArmIK.UpdateLookAtLocalDir();

                leftArmIK.AlignAllHandlePosition();
                rightArmIK.AlignAllHandlePosition();
                shouldersRotator.AlignControlHandle();

                headIK.AlignHeadRollControlPoint();
                upperChestFK.AlignControlPoint();

                leftFootIK.AlignAllHandlePosition();
                leftFootIK.AlignMidHint();
                rightFootIK.AlignAllHandlePosition();
                rightFootIK.AlignMidHint();

                fullBodyCenter.AlignCenterControlPoint();
                upperLegsFK.AlignUpperLegsPosition();

                hasChanged = false;
            }
        }

        /// <summary>
        /// Registers the arm's tip target and elbow hint so that SetIK drives them on each IK pass;
        /// moving the arm puts the shoulder control point back on the upper arm bone.
        /// </summary>
        ArmIK CreateArmIK(
            string name,
            HumanBodyBones shoulderBone,
            HumanBodyBones upperBone,
            HumanBodyBones midBone,
            HumanBodyBones tipBone,
            AvatarIKGoal tipIKGoal,
            AvatarIKHint avatarIkHint,
            ShoulderControlPoint shoulderControlPoint,
            GameObject chestObject)
        {
            var armIk = new ArmIK(
                name,
                animator,
                shoulderBone,
                upperBone,
                midBone,
                tipBone,
                80.0f,
                -100.0f,
                chestObject,
                controlPointRoot);

            // Looked up once; the handler reads the bone's live position each time it fires.
            var upperArm = animator.GetBoneTransform(upperBone);

            armIk.PositionUpdated += _ =>
            {
                shoulderControlPoint.transform.position = upperArm.transform.position;
                hasChanged = true;
            };

            ikPositionObjects.Add((armIk.TipTarget.gameObject, tipIKGoal));
            hintObjects.Add((armIk.MidHint.gameObject, avatarIkHint));

            return armIk;
        }

        /// <summary>
        /// Like CreateArmIK, this registers the foot's tip target and knee hint for SetIK; moving
        /// the foot only marks the pose dirty.
        /// </summary>
        FootIK CreateFootIK(
            string name,
            HumanBodyBones upperBone,
            HumanBodyBones midBone,
            HumanBodyBones tipBone,
            AvatarIKGoal tipIKGoal,
            AvatarIKHint avatarIkHint)
        {
            var footIk = new FootIK(
                name,
                animator,
                upperBone,
                midBone,
                tipBone,
                60.0f,
                -60.0f,
                controlPointRoot);

            footIk.PositionUpdated += _ =>
            {
                hasChanged = true;
            };

            ikPositionObjects.Add((footIk.TipTarget.gameObject, tipIKGoal));
            hintObjects.Add((footIk.MidHint.gameObject, avatarIkHint));

            return footIk;
        }

        /// <summary>
        /// Also keeps the look-at handle's transform for RotateHead.
        /// </summary>
        HeadIK CreateHeadIKTargetObject(GameObject spineObject)
        {
            var headIk = new HeadIK(animator, 0.3f, spineObject, controlPointRoot);
            lookAtTransform = headIk.HeadLookAtControlPoint.transform;
            return headIk;
        }

        ShouldersRotator CreateShoulderControlPoint(GameObject spineObject)
        {
            return new ShouldersRotator(animator, spineObject);
        }


        /// <summary>
        /// Rotating the upper legs realigns both foot rigs and both hand tip targets; releasing it
        /// realigns the shoulder helper's target object.
        /// </summary>
        UpperLegsFK CreateUpperLegControlPoint(Transform controlPointRoot)
        {
            var upperLegsControlPoint = new UpperLegsFK(animator, controlPointRoot);

            upperLegsControlPoint.RotationUpdated += _ =>
            {
                leftFootIK.AlignTipTarget();
                leftFootIK.AlignRollAndLookAtControlPoint();
                leftFootIK.AlignNoRotationRollObject();
                leftFootIK.AlignNoRotationLookAtObject();

                rightFootIK.AlignTipTarget();
                rightFootIK.AlignRollAndLookAtControlPoint();
                rightFootIK.AlignNoRotationRollObject();
                rightFootIK.AlignNoRotationLookAtObject();

                leftArmIK.AlignTipTarget();
                rightArmIK.AlignTipTarget();
                hasChanged = true;
            };

            upperLegsControlPoint.PointerUpped += _ =>
            {
                shouldersRotator.AlignTargetObject();
            };

            return upperLegsControlPoint;
        }

        /// <summary>
        /// Unity calls this on each layer that has an IK pass. It sets the body position, then the
        /// IK goals and hints, then explicit rotations for the head, shoulders, torso, arms and
        /// legs.
        /// </summary>
        void OnAnimatorIK(int layerIndex)
        {
            if (!initializedIK) return;

            // Taken from the body-centre helper, while SetIK keeps the feet on their own targets.
            animator.bodyPosition = fullBodyCenter.Params.CurrentBodyPosition;

            SetIK();
            RotateHead();
            RotateShoulders();
            RotateSpineAndChest();
            RotateArmsAndFeet();
        }

        void SetIK()
        {
            foreach (var ikPositionObject in ikPositionObjects)
            {
                // Weight 1 puts each hand or foot goal fully on its target object and each hint
                // fully on its hint object.
                animator.SetIKPositionWeight(ikPositionObject.avatarIkGoal, 1.0f);
                animator.SetIKPosition(ikPositionObject.avatarIkGoal, ikPositionObject.gameObject.transform.position);
            }

            foreach (var hintObject in hintObjects)
            {
                animator.SetIKHintPositionWeight(hintObject.avatarIkHint, 1.0f);
                animator.SetIKHintPosition(hintObject.avatarIkHint, hintObject.gameObject.transform.position);
            }
        }

        /// <summary>
        /// Each offset multiplies the captured rotation from the left, so it acts in the parent
        /// bone's space; for example an identity HipRotation leaves the hips at
        /// initialHipsRotation.
        /// </summary>
        void RotateSpineAndChest()
        {
            var hipRotation = torsoRotator.HipRotation * initialHipsRotation;
            var spineRotation = torsoRotator.SpineRotation * initialSpineRotation;
            var chestRotation = torsoRotator.ChestRotation * initialChestRotation;
            var upperChestRotation = torsoRotator.UpperChestRotation * initialUpperChestRotation;
            animator.SetBoneLocalRotation(HumanBodyBones.Hips, hipRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.Spine, spineRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.Chest, chestRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.UpperChest, upperChestRotation);
        }

        void RotateArmsAndFeet()
        {
            // These limb rotations are used as they are and are not composed with captured
            // rotations the way the torso and shoulders are.
            animator.SetBoneLocalRotation(HumanBodyBones.LeftLowerArm, leftArmIK.Params.CurrentLowerArmRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.RightLowerArm, rightArmIK.Params.CurrentLowerArmRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.LeftHand, leftArmIK.Params.CurrentHandRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.RightHand, rightArmIK.Params.CurrentHandRotation);

            animator.SetBoneLocalRotation(HumanBodyBones.LeftUpperLeg, leftFootIK.Params.CurrentUpperLegRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.RightUpperLeg, rightFootIK.Params.CurrentUpperLegRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.LeftFoot, leftFootIK.Params.CurrentFootRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.RightFoot, rightFootIK.Params.CurrentFootRotation);
        }

        void RotateHead()
        {
            // The neck takes the head roll directly as its local rotation.
            animator.SetBoneLocalRotation(HumanBodyBones.Neck, headIK.CurrentRollRotation);

            // ignore eye rotation (eye bone = 0.0).
            animator.SetLookAtWeight(1.0f, 0.0f, 1.0f, 0.0f, 0.5f);
            animator.SetLookAtPosition(lookAtTransform.position);
        }

        /// <summary>
        /// Same composition as the torso: each arm's shoulder offset times the shoulder rotation
        /// captured in SetUp.
        /// </summary>
        void RotateShoulders()
        {
            var leftShoulderRotation = leftArmIK.Params.CurrentShoulderRotation * initialLeftShoulderRotation;
            var rightShoulderRotation = rightArmIK.Params.CurrentShoulderRotation * initialRightShoulderRotation;

            animator.SetBoneLocalRotation(HumanBodyBones.LeftShoulder, leftShoulderRotation);
            animator.SetBoneLocalRotation(HumanBodyBones.RightShoulder, rightShoulderRotation);
        }

        /// <summary>
        /// Every control point's name must be a key in serialized, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        void ImportPose(ControlPoint[] gizmos, Dictionary<string, ISerializedPoseGizmoDefinition> serialized)
        {
            foreach (var gizmo in gizmos)
            {
                var s = serialized[gizmo.Name];
                gizmo.Deserialize(s);
            }
        }

        /// <summary>
        /// Keys are control point names followed by serializer names, and Dictionary.Add throws
        /// ArgumentException on a repeated name, so names must be unique across both sets. The
        /// result has the same shape that Initialize accepts.
        /// </summary>
        public Dictionary<string, ISerializedPoseGizmoDefinition> ExportPose()
        {
            var gizmos = controlPointRoot.GetComponentsInChildren<ControlPoint>(true);
            var dict = new Dictionary<string, ISerializedPoseGizmoDefinition>();
            foreach (var gizmo in gizmos)
            {
                dict.Add(gizmo.Name, gizmo.Serialize());
            }

            foreach (var poseSerializer in poseSerializers)
            {
                dict.Add(poseSerializer.Name, poseSerializer.Serialize());
            }

            return dict;
        }

        /// <summary>
        /// Shows or hides every generated handle at once, because they all sit under
        /// controlPointRoot.
        /// </summary>
        public void SetActiveControlPoints(bool value)
        {
            controlPointRoot.gameObject.SetActive(value);
        }
    }
}
