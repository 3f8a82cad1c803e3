/*
 * Describes one shape parameter: its category, its translated name, its value range, and
 * engine-backed get and set.
 */
namespace MilaBex.Studio.ShapeParameter
{
    public interface IShapeParameter
    {
        string CategoryTranslationKey { get; }
        string TranslatedDisplayName { get; }
        float MinValue { get; }
        float MaxValue { get; }
        float GetValue(Engine.Model engine);
        void SetValue(Engine.Model engine, float value);
        void UpdateTranslatedDisplayName();
    }
}
