/*
 * Fires a shortcut on the frame a key is released, judging a required modifier by its release
 * rather than by being held, so it must go up in the same frame as the key.
 */
using UnityEngine;

namespace MilaBex.UI.Shortcut
{
    public sealed class HotKeyUp : IShortcutTrigger
    {
        private readonly ModifierPattern _modifierPattern;
        private readonly KeyCode _key;

        public HotKeyUp(KeyCode key)
        {

            _modifierPattern = ModifierPattern.DontCare;
            _key = key;
        }

        public HotKeyUp(ModifierPattern modifierPattern, KeyCode key)
        {

            _modifierPattern = modifierPattern;
            _key = key;
        }

        public bool Check(CachedKeyInput cachedKeyInput, ModifierState currentModifierState)
        {
            var altChange = !cachedKeyInput.GetKey(KeyCode.LeftAlt) && cachedKeyInput.GetKeyUp(KeyCode.RightAlt);
            var altMatch = cachedKeyInput.GetKeyUp(KeyCode.LeftAlt) && !cachedKeyInput.GetKey(KeyCode.RightAlt);

            // Only a True requirement is tested; False and DontCare let any modifier state
            // through, and the passed ModifierState is not read. It passes when the right key goes
            // up while the left is not held, or the reverse.
            var altOk = _modifierPattern.alt != KeyPattern.True || altChange || altMatch;

            var shiftChange = !cachedKeyInput.GetKey(KeyCode.LeftShift) && cachedKeyInput.GetKeyUp(KeyCode.RightShift);
            var shiftMatch = cachedKeyInput.GetKeyUp(KeyCode.LeftShift) && !cachedKeyInput.GetKey(KeyCode.RightShift);

            var shiftOk = _modifierPattern.shift != KeyPattern.True || shiftChange || shiftMatch;


            var ctrlChange = !cachedKeyInput.GetKey(KeyCode.LeftControl) && cachedKeyInput.GetKeyUp(KeyCode.RightControl);
            var ctrlMatch = cachedKeyInput.GetKeyUp(KeyCode.LeftControl) && !cachedKeyInput.GetKey(KeyCode.RightControl);

            var ctrlOk = _modifierPattern.ctrl != KeyPattern.True || ctrlChange || ctrlMatch;

            // Example with ctrl True and key S: releasing LeftControl and S together, RightControl
            // up, gives true; releasing S while LeftControl is still held gives false.
            return altOk && shiftOk && ctrlOk && cachedKeyInput.GetKeyUp(_key);
        }
    }
}
