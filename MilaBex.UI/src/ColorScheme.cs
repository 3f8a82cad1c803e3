/*
 * Names the two colour schemes, light and dark.
 */
namespace MilaBex.UI
{
    public enum ColorScheme
    {
        Light,
        Dark
    }
}
