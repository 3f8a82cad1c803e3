/*
 * Describes adjustable parameters for display. Every kind carries a display name and translation
 * key; single kinds add one key, and combined kinds add a negative and a positive key.
 */
namespace MilaBex.Studio.ModelPresetsSelector
{
    public abstract class ParameterModel
    {
        public string displayName;
        public string translationKey;

        public ParameterModel(string displayName, string translationKey)
        {
            this.displayName = displayName;
            this.translationKey = translationKey;
        }
    }

    /// <summary>
    /// One parameter addressed by a single key.
    /// </summary>
    public sealed class SingleParameterModel : ParameterModel
    {
        public string key;

        public SingleParameterModel(string displayName, string key, string translationKey) : base(displayName,
            translationKey)
        {
            this.key = key;
        }
    }

    /// <summary>
    /// Same shape as SingleParameterModel; only the type tells a blend-shape key apart from a plain
    /// parameter key.
    /// </summary>
    public sealed class SingleBlendShapeParameterModel : ParameterModel
    {
        public string key;

        public SingleBlendShapeParameterModel(string displayName, string key, string translationKey)
            : base(displayName, translationKey)
        {
            this.key = key;
        }
    }

    /// <summary>
    /// One display entry driven by two keys, a negative one and a positive one.
    /// </summary>
    public sealed class CombinedParameterModel : ParameterModel
    {
        public string negativeKey;
        public string positiveKey;

        public CombinedParameterModel(string displayName, string negativeKey, string positiveKey, string translationKey) :
            base(displayName, translationKey)
        {
            this.negativeKey = negativeKey;
            this.positiveKey = positiveKey;
        }
    }

    /// <summary>
    /// Two-key counterpart of SingleBlendShapeParameterModel; its fields match
    /// CombinedParameterModel, and the type marks the keys as blend shapes.
    /// </summary>
    public sealed class CombinedBlendShapeParameterModel : ParameterModel
    {
        public string negativeKey;
        public string positiveKey;

        public CombinedBlendShapeParameterModel(string displayName, string negativeKey, string positiveKey,
            string translationKey) : base(displayName, translationKey)
        {
            this.negativeKey = negativeKey;
            this.positiveKey = positiveKey;
        }
    }
}
