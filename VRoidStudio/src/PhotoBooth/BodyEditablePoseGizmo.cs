/*
 * Records a gizmo's initial and current local position and restores a saved offset scaled to this
 * gizmo. Deserialize takes the saved current-minus-initial offset and scales each axis by this
 * gizmo's initial value over the saved initial value. Example: saved initial y 0.5, current 0.6
 * and local initial 1.0 give an offset of 0.2, so y becomes 1.2. An axis whose saved initial is
 * about zero keeps its offset unscaled.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
  internal class BodyEditablePoseGizmo : IPoseSerializer
  {
    public string Name { get; set; }

    public Transform gizmo { get; private set; }

    public BodyEditablePoseGizmo.SerializedBodyEditablePoseGizmo Params { get; private set; } = new BodyEditablePoseGizmo.SerializedBodyEditablePoseGizmo();

    public BodyEditablePoseGizmo(string name, Transform gizmo)
    {
      this.gizmo = gizmo;
      this.Name = name;
      this.Params.Name = name;
      this.Params.InitialLocalPosition = gizmo.localPosition;
      this.Params.CurrentLocalPosition = gizmo.localPosition;
    }

    public ISerializedPoseGizmoDefinition Serialize()
    {
      // Captures the gizmo's live position before returning the same Params instance.
      this.Params.CurrentLocalPosition = this.gizmo.localPosition;
      return (ISerializedPoseGizmoDefinition) this.Params;
    }

    public void Deserialize(ISerializedPoseGizmoDefinition definition)
    {
      BodyEditablePoseGizmo.SerializedBodyEditablePoseGizmo editablePoseGizmo = (BodyEditablePoseGizmo.SerializedBodyEditablePoseGizmo) definition;
      Vector3 offset = editablePoseGizmo.CurrentLocalPosition - editablePoseGizmo.InitialLocalPosition;
      if (!Mathf.Approximately(editablePoseGizmo.InitialLocalPosition.x, 0.0f))
        offset.x *= this.Params.InitialLocalPosition.x / editablePoseGizmo.InitialLocalPosition.x;
      if (!Mathf.Approximately(editablePoseGizmo.InitialLocalPosition.y, 0.0f))
        offset.y *= this.Params.InitialLocalPosition.y / editablePoseGizmo.InitialLocalPosition.y;
      if (!Mathf.Approximately(editablePoseGizmo.InitialLocalPosition.z, 0.0f))
        offset.z *= this.Params.InitialLocalPosition.z / editablePoseGizmo.InitialLocalPosition.z;
      this.Params.CurrentLocalPosition = this.Params.InitialLocalPosition + offset;
      this.gizmo.localPosition = this.Params.CurrentLocalPosition;
    }

    internal class SerializedBodyEditablePoseGizmo : ISerializedPoseGizmoDefinition
    {
      public string Name { get; set; }

      public Vector3 InitialLocalPosition { get; set; }

      public Vector3 CurrentLocalPosition { get; set; }
    }
  }
}
