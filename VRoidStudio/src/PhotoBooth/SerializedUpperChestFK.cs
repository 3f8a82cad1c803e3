/*
 * Plain data for an upper-chest FK pose: a name, a start direction, and start and current
 * rotations that default to identity.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    class SerializedUpperChestFK : ISerializedPoseGizmoDefinition {
        public string Name { get; set; }

        public Vector3 StartDir { get; set; }

        public Quaternion StartRotation { get; set; } = Quaternion.identity;

        public Quaternion CurrentRotation { get; set; } = Quaternion.identity;
    }
}
