/*
 * Data holder for an IK target gizmo, with its name and its current and initial local positions.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    internal class SerializedIKTargetGizmoDefinition : ISerializedPoseGizmoDefinition
    {
        public string Name { get; set; }
        public Vector3 CurrentLocalPosition { get; set; }
        public Vector3 InitialLocalPosition { get; set; }
    }
}
