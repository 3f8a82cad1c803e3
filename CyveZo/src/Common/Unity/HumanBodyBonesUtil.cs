/*
 * Maps each `HumanBodyBones` value handled by the switch to a fixed display string, and throws for
 * any other value.
 */
using System;
using UnityEngine;

namespace CyveZo.Common.Unity
{
	/// <summary>
	/// Provides utility functions for <see cref="HumanBodyBones"/>.
	/// </summary>
	public static class HumanBodyBonesUtil
	{
		/// <summary>
		/// Convert the <see cref="HumanBodyBones"/> enum value to its corresponding human-readable name.
		/// </summary>
		/// <param name="humanBodyBones"><see cref="HumanBodyBones"/> enum value to convert.</param>
		/// <returns>Human-readable name corresponding to the given <see cref="HumanBodyBones"/>.</returns>
		public static string ToHumanName(this HumanBodyBones humanBodyBones)
		{
			// The body, head and limb bones return their identifier unchanged, for example
			// `LeftUpperLeg` becomes "LeftUpperLeg". The finger bones are instead split into
			// space-separated words.
			switch (humanBodyBones)
			{
				case HumanBodyBones.Hips: return "Hips";
				case HumanBodyBones.LeftUpperLeg: return "LeftUpperLeg";
				case HumanBodyBones.RightUpperLeg: return "RightUpperLeg";
				case HumanBodyBones.LeftLowerLeg: return "LeftLowerLeg";
				case HumanBodyBones.RightLowerLeg: return "RightLowerLeg";
				case HumanBodyBones.LeftFoot: return "LeftFoot";
				case HumanBodyBones.RightFoot: return "RightFoot";
				case HumanBodyBones.Spine: return "Spine";
				case HumanBodyBones.Chest: return "Chest";
				case HumanBodyBones.Neck: return "Neck";
				case HumanBodyBones.Head: return "Head";
				case HumanBodyBones.LeftShoulder: return "LeftShoulder";
				case HumanBodyBones.RightShoulder: return "RightShoulder";
				case HumanBodyBones.LeftUpperArm: return "LeftUpperArm";
				case HumanBodyBones.RightUpperArm: return "RightUpperArm";
				case HumanBodyBones.LeftLowerArm: return "LeftLowerArm";
				case HumanBodyBones.RightLowerArm: return "RightLowerArm";
				case HumanBodyBones.LeftHand: return "LeftHand";
				case HumanBodyBones.RightHand: return "RightHand";
				case HumanBodyBones.LeftToes: return "LeftToes";
				case HumanBodyBones.RightToes: return "RightToes";
				case HumanBodyBones.LeftEye: return "LeftEye";
				case HumanBodyBones.RightEye: return "RightEye";
				case HumanBodyBones.Jaw: return "Jaw";
				// The finger names follow the pattern side, finger, then segment, so
				// `LeftThumbProximal` becomes "Left Thumb Proximal".
				case HumanBodyBones.LeftThumbProximal: return "Left Thumb Proximal";
				case HumanBodyBones.LeftThumbIntermediate: return "Left Thumb Intermediate";
				case HumanBodyBones.LeftThumbDistal: return "Left Thumb Distal";
				case HumanBodyBones.LeftIndexProximal: return "Left Index Proximal";
				case HumanBodyBones.LeftIndexIntermediate: return "Left Index Intermediate";
				case HumanBodyBones.LeftIndexDistal: return "Left Index Distal";
				case HumanBodyBones.LeftMiddleProximal: return "Left Middle Proximal";
				case HumanBodyBones.LeftMiddleIntermediate: return "Left Middle Intermediate";
				case HumanBodyBones.LeftMiddleDistal: return "Left Middle Distal";
				case HumanBodyBones.LeftRingProximal: return "Left Ring Proximal";
				case HumanBodyBones.LeftRingIntermediate: return "Left Ring Intermediate";
				case HumanBodyBones.LeftRingDistal: return "Left Ring Distal";
				case HumanBodyBones.LeftLittleProximal: return "Left Little Proximal";
				case HumanBodyBones.LeftLittleIntermediate: return "Left Little Intermediate";
				case HumanBodyBones.LeftLittleDistal: return "Left Little Distal";
				case HumanBodyBones.RightThumbProximal: return "Right Thumb Proximal";
				case HumanBodyBones.RightThumbIntermediate: return "Right Thumb Intermediate";
				case HumanBodyBones.RightThumbDistal: return "Right Thumb Distal";
				case HumanBodyBones.RightIndexProximal: return "Right Index Proximal";
				case HumanBodyBones.RightIndexIntermediate: return "Right Index Intermediate";
				case HumanBodyBones.RightIndexDistal: return "Right Index Distal";
				case HumanBodyBones.RightMiddleProximal: return "Right Middle Proximal";
				case HumanBodyBones.RightMiddleIntermediate: return "Right Middle Intermediate";
				case HumanBodyBones.RightMiddleDistal: return "Right Middle Distal";
				case HumanBodyBones.RightRingProximal: return "Right Ring Proximal";
				case HumanBodyBones.RightRingIntermediate: return "Right Ring Intermediate";
				case HumanBodyBones.RightRingDistal: return "Right Ring Distal";
				case HumanBodyBones.RightLittleProximal: return "Right Little Proximal";
				case HumanBodyBones.RightLittleIntermediate: return "Right Little Intermediate";
				case HumanBodyBones.RightLittleDistal: return "Right Little Distal";
				// `UpperChest` sits after the fingers but keeps the unspaced form of the other
				// torso bones.
				case HumanBodyBones.UpperChest: return "UpperChest";
				// `LastBone` is the enum's count marker rather than a real bone, yet it still gets
				// a name here instead of throwing.
				case HumanBodyBones.LastBone: return "LastBone";
				// Any value not listed above, such as an integer cast to the enum, ends up here.
				default: throw new ArgumentException($"Unknown {nameof(HumanBodyBones)}: {humanBodyBones}");
			}
		}
	}
}
