/*
 * Keeps the roll handle in referenceTransform's local XY plane by zeroing local Z before the base
 * LookAtControlPoint limit runs.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
	class FootRollControlPoint : LookAtControlPoint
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
