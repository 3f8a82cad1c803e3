/*
 * Decides whether a shortcut fires, from cached key input and the current modifier state.
 */
namespace MilaBex.UI.Shortcut
{
    public interface IShortcutTrigger
    {
        bool Check(CachedKeyInput cachedKeyInput, ModifierState currentModifierState);
    }
}
