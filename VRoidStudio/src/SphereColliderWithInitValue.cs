/*
 * Spring-bone sphere collider that remembers its radius and offset from construction. Each scale
 * is applied to those original values, so repeated scaling does not compound.
 */
using UnityEngine;
using VRM;

namespace VRoidStudio
{

	internal class SphereColliderWithInitValue : VRMSpringBoneColliderGroup.SphereCollider
	{

		private readonly float initialRadius;
		private readonly Vector3 initialOffset;

		public SphereColliderWithInitValue(float initialRadius, Vector3 initialOffset)
		{
			this.initialRadius = initialRadius;
			this.initialOffset = initialOffset;
			Radius = initialRadius;
			Offset = initialOffset;
		}

		public void ApplyScale(Vector3 s)
		{
			// The smallest axis sets the radius, so 0.1 at scale (2,1,3) stays 0.1. The offset is
			// scaled per axis.
			Radius = initialRadius * Mathf.Min(s.x, s.y, s.z);
			Offset = new Vector3(initialOffset.x * s.x, initialOffset.y * s.y, initialOffset.z * s.z);
		}

	}

}
