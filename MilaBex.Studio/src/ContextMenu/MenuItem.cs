/*
 * Immutable description of one context-menu entry: a translation key for its label, the action run
 * on click, and flags that default to enabled and not careful.
 */
using System;

namespace MilaBex.Studio.ContextMenu
{
    public sealed class MenuItem
    {
        public MenuItem(
            string translationKey,
            Action action,
            bool isEnabled = true,
            bool isCareful = false
        )
        {
            this.translationKey = translationKey;
            this.isEnabled = isEnabled;
            this.isCareful = isCareful;
            this.action = action;
        }

        public readonly string translationKey;
        public readonly bool isEnabled;
        public readonly bool isCareful;
        public readonly Action action;
    }
}
