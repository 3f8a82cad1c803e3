/*
 * Keeps the roll handle in the head's local XY plane by zeroing its local z before the base
 * distance clamp.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal class HeadRollControlPoint : LookAtControlPoint
    {
        protected override Vector3 LimitPosition(Vector3 position)
        {
            position = referenceTransform.InverseTransformPoint(position);
            position.z = 0;
            position = referenceTransform.TransformPoint(position);

            position = base.LimitPosition(position);
            return position;
        }
    }
}
