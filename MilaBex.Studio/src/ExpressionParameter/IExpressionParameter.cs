/*
 * A ranged float parameter, read and written on an engine model, with a display name that
 * UpdateTranslatedDisplayName refreshes.
 */
namespace MilaBex.Studio.ExpressionParameter
{
    public interface IExpressionParameter
    {
        string TranslatedDisplayName { get; }
        float MinValue { get; }
        float MaxValue { get; }
        float GetValue(Engine.Model engine);
        void SetValue(Engine.Model engine, float value);
        void UpdateTranslatedDisplayName();
    }
}
