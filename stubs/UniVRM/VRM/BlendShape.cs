// Stand-in for UniVRM's blend-shape clips, presets and proxy.
using System.Collections.Generic;
using UnityEngine;

namespace VRM
{
    public enum BlendShapePreset { Unknown, Neutral, A, I, U, E, O, Blink, Joy, Angry, Sorrow, Fun, Blink_L, Blink_R }

    /// <summary>Names a clip: by preset, or by name for the Unknown preset.</summary>
    public struct BlendShapeKey
    {
        public readonly string Name;
        public readonly BlendShapePreset Preset;
        public BlendShapeKey(BlendShapePreset preset) { Preset = preset; Name = preset.ToString(); }
        public BlendShapeKey(string name) { Preset = BlendShapePreset.Unknown; Name = name; }
    }

    public struct BlendShapeBinding
    {
        public string RelativePath;
        public int Index;
        public float Weight;
    }

    public struct MaterialValueBinding { }

    public class BlendShapeClip : ScriptableObject
    {
        public string BlendShapeName = "";
        public BlendShapePreset Preset;
        public BlendShapeBinding[] Values = new BlendShapeBinding[0];
        public MaterialValueBinding[] MaterialValues = new MaterialValueBinding[0];
    }

    public class BlendShapeAvatar : ScriptableObject
    {
        public List<BlendShapeClip> Clips = new List<BlendShapeClip>();
    }

    /// <summary>
    /// In this stub the proxy only holds the avatar; UniVRM's proxy also sets and applies clip
    /// weights to the meshes.
    /// </summary>
    public class VRMBlendShapeProxy : MonoBehaviour
    {
        public BlendShapeAvatar BlendShapeAvatar;
    }
}
