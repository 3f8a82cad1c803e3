/*
 * Builds an arm IK rig on top of LimbIK and adds three handles: a look-at point that sets the
 * hand's rotation, a roll ring that sets the lower arm's roll, and a shoulder rotation worked out
 * from the elbow target. Helper transforms are parented to the chest and snapped to the hand, so
 * the handles follow the torso. Both handle-move overrides move the IK targets first. They then
 * recompute the shoulder rotation, re-snap the hand references and store the tip target in chest
 * space. The three rotations live in Params, and Deserialize swaps Params and raises Deserialized.
 * The constructor subscribes to that event to realign everything. Call InitializeAfterInitPosing
 * once the initial pose has been applied.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
  /// <summary>
  /// Serializes only the rotations in Params; the IK targets themselves are rebuilt from the
  /// animator pose and the chest-local tip point.
  /// </summary>
  internal class ArmIK : LimbIK, IPoseSerializer
  {
    /// <summary>
    /// Set in the constructor by side: 0 to -45 degrees for the left shoulder, 0 to 45 degrees for
    /// the other one.
    /// </summary>
    private readonly float ShoulderDownUpMaxAngle;
    private readonly float ShoulderDownUpMinAngle;
    private readonly float ShoulderFrontBackMaxAngle = 15f;
    private readonly float ShoulderFrontBackMinAngle = -15f;
    /// <summary>
    /// Both hand references sit at the hand with the lower arm's world rotation. The roll ring
    /// hangs under the roll reference, and the local rotation object hangs under the look-at
    /// reference.
    /// </summary>
    private readonly Transform HandReferenceForRoll;
    private readonly Transform HandReferenceForLookAt;
    private readonly Transform HipTransform;
    private readonly Transform ShoulderReference;
    private readonly Transform ChestObject;
    /// <summary>
    /// Unit vector along the shoulder's local x axis toward the elbow in the rest pose; its y and z
    /// are dropped, so it is (±1, 0, 0).
    /// </summary>
    private readonly Vector3 InitLocalShoulderForward;
    private readonly float XRotationMaxAngle;
    private readonly float XRotationMinAngle;
    /// <summary>
    /// Position of the look-at handle in hand space, used to put the handle back after the roll
    /// ring turns the arm.
    /// </summary>
    private Vector3 localLookAtPoint;
    /// <summary>
    /// Tip target position in chest space, so AlignTipTarget can re-place the target after the
    /// chest moves.
    /// </summary>
    private Vector3 localTipTargetDirFromChest;
    /// <summary>
    /// Distances from the upper arm to the elbow hint and to the tip target, captured on elbow
    /// pointer down and held fixed while MoveMidPart runs.
    /// </summary>
    private float hintDirMagnitude;
    private float tipDirMagnitude;
    private Transform _handLookAtControlPoint;
    private Transform _localTipRotationObject;
    private Transform _rollRing;
    private Animator _animator;
    private HumanBodyBones _tipBone;

    /// <summary>
    /// The right hand uses +right and every other tip bone uses -right; the look-at handle is
    /// placed 0.25 units along this vector.
    /// </summary>
    private Vector3 HandForward => _tipBone != HumanBodyBones.RightHand
                                ? -TipReference.right
                                : TipReference.right;

    public string Name { get; set; }

    public event DeserializedHandler Deserialized;

    public ArmIK.SerializedArmIK Params { get; private set; } = new ArmIK.SerializedArmIK();

    /// <summary>
    /// Frame at the upper arm with the shoulder's rotation minus the stored shoulder rotation, so
    /// elbow angles measured in it leave out the rotation already applied.
    /// </summary>
    private Transform NoRotationShoulderObject { get; }

    public ArmIK(
      string name,
      Animator animator,
      HumanBodyBones shoulderBone,
      HumanBodyBones upperBone,
      HumanBodyBones midBone,
      HumanBodyBones tipBone,
      float xRotationMaxAngle,
      float xRotationMinAngle,
      GameObject chestObject,
      Transform controlPointRoot)
      : base(animator, upperBone, midBone, tipBone, controlPointRoot)
    {
      this.Name = name;
      this.Params.Name = name;
      this._animator = animator;
      this._tipBone = tipBone;
      // The stored hand rotation starts as the tip bone's current local rotation.
      this.Params.CurrentHandRotation = this.TipReference.localRotation;
      this.ChestObject = chestObject.transform;
      this.XRotationMaxAngle = xRotationMaxAngle;
      this.XRotationMinAngle = xRotationMinAngle;
      // Parenting both control points to the chest makes them move with the torso.
      this.tipControlPoint.parent = chestObject.transform;
      this.midControlPoint.parent = chestObject.transform;
      this.HipTransform = animator.GetBoneTransform(HumanBodyBones.Hips);
      this.ShoulderReference = animator.GetBoneTransform(shoulderBone);
      this.HandReferenceForRoll = new GameObject("HandReferenceForRoll").transform;
      this.HandReferenceForRoll.parent = chestObject.transform;
      this.HandReferenceForLookAt = new GameObject("HandReferenceForLookAt").transform;
      this.HandReferenceForLookAt.parent = chestObject.transform;
      // The hand references must be placed before AlignLocalRotationObject parents the local
      // rotation object under one of them.
      this.AlignAllHandReference();
      this._localTipRotationObject = new GameObject(tipBone.ToString() + " local Rotation").transform;
      this.AlignLocalRotationObject();
      GameObject prefab = (GameObject) Resources.Load(PoseEditorUtil.ControlPointHandleName);
      this._handLookAtControlPoint = Object.Instantiate<GameObject>(prefab).transform;
      this._handLookAtControlPoint.name = tipBone.ToString() + "LookAtControlPoint";
      this._handLookAtControlPoint.parent = this._localTipRotationObject.transform;
      this.AlignHandLookAtControlPoint();
      LookAtControlPoint lookAt = this._handLookAtControlPoint.gameObject.AddComponent<LookAtControlPoint>();
      lookAt.Initialize(this.TipReference);
      GameObject ringPrefab = (GameObject) Resources.Load("Ring");
      // worldPositionStays is true, so the ring keeps its prefab world pose until AlignRollRing
      // moves it.
      this._rollRing = Object.Instantiate<GameObject>(ringPrefab, this.HandReferenceForRoll, true).transform;
      this.AlignRollRing();
      RollControlHandle rollHandle = this._rollRing.GetComponent<RollControlHandle>();
      rollHandle.name = tipBone.ToString() + "rollControlHandle";
      rollHandle.Initialize(rollHandle.name, this.MidReference, -180f, 180f);
      // Turns the ring angle into an X-axis rotation and resets the local rotation object to that
      // rotation. It then moves the look-at handle back to its stored hand-space point and
      // re-snaps only the look-at reference.
      rollHandle.RotationUpdated += (RollControlHandle.PositionUpdateHandler) (sender =>
      {
        this.Params.CurrentLowerArmRotation = Quaternion.Euler(sender.Params.Current180Angle, 0.0f, 0.0f);
        this._localTipRotationObject.localPosition = Vector3.zero;
        this._localTipRotationObject.localRotation = this.Params.CurrentLowerArmRotation;
        lookAt.transform.position = this.TipReference.TransformPoint(this.localLookAtPoint);
        this.AlignHandReferenceForLookAt();
      });
      // When the ring is released, both references re-snap to the bones' new pose.
      rollHandle.PointerUpped += (RollControlHandle.PointerUpHandler) (_ => this.AlignAllHandReference());
      lookAt.PointerDragged += (ControlPoint.PointerDraggedHandler) (sender => this.UpdateLookAtRotation());
      // The handle position is stored in hand space only on release, so it can be restored after a
      // later roll.
      lookAt.PointerUpped += (ControlPoint.PointerUppedHandler) (sender => this.localLookAtPoint = this.TipReference.InverseTransformPoint(sender.transform.position));
      lookAt.Deserialized += (ControlPoint.DeserializedHandler) (localPos =>
      {
        // Evaluating the animator with zero delta refreshes the bone transforms before the
        // references are re-snapped to them.
        animator.Update(0.0f);
        this.AlignAllHandReference();
        lookAt.transform.localPosition = localPos;
      });
      // Captures the current lengths that MoveMidPart keeps constant during the drag.
      this.LimbMidControlPoint.PointerDowned += (ControlPoint.PointerDownedHandler) (_ =>
      {
        this.hintDirMagnitude = (this.MidHint.position - this.UpperReference.position).magnitude;
        this.tipDirMagnitude = (this.TipTarget.position - this.UpperReference.position).magnitude;
      });
      // Example: the elbow at shoulder-local (0.12, 0.01, 0.02) becomes (0.12, 0, 0), which
      // normalizes to (1, 0, 0).
      this.InitLocalShoulderForward = this.ShoulderReference.InverseTransformPoint(this.MidReference.position);
      this.InitLocalShoulderForward = new Vector3(this.InitLocalShoulderForward.x, 0.0f, 0.0f).normalized;
      if (shoulderBone == HumanBodyBones.LeftShoulder)
      {
        this.ShoulderDownUpMaxAngle = 0.0f;
        this.ShoulderDownUpMinAngle = -45f;
      }
      else
      {
        this.ShoulderDownUpMaxAngle = 45f;
        this.ShoulderDownUpMinAngle = 0.0f;
      }
      this.ShoulderFrontBackMaxAngle = 15f;
      this.ShoulderFrontBackMinAngle = -15f;
      this.NoRotationShoulderObject = new GameObject(string.Format("{0} NoRotationObject", (object) shoulderBone)).transform;
      this.NoRotationShoulderObject.parent = chestObject.transform;
      this.AlignNoRotationShoulderObject();
      this._localTipRotationObject.localPosition = Vector3.zero;
      this._localTipRotationObject.localRotation = this.Params.CurrentLowerArmRotation;
      // Runs after Params has been swapped. It refreshes the bones, realigns the references and
      // handles, then reapplies the stored lower arm roll and recaptures the chest-local tip.
      this.Deserialized += (ArmIK.DeserializedHandler) (value =>
      {
        animator.Update(0.0f);
        this.AlignAllHandReference();
        this.AlignAllHandlePosition();
        this._localTipRotationObject.localPosition = Vector3.zero;
        this._localTipRotationObject.localRotation = this.Params.CurrentLowerArmRotation;
        this.UpdateTipTargetLocalDirFromChest();
      });
    }

    /// <summary>
    /// Call after the initial pose is on the bones: it re-snaps all helpers, recomputes the hand
    /// and shoulder rotations from them, and captures the look-at point and the chest-local tip.
    /// </summary>
    public void InitializeAfterInitPosing()
    {
      this.AlignAllHandReference();
      this.AlignLocalRotationObject();
      this.AlignHandLookAtControlPoint();
      this.AlignRollRing();
      this.UpdateLookAtRotation();
      this.UpdateShoulderRotation();
      this.localLookAtPoint = this.TipReference.InverseTransformPoint(this._handLookAtControlPoint.position);
      this.UpdateTipTargetLocalDirFromChest();
      this.AlignAllHandlePosition();
    }

    /// <summary>
    /// Works in the local rotation object's space, which sits at the hand. The negated elbow
    /// position gives the forearm direction pointing away from the elbow, and the rotation from
    /// that to the handle direction becomes the hand rotation. A handle lying straight along the
    /// forearm gives identity.
    /// </summary>
    private void UpdateLookAtRotation()
    {
      Vector3 lowerArmDir = this._localTipRotationObject.InverseTransformPoint(this.MidReference.position) * -1f;
      Vector3 lookAtDir = this._localTipRotationObject.InverseTransformPoint(this._handLookAtControlPoint.transform.position);
      Quaternion rotation = Quaternion.FromToRotation(lowerArmDir, lookAtDir);
      this.Params.CurrentHandRotation = rotation;
    }

    private void AlignRollRing()
    {
      // Each Align method evaluates the animator with zero delta first, so TipReference reflects
      // the current pose.
      this._animator.Update(0.0f);
      this._rollRing.position = this.TipReference.position;
      this._rollRing.localRotation = Quaternion.identity;
    }

    private void AlignHandLookAtControlPoint()
    {
      this._animator.Update(0.0f);
      float lookAtOffset = 0.25f;
      this._handLookAtControlPoint.position = this.TipReference.position + this.HandForward * lookAtOffset;
    }

    private void AlignLocalRotationObject()
    {
      this._animator.Update(0.0f);
      this._localTipRotationObject.position = this.TipReference.position;
      // Setting the parent keeps the world position just set, so the object stays at the hand.
      this._localTipRotationObject.parent = this.HandReferenceForLookAt;
    }

    public void AlignAllHandReference()
    {
      this.AlignHandReferenceForRoll();
      this.AlignHandReferenceForLookAt();
    }

    /// <summary>
    /// Kept separate from the look-at version so the roll handler can re-snap only the look-at
    /// reference.
    /// </summary>
    private void AlignHandReferenceForRoll()
    {
      this.HandReferenceForRoll.position = this.TipReference.position;
      this.HandReferenceForRoll.rotation = this.MidReference.rotation;
    }

    private void AlignHandReferenceForLookAt()
    {
      this.HandReferenceForLookAt.position = this.TipReference.position;
      this.HandReferenceForLookAt.rotation = this.MidReference.rotation;
    }

    /// <summary>
    /// Measures the elbow target in the no-rotation frame and takes the rotation from the rest
    /// direction to it. It keeps the Euler y and z given by Format180Angles, clamps both, and
    /// stores the result as Euler (0, y, z).
    /// </summary>
    private void UpdateShoulderRotation()
    {
      Vector3 localMidTarget = this.NoRotationShoulderObject.InverseTransformPoint(this.MidTarget.position);
      float currentUpDownAngle = PoseEditorUtil.Format180Angles(Quaternion.FromToRotation(this.InitLocalShoulderForward, localMidTarget).eulerAngles).y;
      float currentFrontBackAngle = PoseEditorUtil.Format180Angles(Quaternion.FromToRotation(this.InitLocalShoulderForward, localMidTarget).eulerAngles).z;
      currentFrontBackAngle = Mathf.Clamp(currentFrontBackAngle, this.ShoulderDownUpMinAngle, this.ShoulderDownUpMaxAngle);
      currentUpDownAngle = Mathf.Clamp(currentUpDownAngle, this.ShoulderFrontBackMinAngle, this.ShoulderFrontBackMaxAngle);
      this.Params.CurrentShoulderRotation = Quaternion.Euler(new Vector3(0.0f, currentUpDownAngle, currentFrontBackAngle));
    }

    public void AlignNoRotationShoulderObject()
    {
      this.NoRotationShoulderObject.position = this.UpperReference.position;
      // Removing the stored shoulder rotation gives the frame the shoulder would have without it.
      this.NoRotationShoulderObject.rotation = this.ShoulderReference.rotation * Quaternion.Inverse(this.Params.CurrentShoulderRotation);
    }

    /// <summary>
    /// Turns the tip target and elbow hint around the upper arm by the same rotation the elbow
    /// moved through. Each is placed along its own current direction at the length captured on
    /// pointer down, so a length of 0 puts that target on the upper arm.
    /// </summary>
    protected override void MoveMidPart(Vector3 position, Vector3 prevMidPosition)
    {
      this.MidTarget.position = position;
      Quaternion elbowTurn = Quaternion.FromToRotation(prevMidPosition - this.UpperReference.position, this.MidTarget.position - this.UpperReference.position);
      Vector3 forward = this.HipTransform.forward;
      Vector3 upperToTip = this.TipTarget.position - this.UpperReference.position;
      Quaternion tipDirRotation = Quaternion.FromToRotation(forward, upperToTip);
      // tipDirRotation * forward is the unit direction of upperToTip; elbowTurn then turns it, and
      // tipDirMagnitude scales it back to the captured length.
      this.TipTarget.position = this.UpperReference.position + elbowTurn * tipDirRotation * forward * this.tipDirMagnitude;
      this.tipControlPointHandle.position = this.TipReference.position;
      Vector3 upperToHint = this.MidHint.position - this.UpperReference.position;
      Quaternion hintDirRotation = Quaternion.FromToRotation(forward, upperToHint);
      this.MidHint.position = this.UpperReference.position + elbowTurn * hintDirRotation * forward * this.hintDirMagnitude;
      this.midControlPointHandle.position = this.MidReference.position;
      this.UpdateShoulderRotation();
      this.AlignAllHandReference();
      this.UpdateTipTargetLocalDirFromChest();
    }

    /// <summary>
    /// Moves the tip target and measures a signed angle of the target around the upper arm. Past
    /// either X limit, the hint follows the tip by the same delta. Otherwise the hint snaps to the
    /// elbow. The elbow target is then synced and the shared updates run.
    /// </summary>
    protected override void MoveTipPart(Vector3 position)
    {
      Vector3 prevTipPosition = this.TipTarget.position;
      this.TipTarget.position = position;
      this.AlignControlPointPosition(this.MidReference, this.midControlPointHandle, this.MidTarget);
      this.tipControlPointHandle.position = this.TipReference.position;
      Vector3 upperForward = this.UpperReference.rotation * Vector3.forward;
      // Horizontal part of the upper arm's forward vector, normalized.
      Vector3 from = new Vector3(upperForward.x, 0.0f, upperForward.z).normalized;
      Vector3 upperToPosition = position - this.UpperReference.position;
      Vector3 localUpperToPosition = this.UpperReference.InverseTransformDirection(upperToPosition);
      // Dropping local x keeps only the part of the offset in the upper arm's y-z plane.
      localUpperToPosition.x = 0.0f;
      Vector3 targetDir = this.UpperReference.TransformDirection(localUpperToPosition).normalized;
      Vector3 midToPositionDir = (position - this.MidReference.position).normalized;
      // Converts radians to degrees; for example, a dot of 0.5 gives 60 degrees.
      float angle = Mathf.Acos(Vector3.Dot(from, targetDir)) / Mathf.PI * 180f;
      // The sign is positive when the elbow-to-target direction points along the upper arm's up
      // axis.
      float sign = (double) Vector3.Dot(this.UpperReference.rotation * Vector3.up, midToPositionDir) > 0.0 ? 1f : -1f;
      float signedAngle = angle * sign;
      double midUpDot = (double) Vector3.Dot((this.MidReference.rotation * Vector3.up).normalized, midToPositionDir.normalized);
      // A limit only counts when the elbow's up axis also agrees in sign with the direction to the
      // target.
      bool pastMaxAngle = (double) signedAngle >= (double) this.XRotationMaxAngle && midUpDot > 0.0;
      bool pastMinAngle = (double) signedAngle <= (double) this.XRotationMinAngle && midUpDot < 0.0;
      if (pastMaxAngle | pastMinAngle)
      {
        Vector3 tipDelta = position - prevTipPosition;
        this.MidHint.position += tipDelta;
      }
      else
        this.MidHint.position = this.MidReference.position;
      // The elbow target is synced to the actual elbow after the IK moves.
      this.MidTarget.position = this.MidReference.position;
      this.UpdateShoulderRotation();
      this.AlignAllHandReference();
      this.UpdateTipTargetLocalDirFromChest();
    }

    private void UpdateTipTargetLocalDirFromChest() => this.localTipTargetDirFromChest = this.ChestObject.InverseTransformPoint(this.TipTarget.position);

    public void UpdateLookAtLocalDir() => this.localLookAtPoint = this.TipReference.InverseTransformPoint(this._handLookAtControlPoint.transform.position);

    /// <summary>
    /// Inverse of UpdateTipTargetLocalDirFromChest: puts the tip target back at the stored
    /// chest-local point.
    /// </summary>
    public override void AlignTipTarget() => this.TipTarget.position = this.ChestObject.TransformPoint(this.localTipTargetDirFromChest);

    /// <summary>
    /// Returns the live Params instance, so later pose edits show through the returned object.
    /// </summary>
    public ISerializedPoseGizmoDefinition Serialize() => (ISerializedPoseGizmoDefinition) this.Params;

    public void Deserialize(ISerializedPoseGizmoDefinition definition)
    {
      // A definition of another type makes this cast throw InvalidCastException. The handler runs
      // only after Params has been replaced.
      this.Params = (ArmIK.SerializedArmIK) definition;
      DeserializedHandler deserialized = this.Deserialized;
      if (deserialized == null)
        return;
      deserialized(this.Params);
    }

    public delegate void DeserializedHandler(ArmIK.SerializedArmIK value);

    internal class SerializedArmIK : ISerializedPoseGizmoDefinition
    {
      public string Name { get; set; }

      public Quaternion CurrentShoulderRotation { get; set; } = Quaternion.identity;

      public Quaternion CurrentLowerArmRotation { get; set; } = Quaternion.identity;

      public Quaternion CurrentHandRotation { get; set; } = Quaternion.identity;
    }
  }
}
