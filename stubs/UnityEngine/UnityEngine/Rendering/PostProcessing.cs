// Stand-in for Unity's post-processing stack: volumes, profiles and effect settings keep their values; no effect is applied.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering.PostProcessing
{
    public class ParameterOverride<T>
    {
        public bool overrideState;
        public T value;
        public void Override(T x) { overrideState = true; value = x; }
        public static implicit operator T(ParameterOverride<T> prop) => prop.value;
    }

    public sealed class BoolParameter : ParameterOverride<bool> { }
    public sealed class FloatParameter : ParameterOverride<float> { }
    public sealed class ColorParameter : ParameterOverride<Color> { }

    public class PostProcessEffectSettings : ScriptableObject
    {
        public BoolParameter enabled = new BoolParameter { value = true };
    }

    public sealed class Bloom : PostProcessEffectSettings
    {
        public FloatParameter intensity = new FloatParameter();
        public FloatParameter softKnee = new FloatParameter { value = 0.5f };
        public ColorParameter color = new ColorParameter { value = Color.white };
    }

    public sealed class ColorGrading : PostProcessEffectSettings
    {
        public FloatParameter temperature = new FloatParameter();
        public FloatParameter tint = new FloatParameter();
        public FloatParameter hueShift = new FloatParameter();
        public FloatParameter saturation = new FloatParameter();
        public FloatParameter contrast = new FloatParameter();
        public ColorParameter colorFilter = new ColorParameter { value = Color.white };
    }

    public sealed class PostProcessProfile : ScriptableObject
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            // OfType also matches subclasses, so asking for PostProcessEffectSettings itself gives
            // the first setting in the list. The post-processing stack's TryGetSettings matches
            // the exact type only, so it returns false for that request.
            outSetting = settings.OfType<T>().FirstOrDefault();
            return outSetting != null;
        }
    }

    public sealed class PostProcessVolume : MonoBehaviour
    {
        public bool isGlobal;
        public float priority;
        public PostProcessProfile profile { get; set; }
    }

    public sealed class PostProcessResources : ScriptableObject { }

    public sealed class PostProcessLayer : MonoBehaviour
    {
        public LayerMask volumeLayer;
        public Transform volumeTrigger;
        internal PostProcessResources resources;
        public void Init(PostProcessResources resources) => this.resources = resources;
    }

    public sealed class PostProcessManager
    {
        public static PostProcessManager instance { get; } = new PostProcessManager();

        /// <summary>A global volume on its own object, on the given layer, holding the given settings.</summary>
        public PostProcessVolume QuickVolume(int layer, float priority, params PostProcessEffectSettings[] settings)
        {
            var go = new GameObject { name = "Quick Volume", layer = layer };
            var volume = go.AddComponent<PostProcessVolume>();
            volume.priority = priority;
            volume.isGlobal = true;
            volume.profile = ScriptableObject.CreateInstance<PostProcessProfile>();
            volume.profile.settings.AddRange(settings);
            return volume;
        }
    }
}
