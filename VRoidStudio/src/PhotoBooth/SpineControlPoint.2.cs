/*
 * Spine handle whose drag goes straight to the base ControlPoint handling.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
  internal class SpineControlPoint : ControlPoint
  {
    public override void OnDrag(Ray ray)
    {
      base.OnDrag(ray);
    }
  }
}
