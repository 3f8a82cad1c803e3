/*
 * Fires a shortcut when the cached input string equals a given text and the held modifiers fit the
 * pattern; without a pattern, any modifiers pass.
 */
namespace MilaBex.UI.Shortcut
{
    public sealed class HotKeyString : IShortcutTrigger
    {
        public ModifierPattern modifierPattern;
        public string inputString;

        public HotKeyString(string inputString)
        {

            modifierPattern = ModifierPattern.DontCare;
            this.inputString = inputString;
        }

        public HotKeyString(ModifierPattern modifierPattern, string inputString)
        {

            this.modifierPattern = modifierPattern;
            this.inputString = inputString;
        }

        public bool Check(CachedKeyInput cachedKeyInput, ModifierState currentModifierState)
        {
            // String == is an ordinal comparison, so case matters and the whole string must match,
            // not just part of it.
            return modifierPattern.Match(currentModifierState) && cachedKeyInput.InputString == inputString;
        }
    }
}
