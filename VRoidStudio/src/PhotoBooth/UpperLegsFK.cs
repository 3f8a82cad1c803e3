/*
 * Hip rotation handles for the pose editor. UpperLegsFK puts a handle and matching target on each
 * upper leg, plus a spine handle above the hips. Dragging a leg handle yaws and rolls the hips by
 * a scaled, clamped part of how the left-to-right leg vector turned. Dragging the spine handle
 * pitches the hips from the handle's angle around them. Each change updates CurrentRotation and
 * raises RotationUpdated; releasing a handle realigns the leg handles, stores the spine handle's
 * hip-local position and raises PointerUpped.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
  internal class UpperLegControlPoint : ControlPoint
  {
    public Vector3 DraggedPosition { get; private set; }

    public override void OnDrag(Ray ray)
    {
      var intersectPoint = CalculateIntersectPoint(ray);
      // A miss keeps the previous DraggedPosition, but the base drag handling still runs.
      if (intersectPoint.HasValue)
      {
        DraggedPosition = intersectPoint.Value;
      }

      base.OnDrag(ray);
    }
  }

  /// <summary>
  /// State record for UpperLegsFK; rotations default to identity, so an unset value means no
  /// rotation.
  /// </summary>
  internal class SerializedUpperLegsFK : ISerializedPoseGizmoDefinition
  {
    public string Name { get; set; }
    public Vector3 StartDir { get; set; }
    public Quaternion StartRotation { get; set; } = Quaternion.identity;
    public Quaternion CurrentRotation { get; set; } = Quaternion.identity;
  }

  internal class UpperLegsFK : IPoseSerializer
  {
    public Transform LeftUpperLegTransform { get; }
    public Transform RightUpperLegTransform { get; }
    public string Name { get; set; } = nameof(UpperLegsFK);
    private readonly Transform hipTransform;

    private readonly Transform leftUpperLegTarget;
    private readonly Transform leftUpperLegControlHandle;

    private readonly Transform rightUpperLegTarget;
    private readonly Transform rightUpperLegControlHandle;

    /// <summary>
    /// Transform of the spine handle; the constructor also has a local of the same name that holds
    /// its SpineControlPoint component.
    /// </summary>
    private readonly Transform spineControlPoint;

    public Quaternion CurrentRotation { get; private set; } = Quaternion.identity;

    private Vector3 startDir;
    private Quaternion startRotation;
    /// <summary>
    /// Spine handle position in hip-local space, used to put the handle back after the hips rotate.
    /// </summary>
    private Vector3 spineLocalDir;

    public delegate void RotationUpdateHandler(UpperLegsFK fk);
    public virtual event RotationUpdateHandler RotationUpdated;

    public delegate void PointerUppedHandler(UpperLegsFK fk);
    public virtual event PointerUppedHandler PointerUpped;

    public ISerializedPoseGizmoDefinition Serialize()
    {
      return new SerializedUpperLegsFK()
      {
        Name = Name,
        StartDir = startDir,
        StartRotation = startRotation,
        CurrentRotation = CurrentRotation
      };
    }

    public void Deserialize(ISerializedPoseGizmoDefinition definition)
    {
      // Explicit cast: a definition from another gizmo type throws InvalidCastException.
      var model = (SerializedUpperLegsFK) definition;
      startDir = model.StartDir;
      startRotation = model.StartRotation;
      CurrentRotation = model.CurrentRotation;
    }

    public UpperLegsFK(Animator animator, Transform controlPointRoot)
    {
      hipTransform = animator.GetBoneTransform(HumanBodyBones.Hips);
      LeftUpperLegTransform = animator.GetBoneTransform(HumanBodyBones.LeftUpperLeg);
      RightUpperLegTransform = animator.GetBoneTransform(HumanBodyBones.RightUpperLeg);
      var controlPointHandleAsset = Resources.Load<GameObject>(PoseEditorUtil.ControlPointHandleName);

      //GameObjectを親の親にセットするため、setparentがうまく動作しない
      var leftUpperLegControlPointRoot = new GameObject(HumanBodyBones.LeftUpperLeg.ToString());
      leftUpperLegControlPointRoot.transform.SetParent(controlPointRoot);
      leftUpperLegControlHandle = Object.Instantiate(controlPointHandleAsset).transform;
      leftUpperLegControlHandle.name = HumanBodyBones.LeftUpperLeg.ToString() + nameof(UpperLegControlPoint);
      leftUpperLegControlHandle.position = LeftUpperLegTransform.position;
      leftUpperLegControlHandle.parent = leftUpperLegControlPointRoot.transform;
      leftUpperLegTarget = new GameObject(PoseEditorUtil.TargetName).transform;
      leftUpperLegTarget.position = LeftUpperLegTransform.position;
      leftUpperLegTarget.parent = leftUpperLegControlPointRoot.transform;
      var leftControlPoint = leftUpperLegControlHandle.gameObject.AddComponent<UpperLegControlPoint>();

      var rightUpperLegControlPointRoot = new GameObject(HumanBodyBones.RightUpperLeg.ToString());
      rightUpperLegControlPointRoot.transform.SetParent(controlPointRoot);
      rightUpperLegControlHandle = Object.Instantiate(controlPointHandleAsset).transform;
      rightUpperLegControlHandle.name = HumanBodyBones.RightUpperLeg.ToString() + nameof(UpperLegControlPoint);
      rightUpperLegControlHandle.position = RightUpperLegTransform.position;
      rightUpperLegControlHandle.parent = rightUpperLegControlPointRoot.transform;
      rightUpperLegTarget = new GameObject(PoseEditorUtil.TargetName).transform;
      rightUpperLegTarget.position = RightUpperLegTransform.position;
      rightUpperLegTarget.parent = rightUpperLegControlPointRoot.transform;
      var rightControlPoint = rightUpperLegControlHandle.gameObject.AddComponent<UpperLegControlPoint>();

      // Both leg handles record the same start: the current rotation and the normalized
      // left-to-right target vector.
      leftControlPoint.PointerDowned += _ =>
      {
        startRotation = CurrentRotation;
        startDir = (rightUpperLegTarget.position - leftUpperLegTarget.position).normalized;
      };

      rightControlPoint.PointerDowned += _ =>
      {
        startRotation = CurrentRotation;
        startDir = (rightUpperLegTarget.position - leftUpperLegTarget.position).normalized;
      };

      leftControlPoint.PointerDragged += sender =>
      {
        var controlPoint = (UpperLegControlPoint) sender;
        Vector3 draggedPos = controlPoint.DraggedPosition;
        leftUpperLegTarget.position = draggedPos;
        // The dragged leg's handle stays on its bone while its target follows the pointer. After
        // the rotation update, the opposite leg's handle and target are reset to that leg's bone.
        leftUpperLegControlHandle.transform.position = LeftUpperLegTransform.position;

        UpdateCurrentRotation();

        AlignControlPointPosition(RightUpperLegTransform, rightUpperLegControlHandle.transform, rightUpperLegTarget);
      };

      leftControlPoint.Deserialized += (localPos) =>
      {
        leftControlPoint.transform.localPosition = localPos;
        leftUpperLegTarget.localPosition = localPos;
      };

      rightControlPoint.PointerDragged += sender =>
      {
        var controlPoint = (UpperLegControlPoint) sender;
        Vector3 draggedPos = controlPoint.DraggedPosition;
        rightUpperLegTarget.position = draggedPos;
        rightUpperLegControlHandle.transform.position = RightUpperLegTransform.position;

        UpdateCurrentRotation();

        AlignControlPointPosition(LeftUpperLegTransform, leftUpperLegControlHandle.transform, leftUpperLegTarget);
      };

      leftControlPoint.PointerUpped += _ =>
      {
        AlignControlPointPosition(LeftUpperLegTransform, leftUpperLegControlHandle.transform, leftUpperLegTarget);
        AlignControlPointPosition(RightUpperLegTransform, rightUpperLegControlHandle.transform, rightUpperLegTarget);

        // This reads this.spineControlPoint, which is assigned later in the constructor; the
        // handler only runs after construction, when the field is set.
        spineLocalDir = hipTransform.InverseTransformPoint(this.spineControlPoint.position);
        PointerUpped?.Invoke(this);
      };

      rightControlPoint.PointerUpped += _ =>
      {
        AlignControlPointPosition(LeftUpperLegTransform, leftUpperLegControlHandle.transform, leftUpperLegTarget);
        AlignControlPointPosition(RightUpperLegTransform, rightUpperLegControlHandle.transform, rightUpperLegTarget);

        spineLocalDir = hipTransform.InverseTransformPoint(this.spineControlPoint.position);
        PointerUpped?.Invoke(this);
      };

      rightControlPoint.Deserialized += (localPos) =>
      {
        rightControlPoint.transform.localPosition = localPos;
        rightUpperLegTarget.localPosition = localPos;
      };

      var spine = animator.GetBoneTransform(HumanBodyBones.Spine);
      this.spineControlPoint = Object.Instantiate(controlPointHandleAsset).transform;
      // The spine handle hangs straight under controlPointRoot, with no per-bone root like the
      // legs have.
      this.spineControlPoint.SetParent(controlPointRoot);
      this.spineControlPoint.position = spine.position;
      //以降のAlign関数ではspineControlPointを使用しないのでここで相対位置を計算
      spineLocalDir = hipTransform.InverseTransformPoint(spine.position);
      this.spineControlPoint.name = "SpineControlPoint";
      var spineControlPoint = this.spineControlPoint.gameObject.AddComponent<SpineControlPoint>();
      spineControlPoint.PointerDowned += _ =>
      {
        startRotation = CurrentRotation;
      };

      //ドラッグ中
      spineControlPoint.PointerDragged += sender =>
      {
        //平面状に投影する
        var zeroHips = new Vector3(hipTransform.position.x, 0, hipTransform.position.z);
        // Ignoring the hips' height, the direction from the hips' floor point to the handle drives
        // the pitch.
        var controlDir = (spineControlPoint.transform.position - zeroHips).normalized;

        //平面上に投影した操作位置と後方と垂直
        var dir = Quaternion.FromToRotation(Vector3.forward, new Vector3(0, controlDir.y, controlDir.z));
        //0-360で表現されるため正面からの角度を算出
        float angle = dir.eulerAngles.x - 270.0f;
        //360超を-60fで表現する
        if (dir.eulerAngles.z > 0)
        {
          // Example: a handle straight above the hips gives controlDir (0,1,0). Turning forward
          // onto it is -90 degrees about X, read back as 270, so the angle is 0.
          angle *= -1;
        }

        // UpdateCurrentXRotation clamps this to ±60 degrees.
        UpdateCurrentXRotation(angle);
      };

      spineControlPoint.Deserialized += (localPos) =>
      {
        spineControlPoint.transform.localPosition = localPos;
      };

      //操作終了時
      spineControlPoint.PointerUpped += _ =>
      {
        // Stored so AlignSpineControlPointPosition can return the handle to this hip-relative
        // spot.
        spineLocalDir = hipTransform.InverseTransformPoint(this.spineControlPoint.position);
        PointerUpped?.Invoke(this);
      };
    }

    private void UpdateCurrentRotation()
    {
      var dir = rightUpperLegTarget.position - leftUpperLegTarget.position;
      // startDir was normalized on pointer down; FromToRotation only uses the directions.
      var dt = Quaternion.FromToRotation(startDir, dir);

      //大袈裟な動きを防ぐ
      float scale = 0.3f;
      float yAngle = PoseEditorUtil.Format180Angle(dt.eulerAngles.y);
      // Example: a formatted yaw of 150 becomes 45 after scaling, which is within ±60; a formatted
      // roll of 150 becomes 45 and is clamped to 35.
      yAngle = Mathf.Clamp(yAngle * scale, -60f, 60);
      float zAngle = PoseEditorUtil.Format180Angle(dt.eulerAngles.z);
      zAngle = Mathf.Clamp(zAngle * scale, -35, 35);

      // The pitch of the change is dropped; only yaw and roll are combined with startRotation.
      CurrentRotation = startRotation * Quaternion.Euler(0, yAngle, zAngle);

      RotationUpdated?.Invoke(this);
    }

    private void UpdateCurrentXRotation(float xAngle)
    {
      // Example: 75 becomes 60.
      xAngle = Mathf.Clamp(xAngle, -60f, 60f);

      var currentAngle = startRotation.eulerAngles;
      // Yaw and roll come from startRotation, so a spine drag changes only the pitch.
      CurrentRotation = Quaternion.Euler(xAngle, currentAngle.y, currentAngle.z);

      RotationUpdated?.Invoke(this);
    }

    private void AlignControlPointPosition(Transform reference, Transform handle, Transform target)
    {
      // Puts both handle and target on the bone, so the next drag starts from it.
      handle.position = reference.position;
      target.position = reference.position;
    }

    public void AlignSpineControlPointPosition()
    {
      // Rebuilds the world position from the stored hip-local offset, so the handle follows any
      // hip rotation applied since that offset was stored.
      spineControlPoint.position = hipTransform.TransformPoint(spineLocalDir);
    }

    public void UpdateSpineLocalDir()
    {
      // Inverse of the method above: stores the handle's current position relative to the hips.
      spineLocalDir = hipTransform.InverseTransformPoint(spineControlPoint.position);
    }

    public void AlignUpperLegsPosition()
    {
      // Same leg realignment as on pointer up, without touching the spine offset.
      AlignControlPointPosition(LeftUpperLegTransform, leftUpperLegControlHandle.transform, leftUpperLegTarget);
      AlignControlPointPosition(RightUpperLegTransform, rightUpperLegControlHandle.transform, rightUpperLegTarget);
    }
  }
}
