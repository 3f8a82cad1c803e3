// Stand-in for the Unity engine's humanoid avatar types: an avatar keeps the human description it was built from.
using System.Linq;

namespace UnityEngine
{
    public enum HumanBodyBones
    {
        Hips, LeftUpperLeg, RightUpperLeg, LeftLowerLeg, RightLowerLeg, LeftFoot, RightFoot, Spine, Chest, Neck, Head,
        LeftShoulder, RightShoulder, LeftUpperArm, RightUpperArm, LeftLowerArm, RightLowerArm, LeftHand, RightHand,
        LeftToes, RightToes, LeftEye, RightEye, Jaw,
        LeftThumbProximal, LeftThumbIntermediate, LeftThumbDistal, LeftIndexProximal, LeftIndexIntermediate, LeftIndexDistal,
        LeftMiddleProximal, LeftMiddleIntermediate, LeftMiddleDistal, LeftRingProximal, LeftRingIntermediate, LeftRingDistal,
        LeftLittleProximal, LeftLittleIntermediate, LeftLittleDistal,
        RightThumbProximal, RightThumbIntermediate, RightThumbDistal, RightIndexProximal, RightIndexIntermediate, RightIndexDistal,
        RightMiddleProximal, RightMiddleIntermediate, RightMiddleDistal, RightRingProximal, RightRingIntermediate, RightRingDistal,
        RightLittleProximal, RightLittleIntermediate, RightLittleDistal,
        UpperChest, LastBone,
    }

    public static class HumanTrait
    {
        /// <summary>The human bone names, in HumanBodyBones order: finger names are spelt with spaces ("Left Thumb Proximal").</summary>
        public static string[] BoneName { get; } = Enumerable.Range(0, (int)HumanBodyBones.LastBone)
            .Select(i => i >= (int)HumanBodyBones.LeftThumbProximal && i < (int)HumanBodyBones.UpperChest
                ? System.Text.RegularExpressions.Regex.Replace(((HumanBodyBones)i).ToString(), "(?<=[a-z])(?=[A-Z])", " ")
                : ((HumanBodyBones)i).ToString())
            .ToArray();

        public static int BoneCount => (int)HumanBodyBones.LastBone;
    }

    public struct HumanLimit
    {
        public bool useDefaultValues;
    }

    public struct HumanBone
    {
        public string humanName;
        public string boneName;
        public HumanLimit limit;
    }

    public struct SkeletonBone
    {
        public string name;
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scale;
    }

    public struct HumanDescription
    {
        public HumanBone[] human;
        public SkeletonBone[] skeleton;
        public float upperArmTwist, lowerArmTwist, upperLegTwist, lowerLegTwist, armStretch, legStretch, feetSpacing;
        public bool hasTranslationDoF;
    }

    public class Avatar : Object
    {
        internal HumanDescription description;
        public bool isHuman { get; internal set; }
        public bool isValid { get; internal set; }
        public HumanDescription humanDescription => description;
    }

    public static class AvatarBuilder
    {
        /// <summary>A human avatar is valid when every required human bone names a transform under go.</summary>
        public static Avatar BuildHumanAvatar(GameObject go, HumanDescription humanDescription)
        {
            // Validity here rests on transform names alone; the skeleton poses and the twist and
            // stretch settings are stored but never checked, though Unity's builder reads the
            // skeleton's pose.
            var names = go.GetComponentsInChildren<Transform>(true).Select(t => t.name).ToHashSet();
            var mapped = (humanDescription.human ?? new HumanBone[0]).Where(h => names.Contains(h.boneName)).Select(h => h.humanName).ToHashSet();
            var required = new[] { HumanBodyBones.Hips, HumanBodyBones.Spine, HumanBodyBones.Head, HumanBodyBones.LeftUpperLeg, HumanBodyBones.RightUpperLeg,
                HumanBodyBones.LeftLowerLeg, HumanBodyBones.RightLowerLeg, HumanBodyBones.LeftFoot, HumanBodyBones.RightFoot, HumanBodyBones.LeftUpperArm,
                HumanBodyBones.RightUpperArm, HumanBodyBones.LeftLowerArm, HumanBodyBones.RightLowerArm, HumanBodyBones.LeftHand, HumanBodyBones.RightHand };
            var valid = required.All(b => mapped.Contains(HumanTrait.BoneName[(int)b]));
            return new Avatar { name = go.name, description = humanDescription, isHuman = valid, isValid = valid };
        }
    }
}
