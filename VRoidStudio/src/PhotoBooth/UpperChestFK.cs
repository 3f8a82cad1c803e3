/*
 * Forward-kinematics handle for the upper chest. It builds a handle and a target under a root
 * placed beneath center and turns drags into CurrentRotation. On pointer down it records the
 * hips-to-target direction and the current rotation. Each drag moves the target, recomputes the
 * rotation as the start rotation combined with the change in that direction, and raises
 * RotationUpdated. On pointer up both objects snap back to the bone and PointerUpped fires;
 * Serialize and Deserialize carry the drag state.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
  internal class UpperChestFK : IPoseSerializer
  {
    public Transform UpperChestTransform { get; }
    public Transform SpineTransform { get; }
    public Transform HipTransform { get; }
    public string Name { get; set; } = nameof(UpperChestFK);
    private Transform UpperChestTarget { get; }
    private Transform ControlPointHandle { get; }

    public delegate void RotationUpdateHandler(UpperChestFK upperChestFk);
    public virtual event RotationUpdateHandler RotationUpdated;

    public delegate void PointerUppedHandler(UpperChestFK upperChestFk);
    public virtual event PointerUppedHandler PointerUpped;

    public Quaternion CurrentRotation { get; private set; } = Quaternion.identity;
    private Vector3 startDir;
    private Quaternion startRotation;

    public ISerializedPoseGizmoDefinition Serialize()
    {
      return new SerializedUpperChestFK()
      {
        Name = Name,
        StartDir = startDir,
        StartRotation = startRotation,
        CurrentRotation = CurrentRotation
      };
    }

    public void Deserialize(ISerializedPoseGizmoDefinition definition)
    {
      // The explicit cast throws InvalidCastException if the definition belongs to another gizmo
      // type.
      var model = (SerializedUpperChestFK) definition;
      startDir = model.StartDir;
      startRotation = model.StartRotation;
      CurrentRotation = model.CurrentRotation;
    }

    public UpperChestFK(Animator animator, Transform center)
    {
      UpperChestTransform = animator.GetBoneTransform(HumanBodyBones.UpperChest);
      SpineTransform = animator.GetBoneTransform(HumanBodyBones.Spine);
      HipTransform = animator.GetBoneTransform(HumanBodyBones.Hips);
      var controllerPointHandleAsset = Resources.Load<GameObject>(PoseEditorUtil.ControlPointHandleName);

      var controlPointRoot = new GameObject(HumanBodyBones.UpperChest.ToString());
      controlPointRoot.transform.SetParent(center);
      ControlPointHandle = Object.Instantiate(controllerPointHandleAsset).transform;
      ControlPointHandle.name = nameof(UpperChestControlPoint);
      ControlPointHandle.position = UpperChestTransform.position;
      ControlPointHandle.parent = controlPointRoot.transform;
      UpperChestTarget = new GameObject(PoseEditorUtil.TargetName).transform;
      UpperChestTarget.position = UpperChestTransform.position;
      UpperChestTarget.parent = controlPointRoot.transform;

      var upperChestControlPoint = ControlPointHandle.gameObject.AddComponent<UpperChestControlPoint>();
      // The control point reads the bone transforms through this link while it computes drag
      // positions.
      upperChestControlPoint.upperChestFk = this;

      upperChestControlPoint.PointerDowned += _ =>
      {
        startDir = UpperChestTarget.position - HipTransform.position;
        startRotation = CurrentRotation;
      };

      upperChestControlPoint.PointerDragged += sender =>
      {
        var controlPoint = (UpperChestControlPoint) sender;
        Vector3 draggedPos = controlPoint.DraggedPosition;
        UpperChestTarget.position = draggedPos;
        // The handle stays on the bone while the target follows the pointer, so the rotation is
        // measured from the target.
        ControlPointHandle.position = UpperChestTransform.position;

        UpdateRotation();
      };

      upperChestControlPoint.PointerUpped += _ =>
      {
        AlignControlPoint();
        PointerUpped?.Invoke(this);
      };

      upperChestControlPoint.Deserialized += (localPos) =>
      {
        upperChestControlPoint.transform.localPosition = localPos;
        // Handle and target get the same local position under their shared root.
        UpperChestTarget.localPosition = localPos;
      };
    }

    private void UpdateRotation()
    {
      var dir = UpperChestTarget.position - HipTransform.position;
      // Example: if startDir points up and the target now lies 30 degrees forward of it, dt is
      // that 30-degree turn, combined with startRotation.
      var dt = Quaternion.FromToRotation(startDir, dir);
      CurrentRotation = startRotation * dt;
      RotationUpdated?.Invoke(this);
    }

    public void AlignControlPoint()
    {
      // Moves the handle and target to the bone's present position, which is where the next drag
      // starts.
      ControlPointHandle.position = UpperChestTransform.position;
      UpperChestTarget.position = UpperChestTransform.position;
    }
  }
}
