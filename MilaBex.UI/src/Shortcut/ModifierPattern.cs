/*
 * Describes, for each modifier, whether it must be held, must not be held or is ignored, and tests
 * a ModifierState against that; the static properties are ready-made patterns, each built fresh on
 * every access.
 */
using UnityEngine;

namespace MilaBex.UI.Shortcut
{
    public readonly struct ModifierPattern
    {
        public static ModifierPattern DontCare => new ModifierPattern(KeyPattern.DontCare, KeyPattern.DontCare, KeyPattern.DontCare);
        public static ModifierPattern NoModifier => new ModifierPattern(KeyPattern.False, KeyPattern.False, KeyPattern.False);
        public static ModifierPattern CtrlLoose => new ModifierPattern(KeyPattern.True, KeyPattern.DontCare, KeyPattern.DontCare);
        public static ModifierPattern CtrlStrict => new ModifierPattern(KeyPattern.True, KeyPattern.False, KeyPattern.False);
        
        public static ModifierPattern ShiftLoose => new ModifierPattern(KeyPattern.DontCare, KeyPattern.True, KeyPattern.DontCare);
        public static ModifierPattern ShiftStrict => new ModifierPattern(KeyPattern.False, KeyPattern.True, KeyPattern.False);
        public static ModifierPattern AltLoose => new ModifierPattern(KeyPattern.DontCare, KeyPattern.DontCare, KeyPattern.True);
        public static ModifierPattern AltStrict => new ModifierPattern(KeyPattern.False, KeyPattern.False, KeyPattern.True);
        
        public static ModifierPattern CtrlShiftStrict => new ModifierPattern(KeyPattern.True, KeyPattern.True, KeyPattern.False);

        /// <summary>
        /// Each field holds True, False or DontCare, as interpreted by the private Match.
        /// </summary>
        public readonly KeyPattern ctrl;
        public readonly KeyPattern shift;
        public readonly KeyPattern alt;

        /// <summary>
        /// Argument order is ctrl, shift, alt, and a new preset must follow it; CtrlShiftStrict,
        /// for instance, requires Ctrl and Shift and forbids Alt.
        /// </summary>
        public ModifierPattern(KeyPattern ctrl, KeyPattern shift, KeyPattern alt)
        {

            this.ctrl = ctrl;
            this.shift = shift;
            this.alt = alt;
        }

        /// <summary>
        /// A KeyPattern value outside the three handled ones logs an error and fails the match
        /// instead of throwing.
        /// </summary>
        static bool Match(KeyPattern pattern, bool value)
        {
            switch (pattern)
            {
                case KeyPattern.DontCare:
                    return true;
                case KeyPattern.False:
                    return !value;
                case KeyPattern.True:
                    return value;
            }

            Debug.LogError("Unknown KeyPattern");
            return false;
        }

        /// <summary>
        /// All three modifiers must pass. Example: with Ctrl and Shift held, CtrlStrict fails on
        /// shift because it demands False, while CtrlLoose passes because shift is DontCare.
        /// </summary>
        public bool Match(ModifierState state)
        {
            var ctrlMatch = Match(ctrl, state.ctrl);
            var shiftMatch = Match(shift, state.shift);
            var altMatch = Match(alt, state.alt);

            return ctrlMatch && shiftMatch && altMatch;
        }
    }
}
