// Stand-in for UniVRM's UniHumanoid helpers: human bone names and the rest pose.
using System.Linq;
using UnityEngine;

namespace UniHumanoid
{
    public static class BoneLimit
    {
        /// <summary>The engine's human name of a bone: "Hips", "LeftUpperArm", "Left Thumb Proximal".</summary>
        public static string ToHumanBoneName(HumanBodyBones bone) => HumanTrait.BoneName[(int)bone];
    }

    public static class HumanPoseTransfer
    {
        /// <summary>Turns every bone of the avatar's skeleton found under root back to its rest rotation.</summary>
        public static void SetTPose(Avatar avatar, Transform root)
        {
            var bones = root.GetComponentsInChildren<Transform>(true);
            foreach (var s in avatar.humanDescription.skeleton ?? new SkeletonBone[0])
            {
                var t = bones.FirstOrDefault(b => b.name == s.name);
                if (t != null && t != root) t.localRotation = s.rotation;
            }
        }
    }
}
