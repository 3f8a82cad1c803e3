/*
 * Pairs a modifier pattern with one key to form a shortcut trigger. Check succeeds only when the
 * pattern matches the current modifier state and the key is held, and the key state is read
 * through the shared cache.
 */
namespace MilaBex.UI.Shortcut
{
    // ゲーム内キーボードショートカットに使う
    public sealed class HotKey : IShortcutTrigger
    {
        private readonly ModifierPattern _modifierPattern;
        private readonly UnityEngine.KeyCode _key;

        public HotKey(UnityEngine.KeyCode key)
        {
            _modifierPattern = ModifierPattern.DontCare;
            _key = key;
        }

        public HotKey(ModifierPattern modifierPattern, UnityEngine.KeyCode key)
        {
            _modifierPattern = modifierPattern;
            _key = key;
        }

        public bool Check(CachedKeyInput cachedKeyInput, ModifierState currentModifierState)
        {
            // The && short-circuits, so the key is not queried, and not cached, when the modifiers
            // don't match.
            return _modifierPattern.Match(currentModifierState) && cachedKeyInput.GetKey(_key);
        }
    }
}
