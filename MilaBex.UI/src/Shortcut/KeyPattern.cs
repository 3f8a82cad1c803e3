/*
 * A three-state pattern: don't care, false or true.
 */
namespace MilaBex.UI.Shortcut
{
    public enum KeyPattern
    {
        DontCare,
        False,
        True
    }
}
