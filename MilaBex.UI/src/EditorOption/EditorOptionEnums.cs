/*
 * Option values for editor theme, language, preview quality and agreement acceptance.
 */
namespace MilaBex.UI.EditorOption
{
    public enum ThemeMode
    {
        Light,
        Dark
    }

    public enum LanguageMode
    {
        Ja,
        En
    }

    public enum PreviewQuality
    {
        Normal,
        High
    }

    public enum AllAgreementsAreAccepted
    {
        NotAccepted,
        OK
    }
}
