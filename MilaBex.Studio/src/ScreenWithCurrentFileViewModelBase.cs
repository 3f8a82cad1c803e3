/*
 * Base view model for screens that carry a CurrentFileViewModel and the GlobalBus, and that can
 * remove themselves from screen navigation and zoom the avatar camera by keyboard. Two shortcut
 * builders each start from the camera-rotate handler for one camera position on the GlobalBus, the
 * edit-mode one or the photo-booth one, and bind Ctrl-held keys to zoom in and out on that same
 * position. Each zoom step is scaled by the current frame's Time.deltaTime.
 */
using System;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.Shortcut;
using Object = UnityEngine.Object;
using Time = UnityEngine.Time;

namespace MilaBex.Studio
{
    public abstract partial class ScreenWithCurrentFileViewModelBase : ScreenViewModelBase
    {
        public CurrentFileViewModel CurrentFile { get; }
        public GlobalBus GlobalBus { get; }

        protected ScreenWithCurrentFileViewModelBase(BindableResources resources, CurrentFileViewModel currentFile, GlobalBus globalBus)
            : base(resources)
        {
            this.CurrentFile = currentFile;
            this.GlobalBus = globalBus;
        }

        /// <summary>
        /// Hands this instance to the GlobalBus navigation, so the screen removed is this one.
        /// </summary>
        public void PopScreen()
        {
            this.GlobalBus.ScreenNavigation.Pop(this);
        }

        /// <summary>
        /// Ctrl plus any of four keys zooms in, and Ctrl plus minus or keypad minus zooms out, all
        /// on the edit-mode camera position that the rotate handler was built for.
        /// </summary>
        protected ShortcutHandler CreateBaseShortcutHandlerEditMode()
        {
            var shortcutHandler = CreateBaseShortcutHandlerCameraRotate(GlobalBus.EditAvatarCameraPosition);
            return shortcutHandler
                .Bind(new IShortcutTrigger[] {
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.Semicolon),  //+
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.Equals),     //+
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.UpArrow),    //+
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.KeypadPlus), //+
                }, ZoomInEditMode)
                .Bind(new IShortcutTrigger[] {
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.Minus),      //Óiá
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.KeypadMinus),//Óiá
                }, ZoomOutEditMode);
        }

        /// <summary>
        /// Same key layout as the edit-mode builder, but rotate and zoom both act on the
        /// photo-booth camera position.
        /// </summary>
        protected ShortcutHandler CreateBaseShortcutHandlerPhotoBooth()
        {
            var shortcutHandler = CreateBaseShortcutHandlerCameraRotate(GlobalBus.PhotoBoothAvatarCameraPosition);
            return shortcutHandler
                .Bind(new IShortcutTrigger[] {
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.Semicolon),  //+
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.Equals),     //+
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.UpArrow),    //+
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.KeypadPlus), //+
                }, ZoomInPhotoBooth)
                .Bind(new IShortcutTrigger[] {
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.Minus),       //Óiá
                new HotKey(ModifierPattern.CtrlLoose, UnityEngine.KeyCode.KeypadMinus), //Óiá
                }, ZoomOutPhotoBooth);
        }

        protected void ZoomInEditMode()
        {
            ZoomIn(GlobalBus.EditAvatarCameraPosition);
        }

        protected void ZoomOutEditMode()
        {
            ZoomOut(GlobalBus.EditAvatarCameraPosition);
        }

        protected void ZoomInPhotoBooth()
        {
            ZoomIn(GlobalBus.PhotoBoothAvatarCameraPosition);
        }

        protected void ZoomOutPhotoBooth()
        {
            ZoomOut(GlobalBus.PhotoBoothAvatarCameraPosition);
        }

        void RotateCamera(AvatarCameraPosition.CameraRotationMode cameraRotationMode,
                          AvatarCameraPosition avatarCameraPosition)
        {
            avatarCameraPosition.RotateAxis(cameraRotationMode);
        }

        /// <summary>
        /// A null camera position is ignored, so zooming before one is set does nothing.
        /// </summary>
        private void ZoomIn(AvatarCameraPosition avatarCameraPosition)
        {
            if (avatarCameraPosition == null)
                return;
            // The step is 20 units per second of frame time: at 60 fps, deltaTime is about 0.0167,
            // giving a step of about 0.33.
            avatarCameraPosition.Zoom(Time.deltaTime * 20f);
        }

        private void ZoomOut(AvatarCameraPosition avatarCameraPosition)
        {
            if (avatarCameraPosition == null)
                return;
            // Same size of step as ZoomIn but negated, so zooming out is the opposite direction.
            avatarCameraPosition.Zoom(-Time.deltaTime * 20f);
        }

        /// <summary>
        /// With popScreen true the screen is popped before onExit runs, so the callback sees the
        /// navigation without this screen; a null onExit is skipped.
        /// </summary>
        public virtual void Exit(bool popScreen = true, Action onExit = null)
        {
            if (popScreen)
                PopScreen();

            onExit?.Invoke();
        }
    }
}
