/*
 * Turns a pointer drag on the upper-chest handle into a target position for UpperChestFK. The ray
 * hit is offset, and for a planar constraint one coordinate is pinned to the upper chest bone's.
 * It is then kept no closer to the hips than the spine-to-upper-chest length. It is rotated 180
 * degrees about Y when the current yaw wraps to ±180, and only then does the base drag handling
 * run.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
  internal class UpperChestControlPoint : ControlPoint
  {
    private static readonly float DegY = 180.0f;

    public Vector3 DraggedPosition { get; private set; }
    public UpperChestFK upperChestFk { get; set; }

    public override void OnDrag(Ray ray)
    {
      var intersectPoint = CalculateIntersectPoint(ray);
      if (!intersectPoint.HasValue)
      {
        // With no hit, DraggedPosition keeps its last value and the base handling is skipped.
        return;
      }

      Vector3 point = intersectPoint.Value;

      DraggedPosition = point - SelfPosition;
      if (upperChestFk.UpperChestTransform.position.z > 0.0f)
      {
        // Dragして裏返したとき
        DraggedPosition = point + SelfPosition;
      }

      switch (Constraint)
      {
        case Axis.XY:
          DraggedPosition = new Vector3(DraggedPosition.x, DraggedPosition.y, upperChestFk.UpperChestTransform.position.z);
          break;

        case Axis.XZ:
          DraggedPosition = new Vector3(DraggedPosition.x, upperChestFk.UpperChestTransform.position.y, DraggedPosition.z);
          break;

        case Axis.YZ:
          DraggedPosition = new Vector3(upperChestFk.UpperChestTransform.position.x, DraggedPosition.y, DraggedPosition.z);
          break;
      }

      var distance = DraggedPosition - upperChestFk.HipTransform.position;
      // Example: with a spine-to-upper-chest length of 0.3 and a drag landing 0.1 from the hips,
      // the position moves out to 0.3 along the same direction.
      if (Vector3.Magnitude(distance) < Vector3.Magnitude(upperChestFk.UpperChestTransform.position - upperChestFk.SpineTransform.position))
      {
        DraggedPosition = upperChestFk.HipTransform.position + (DraggedPosition - upperChestFk.HipTransform.position).normalized * Vector3.Distance(upperChestFk.UpperChestTransform.position, upperChestFk.SpineTransform.position);
      }

      var chestRotation = upperChestFk.CurrentRotation;
      var chestRotateAngle = chestRotation.eulerAngles;
      var y = (chestRotateAngle.y + 180.0f) % 360.0f - 180.0f;

      if (y <= -DegY || y >= DegY)
      {
        var yRotation = Quaternion.Euler(0.0f, DegY, 0.0f);
        DraggedPosition = yRotation * DraggedPosition;
      }

      base.OnDrag(ray);
    }
  }
}
