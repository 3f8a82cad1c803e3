/*
 * Holds which of Ctrl, Shift and Alt are down, built from explicit flags, from a list of Modifier
 * values, or from Unity's live keyboard state through GetCurrentModifierState.
 */
using UnityEngine;

namespace MilaBex.UI.Shortcut
{
    public readonly struct ModifierState
    {
        public readonly bool ctrl;
        public readonly bool shift;
        public readonly bool alt;

        public ModifierState(bool ctrl, bool shift, bool alt)
        {
            this.ctrl = ctrl;
            this.shift = shift;
            this.alt = alt;
        }

        /// <summary>
        /// Starts all false and sets each listed modifier; duplicates are harmless, an empty array
        /// gives no modifiers, and an unknown value is logged and skipped.
        /// </summary>
        public ModifierState(Modifier[] modifiers)
        {
            ctrl = false;
            shift = false;
            alt = false;
            foreach (var modifier in modifiers)
            {
                switch (modifier)
                {
                    case Modifier.Ctrl:
                        ctrl = true;
                        break;
                    case Modifier.Shift:
                        shift = true;
                        break;
                    case Modifier.Alt:
                        alt = true;
                        break;
                    default:
                        Debug.LogError("Unknown modifier");
                        break;
                }
            }

            
        }

        /// <summary>
        /// Either the left or the right key counts.
        /// </summary>
        static bool GetCurrentKeyShift()
        {
            return Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
        }

        static bool GetCurrentKeyAlt()
        {
            return Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt);
        }

        /// <summary>
        /// The Command keys also count as Ctrl, so on macOS Cmd satisfies a Ctrl pattern.
        /// </summary>
        static bool GetCurrentKeyCtrl()
        {
            return Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftCommand) || Input.GetKey(KeyCode.RightCommand);
        }

        /// <summary>
        /// Reads Input directly at the moment of the call, not through CachedKeyInput.
        /// </summary>
        public static ModifierState GetCurrentModifierState()
        {
            var ctrl = GetCurrentKeyCtrl();
            var shift = GetCurrentKeyShift();
            var alt = GetCurrentKeyAlt();
            return new ModifierState(ctrl, shift, alt);
        }
    }
}
