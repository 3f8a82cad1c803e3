
/*
 * Turns a ThemeMode into its ColorScheme through an indexer: Light gives ColorScheme.Light and
 * Dark gives ColorScheme.Dark.
 */
namespace MilaBex.UI.EditorOption
{
    public sealed class ThemeModeToColorScheme
    {
        /// <summary>
        /// Stateless, so one instance can serve every lookup.
        /// </summary>
        public ColorScheme this[ThemeMode mode]
        {
            get
            {
                switch (mode)
                {
                    case ThemeMode.Light:
                        return ColorScheme.Light;
                    case ThemeMode.Dark:
                        return ColorScheme.Dark;
                    // Unknown theme values render as Light.
                    default:
                        return ColorScheme.Light;
                }
            }
        }
    }
}
