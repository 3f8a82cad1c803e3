using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    /// <summary>
    /// A pose gizmo's saved state, keyed by the gizmo's name when a pose is exported.
    /// </summary>
    internal interface ISerializedPoseGizmoDefinition
    {
        string Name { get; set; }
    }

    /// <summary>
    /// A pose part that can export its state and restore it from an earlier export.
    /// </summary>
    internal interface IPoseSerializer
    {
        string Name { get; }
        ISerializedPoseGizmoDefinition Serialize();
        void Deserialize(ISerializedPoseGizmoDefinition definition);
    }

    /// <summary>
    /// A handle that the photo booth view drives with pointer rays.
    /// </summary>
    internal interface IPoseGizmoHandle
    {
        void OnPointerDown(Ray ray);
        void OnDrag(Ray ray);
        void OnPointerUp(Ray ray);
    }
}
