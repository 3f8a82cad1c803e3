/*
 * A plain mutable holder for the avatar root, the root bone, the target object and a BoneUpdating
 * flag, with no checks in its setters.
 */
using System;
using Object = UnityEngine.Object;
using Transform = UnityEngine.Transform;
using GameObject = UnityEngine.GameObject;

namespace CyveZo.ModelIR.Attachment
{
    public sealed class PreBuildEventArgs
    {
        public Transform AvatarRoot { get; set; }
        public Transform RootBone { get; set; }
        public GameObject TargetObject { get; set; }
        public bool BoneUpdating { get; set; }
    }
}
