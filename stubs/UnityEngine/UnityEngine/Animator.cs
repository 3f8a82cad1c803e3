// Stand-in for the Unity engine's Animator and animator controllers: parameters, layer states and IK goals are kept; no animation clip is played. Human bones are found through the avatar.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }
    public enum AvatarIKHint { LeftKnee = 0, RightKnee = 1, LeftElbow = 2, RightElbow = 3 }

    public class RuntimeAnimatorController : Object { }

    public sealed class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float time;
        public int fullPathHash => hash;
        public float normalizedTime => time;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, (AnimatorControllerParameterType type, object value)> _parameters = new Dictionary<string, (AnimatorControllerParameterType, object)>();
        readonly List<(float weight, AnimatorStateInfo state)> _layers = new List<(float, AnimatorStateInfo)> { (1f, default) };
        readonly Dictionary<AvatarIKGoal, (Vector3 position, float weight)> _ikGoals = new Dictionary<AvatarIKGoal, (Vector3, float)>();
        readonly Dictionary<AvatarIKHint, (Vector3 position, float weight)> _ikHints = new Dictionary<AvatarIKHint, (Vector3, float)>();
        RuntimeAnimatorController _controller;

        public Avatar avatar { get; set; }
        public bool applyRootMotion { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public bool keepAnimatorControllerStateOnDisable { get; set; }
        internal Vector3 lookAtPosition { get; private set; }
        internal float lookAtWeight { get; private set; }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => _controller;
            set { _controller = value; _parameters.Clear(); _layers.Clear(); _layers.Add((1f, default)); }
        }

        internal static int StringToHash(string name)
        {
            // CRC-32 of the name, as the engine hashes state and parameter names.
            uint crc = 0xFFFFFFFF;
            foreach (var b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (var k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320u & (uint)-(int)(crc & 1));
            }
            return (int)~crc;
        }

        public int layerCount => _controller != null ? _layers.Count : 0;

        void Layer(int i) { while (_layers.Count <= i) _layers.Add((0f, default)); }
        public void SetLayerWeight(int layerIndex, float weight) { Layer(layerIndex); _layers[layerIndex] = (weight, _layers[layerIndex].state); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => layerIndex < _layers.Count ? _layers[layerIndex].state : default;

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            var l = Math.Max(layer, 0);
            Layer(l);
            var t = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
            _layers[l] = (_layers[l].weight, new AnimatorStateInfo { hash = stateNameHash, time = t });
        }
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(StringToHash(stateName), layer, normalizedTime);
        /// <summary>
        /// The transition duration is ignored: the state changes at once with its time reset to 0
        /// and no blending, whereas Unity crossfades over the given duration.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1) => Play(stateName, layer, 0f);
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1) => Play(stateName, layer, 0f);

        /// <summary>Moves each layer's state time on; with no clips loaded a state lasts one second.</summary>
        public void Update(float deltaTime)
        {
            for (var i = 0; i < _layers.Count; i++)
            {
                var (w, s) = _layers[i];
                s.time += deltaTime;
                _layers[i] = (w, s);
            }
        }

        /// <summary>
        /// Any name is accepted and takes the type of its latest setter, whereas Unity warns and
        /// ignores names or types that the controller does not define.
        /// </summary>
        void Set(string name, AnimatorControllerParameterType type, object value) => _parameters[name] = (type, value);
        T Get<T>(string name) => _parameters.TryGetValue(name, out var p) && p.value is T v ? v : default;

        /// <summary>The parameters that have been given values.</summary>
        public AnimatorControllerParameter[] parameters => _parameters.Select(p => new AnimatorControllerParameter { name = p.Key, type = p.Value.type }).ToArray();

        public void SetBool(string name, bool value) => Set(name, AnimatorControllerParameterType.Bool, value);
        public bool GetBool(string name) => Get<bool>(name);
        public void SetInteger(string name, int value) => Set(name, AnimatorControllerParameterType.Int, value);
        public int GetInteger(string name) => Get<int>(name);
        public void SetFloat(string name, float value) => Set(name, AnimatorControllerParameterType.Float, value);
        public float GetFloat(string name) => Get<float>(name);
        /// <summary>
        /// A trigger stays true until it is overwritten, because nothing here consumes or resets it
        /// the way Unity's transitions do.
        /// </summary>
        public void SetTrigger(string name) => Set(name, AnimatorControllerParameterType.Trigger, true);

        /// <summary>The transform that the avatar maps to a human bone, found by name below this animator; null when unmapped.</summary>
        public Transform GetBoneTransform(HumanBodyBones humanBoneId)
        {
            if (humanBoneId < 0 || humanBoneId >= HumanBodyBones.LastBone) throw new IndexOutOfRangeException("Invalid human bone id");
            if (avatar == null || !avatar.isHuman) return null;
            var humanName = HumanTrait.BoneName[(int)humanBoneId];
            var boneName = avatar.humanDescription.human?.FirstOrDefault(h => h.humanName == humanName).boneName;
            return boneName == null ? null : Find(transform, boneName);
        }

        static Transform Find(Transform t, string name)
        {
            if (t.name == name) return t;
            for (var i = 0; i < t.childCount; i++)
            {
                var found = Find(t.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The local rotation is applied straight away and at any time, whereas Unity applies it
        /// only within an IK pass.
        /// </summary>
        public void SetBoneLocalRotation(HumanBodyBones humanBoneId, Quaternion rotation)
        {
            var bone = GetBoneTransform(humanBoneId);
            if (bone != null) bone.localRotation = rotation;
        }

        /// <summary>The hips' world position stands for the body's centre.</summary>
        public Vector3 bodyPosition
        {
            get { var hips = GetBoneTransform(HumanBodyBones.Hips); return hips != null ? hips.position : transform.position; }
            set { var hips = GetBoneTransform(HumanBodyBones.Hips); if (hips != null) hips.position = value; }
        }

        /// <summary>
        /// Goals, hints and look-at values are only stored here and no limb or head moves, whereas
        /// Unity's IK solver acts on them during the IK pass.
        /// </summary>
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => _ikGoals[goal] = (goalPosition, GetIKPositionWeight(goal));
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => _ikGoals[goal] = (_ikGoals.TryGetValue(goal, out var g) ? g.position : default, value);
        internal float GetIKPositionWeight(AvatarIKGoal goal) => _ikGoals.TryGetValue(goal, out var g) ? g.weight : 0f;
        public void SetIKHintPosition(AvatarIKHint hint, Vector3 hintPosition) => _ikHints[hint] = (hintPosition, _ikHints.TryGetValue(hint, out var h) ? h.weight : 0f);
        public void SetIKHintPositionWeight(AvatarIKHint hint, float value) => _ikHints[hint] = (_ikHints.TryGetValue(hint, out var h) ? h.position : default, value);
        public void SetLookAtPosition(Vector3 lookAtPosition) => this.lookAtPosition = lookAtPosition;
        public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) => lookAtWeight = weight;
    }
}
