/*
 * The modifier keys a shortcut can involve: Ctrl, Shift and Alt.
 */
namespace MilaBex.UI.Shortcut
{
    public enum Modifier
    {
        Ctrl,
        Shift,
        Alt
    }
}
