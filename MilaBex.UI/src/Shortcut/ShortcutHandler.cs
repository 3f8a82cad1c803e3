/*
 * Runs keyboard shortcuts on each call to Handle, firing actions or reporting on/off states, and
 * can pass input on down a chain of handlers. Bindings are kept in bind order. Handle checks
 * text-field focus, clears its CachedKeyInput, reads the live modifier state, then runs action
 * entries and state entries. The first handler's cache and modifier state go to each next handler,
 * whose own focus check and cache are not used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace MilaBex.UI.Shortcut
{
    public sealed class ShortcutHandler
    {
        /// <summary>
        /// Handler consulted after this one; null ends the chain.
        /// </summary>
        private readonly ShortcutHandler _nextHandler;
        private readonly List<ActionShortcutEntry> _actionEntries = new List<ActionShortcutEntry>();
        private readonly List<StateShortcutEntry> _stateEntries = new List<StateShortcutEntry>();

        private readonly CachedKeyInput _cachedKeyInput = new CachedKeyInput();

        public ShortcutHandler()
        {
        }

        public ShortcutHandler(ShortcutHandler nextHandler)
        {

            _nextHandler = nextHandler;
        }

        /// <summary>
        /// Each Bind overload returns this, so calls can be chained.
        /// </summary>
        public ShortcutHandler Bind(IShortcutTrigger trigger, Action action)
        {
            return Bind(new[] { trigger }, action);
        }

        public ShortcutHandler Bind(IEnumerable<IShortcutTrigger> triggers, Action action)
        {
            var entry = new ActionShortcutEntry(triggers, action);
            _actionEntries.Add(entry);

            return this;
        }

        /// <summary>
        /// Each pair becomes its own entry, added in the dictionary's enumeration order.
        /// </summary>
        public ShortcutHandler Bind(Dictionary<IShortcutTrigger, Action> triggerSetList)
        {
            foreach (var triggerSet in triggerSetList)
            {
                var trigger = triggerSet.Key;
                var action = triggerSet.Value;

                Bind(new[] { trigger }, action);
            }

            return this;
        }

        public ShortcutHandler BindState(HotKey predicate, Action<bool> stateSetter)
        {
            return BindState(new[] { predicate }, stateSetter);
        }

        public ShortcutHandler BindState(IEnumerable<HotKey> predicates, Action<bool> stateSetter)
        {
            var entry = new StateShortcutEntry(predicates, stateSetter);
            _stateEntries.Add(entry);

            return this;
        }

        public void Handle()
        {
            // While a uGUI InputField is selected nothing runs, so state setters are not called
            // and keep their last value.
            if (!FocusCheck()) return;

            // Cleared once per Handle, before any trigger reads it.
            _cachedKeyInput.Clear();

            var modifierState = ModifierState.GetCurrentModifierState();

            HandleAction(_cachedKeyInput, modifierState);
            HandleState(_cachedKeyInput, modifierState);
        }

        /// <summary>
        /// Entries are tried in bind order and the first matching trigger wins: its action runs,
        /// any exception it throws is only logged, and the method returns without reaching the next
        /// handler. Only when no entry matches does the next handler try.
        /// </summary>
        private void HandleAction(CachedKeyInput cachedKeyInput, ModifierState modifierState)
        {
            foreach (var entry in _actionEntries)
            {
                foreach (var trigger in entry.triggers)
                {
                    if (!trigger.Check(cachedKeyInput, modifierState)) continue;

                    try
                    {
                        entry.action();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogException(ex);
                    }

                    return;
                }
            }

            _nextHandler?.HandleAction(cachedKeyInput, modifierState);
        }

        /// <summary>
        /// Unlike actions, every state entry is called every time, with false when no predicate
        /// holds, and the next handler always runs as well.
        /// </summary>
        private void HandleState(CachedKeyInput cachedKeyInput, ModifierState modifierState)
        {
            foreach (var entry in _stateEntries)
            {
                var enabled = false;

                // (OR参照で)いずれかが有効ならTrue
                foreach (var predicate in entry.predicates)
                {
                    enabled |= predicate.Check(cachedKeyInput, modifierState);
                }

                try
                {
                    entry.stateSetter(enabled);
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
            }

            _nextHandler?.HandleState(cachedKeyInput, modifierState);
        }

        /// <summary>
        /// With no EventSystem or no selected object, shortcuts may run; otherwise the selected
        /// object must lack an InputField component.
        /// </summary>
        private bool FocusCheck()
        {
            var current = EventSystem.current;

            if (current == null) return true;

            var target = current.currentSelectedGameObject;

            return target == null || target.GetComponent<InputField>() == null;
        }

        private readonly struct ActionShortcutEntry
        {
            public readonly IShortcutTrigger[] triggers;
            public readonly Action action;

            public ActionShortcutEntry(IEnumerable<IShortcutTrigger> triggers, Action action)
            {
                // Triggers are copied to an array at bind time; an empty list gives an entry that
                // never fires.
                this.triggers = triggers.ToArray();
                this.action = action;
            }
        }

        private readonly struct StateShortcutEntry
        {
            public readonly HotKey[] predicates;
            public readonly Action<bool> stateSetter;

            public StateShortcutEntry(IEnumerable<HotKey> predicates, Action<bool> stateSetter)
            {
                this.predicates = predicates.ToArray();
                this.stateSetter = stateSetter;
            }
        }
    }
}
