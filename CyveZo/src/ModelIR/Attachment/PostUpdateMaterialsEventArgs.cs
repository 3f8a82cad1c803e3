/*
 * A plain mutable holder for the avatar root and root bone transforms, with no checks in either
 * setter.
 */
using System;
using Object = UnityEngine.Object;
using Transform = UnityEngine.Transform;
using GameObject = UnityEngine.GameObject;

namespace CyveZo.ModelIR.Attachment
{
    public sealed class PostUpdateMaterialsEventArgs
    {
        public Transform AvatarRoot { get; set; }
        public Transform RootBone { get; set; }
    }
}
