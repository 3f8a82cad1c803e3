/*
 * Fires a shortcut on the frame a key goes down, if the held modifiers fit the pattern; the
 * one-argument constructor accepts any modifiers.
 */
using UnityEngine;

namespace MilaBex.UI.Shortcut
{
    public sealed class HotKeyDown : IShortcutTrigger
    {
        private readonly ModifierPattern _modifierPattern;
        private readonly KeyCode _key;

        public HotKeyDown(KeyCode key)
        {

            _modifierPattern = ModifierPattern.DontCare;
            _key = key;
        }

        public HotKeyDown(ModifierPattern modifierPattern, KeyCode key)
        {

            _modifierPattern = modifierPattern;
            _key = key;
        }

        public bool Check(CachedKeyInput cachedKeyInput, ModifierState currentModifierState)
        {
            // The modifier test runs first, so the cached key is not queried when it fails.
            return _modifierPattern.Match(currentModifierState) && cachedKeyInput.GetKeyDown(_key);
        }
    }
}
