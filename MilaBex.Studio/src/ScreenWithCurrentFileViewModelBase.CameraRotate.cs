/*
 * Builds a shortcut handler that maps eight unmodified keypad keys to camera rotation modes for
 * one avatar camera position. Each binding calls RotateCamera with its mode when the key goes
 * down.
 */
using UnityEngine;
using MilaBex.UI.Component;
using MilaBex.UI.Shortcut;
using CameraRotationMode = MilaBex.UI.Component.AvatarCameraPosition.CameraRotationMode;

namespace MilaBex.Studio
{
    public abstract partial class ScreenWithCurrentFileViewModelBase
    {
        /// <summary>
        /// Keypad views of the given camera: 1 front, 3 right, 7 top, 9 reverse, and 8/4/6/2 turn
        /// it up, left, right and down.
        /// </summary>
        protected ShortcutHandler CreateBaseShortcutHandlerCameraRotate(AvatarCameraPosition avatarCameraPosition)
        {
            var shortcutHandler = new ShortcutHandler();
            // Every binding goes through this local helper, so all share one shape. The closure
            // captures avatarCameraPosition and mode, so a later key press uses the values given
            // here.
            void Bind(KeyCode key, CameraRotationMode mode) =>
                shortcutHandler.Bind(new HotKeyDown(ModifierPattern.NoModifier, key), () =>
                {
                    // The null check runs on each key press, not once at build time, so with a
                    // null position every binding does nothing.
                    if (avatarCameraPosition != null)
                        RotateCamera(mode, avatarCameraPosition);
                });

            Bind(KeyCode.Keypad1, CameraRotationMode.Front);
            Bind(KeyCode.Keypad3, CameraRotationMode.Right);
            Bind(KeyCode.Keypad7, CameraRotationMode.Top);
            Bind(KeyCode.Keypad9, CameraRotationMode.Reverse);
            Bind(KeyCode.Keypad8, CameraRotationMode.RotateUp);
            Bind(KeyCode.Keypad4, CameraRotationMode.RotateLeft);
            Bind(KeyCode.Keypad6, CameraRotationMode.RotateRight);
            Bind(KeyCode.Keypad2, CameraRotationMode.RotateDown);
            return shortcutHandler;
        }
    }
}
