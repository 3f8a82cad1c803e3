/*
 * Builds a shortcut table that binds the W, E and R key-down hotkeys to the translate, rotate and
 * scale gizmo modes of one caller-supplied target. Modifier keys are ignored. Each handler reads
 * the target's IsActive when the key fires, so an inactive target keeps its current mode.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio.AccessoryEditor
{
    public class GizmoModeShortcutHelper
    {
        public interface IGizmoModeShortcutChangeable
        {
            void SetGizmoMode(GizmoMode gizmoMode);
            bool IsActive { get; }
        }

        public static Dictionary<IShortcutTrigger, System.Action> CreateGizmoModeShortcutHandler(IGizmoModeShortcutChangeable shortcutChangeable)
        {
            return new Dictionary<IShortcutTrigger, System.Action>
            {
                { new HotKeyDown(ModifierPattern.DontCare, KeyCode.W), () => { if (shortcutChangeable.IsActive) shortcutChangeable.SetGizmoMode(GizmoMode.Translate); } },
                { new HotKeyDown(ModifierPattern.DontCare, KeyCode.E), () => { if (shortcutChangeable.IsActive) shortcutChangeable.SetGizmoMode(GizmoMode.Rotate); } },
                { new HotKeyDown(ModifierPattern.DontCare, KeyCode.R), () => { if (shortcutChangeable.IsActive) shortcutChangeable.SetGizmoMode(GizmoMode.Scale); } }
            };
        }
    }
}
