/*
 * Collects the objects that many screens share. The constructor builds an overlay manager, the 3D
 * view model, the screen navigation and color palette view models, and a shortcut handler. It
 * keeps the injected providers, the hub connection and the tablet plugin as get-only properties.
 * Scene objects such as the model origins and updaters, the main camera and the avatar camera
 * positions arrive later through setters that raise change notifications. Two events pass idle
 * detection and clicks on empty 3D space to any subscribers.
 */
using UnityEngine;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Dialog;
using MilaBex.Studio.HubConnection;
using MilaBex.Studio.MessageOverlay;
using MilaBex.Studio.Progress;
using MilaBex.Studio.Thumbnail;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio
{
    /// <summary>
    /// Shared hub for scene objects, cameras, overlays, providers and screen navigation, and relay
    /// for idle and empty-click events.
    /// </summary>
    public sealed class GlobalBus : ViewModelBase
    {
        public delegate void IdleDetectHandler(IdleDetector.IdleDetectEventArgs idleDetectEventArgs);

        /// <summary>
        /// Code outside this class can only subscribe to this event, so anything that detects
        /// idleness raises it by calling InvokeOnIdleDetect.
        /// </summary>
        public event IdleDetectHandler IdleDetect;

        public delegate void PointerClickNotHit3DHandler(EventSystem3D.PointerInfo pointerInfo);

        /// <summary>
        /// The same pattern as IdleDetect applies here: outside code subscribes, and raises the
        /// event only through InvokePointerClickNotHit3D.
        /// </summary>
        public event PointerClickNotHit3DHandler PointerClickNotHit3D;

        /// <summary>
        /// Raises IdleDetect to its current subscribers; with no subscribers nothing happens.
        /// </summary>
        public void InvokeOnIdleDetect(IdleDetector.IdleDetectEventArgs idleDetectEventArgs)
        {
            IdleDetect?.Invoke(idleDetectEventArgs);
        }

        /// <summary>
        /// Relays a click that hit no 3D object, so subscribers can react to clicks on empty space.
        /// </summary>
        public void InvokePointerClickNotHit3D(EventSystem3D.PointerInfo pointerInfo)
        {
            PointerClickNotHit3D?.Invoke(pointerInfo);
        }

        /// <summary>
        /// Built once in the constructor from mainViewModel and never replaced, so subscribers can
        /// keep a reference to it.
        /// </summary>
        public OverlayManager OverlayManager { get; }
        public Common3DViewModel Common3D { get; }

        /// <summary>
        /// The readonly modifier fixes only the reference, so whoever holds the handler can still
        /// change what it contains.
        /// </summary>
        public readonly ShortcutHandler mainShortcutHandler;

        /// <summary>
        /// Every child view model is created with mainViewModel.Resources, the same resources the
        /// bus passes to its base. No argument is checked for null, so each provider is stored as
        /// given.
        /// </summary>
        public GlobalBus(
            MainViewModel mainViewModel,
            IContextMenuProvider contextMenuProvider,
            IPopupProvider popupProvider,
            IProgressProvider progressProvider,
            IDialogProvider dialogProvider,
            IMessageOverlayProvider messageOverlayProvider,
            IHubConnection hubConnection,
            UnityTablet.UnityTabletPlugin unityTabletPlugin
        ) : base(mainViewModel.Resources)
        {
            OverlayManager = new OverlayManager(mainViewModel);
            Common3D = new Common3DViewModel(mainViewModel.Resources);
            ScreenNavigation = new ScreenNavigationViewModel(mainViewModel.Resources);
            ColorPalette = new ColorPaletteViewModel(mainViewModel.Resources);
            // Created with no arguments, so it starts with whatever defaults ShortcutHandler has.
            mainShortcutHandler = new ShortcutHandler();
            ContextMenuProvider = contextMenuProvider;
            PopupProvider = popupProvider;
            ProgressProvider = progressProvider;
            DialogProvider = dialogProvider;
            MessageOverlayProvider = messageOverlayProvider;
            HubConnection = hubConnection;
            UnityTabletPlugin = unityTabletPlugin;
        }

        public Transform ModelOrigin
        {
            get
            {
                // The Unity == operator treats destroyed objects as null, so this returns a real
                // null instead of a destroyed wrapper and `?.` on the result is safe. The same
                // pattern is used for the other scene-object properties below.
                if (_modelOrigin == null)
                    return null;
                return _modelOrigin;
            }
            set
            {
                // No equality check comes first, so every assignment raises PropertyChanged,
                // including one that sets the same transform again or sets null.
                _modelOrigin = value;
                OnPropertyChanged(nameof(ModelOrigin));
            }
        }
        
        /// <summary>
        /// The preview slots are separate fields, so setting this property leaves
        /// PreviewModelUpdater unchanged, and the reverse holds too.
        /// </summary>
        public Component.CyveZoModelUpdater ModelUpdater
        {
            get
            {
                if (_modelUpdater == null)
                    return null;
                return _modelUpdater;
            }
            set
            {
                _modelUpdater = value;
                OnPropertyChanged(nameof(ModelUpdater));
            }
        }

        public Transform PreviewModelOrigin
        {
            get
            {
                if (_previewModelOrigin == null)
                    return null;
                return _previewModelOrigin;
            }
            set
            {
                _previewModelOrigin = value;
                OnPropertyChanged(nameof(PreviewModelOrigin));
            }
        }

        public Component.CyveZoModelUpdater PreviewModelUpdater
        {
            get
            {
                if (_previewModelUpdater == null)
                    return null;
                return _previewModelUpdater;
            }
            set
            {
                _previewModelUpdater = value;
                OnPropertyChanged(nameof(PreviewModelUpdater));
            }
        }

        /// <summary>
        /// If the assigned camera is destroyed, this getter returns null before any new camera is
        /// assigned.
        /// </summary>
        public Camera MainCamera
        {
            get
            {
                if (_mainCamera == null)
                    return null;
                return _mainCamera;
            }
            set
            {
                _mainCamera = value;
                OnPropertyChanged(nameof(MainCamera));
            }
        }

        /// <summary>
        /// The == null check filters destroyed objects only when AvatarCameraPosition is a Unity
        /// object. Otherwise the getter just returns the field.
        /// </summary>
        public AvatarCameraPosition EditAvatarCameraPosition
        {
            get
            {
                if (_editAvatarCameraPosition == null)
                    return null;
                return _editAvatarCameraPosition;
            }
            set
            {
                _editAvatarCameraPosition = value;
                OnPropertyChanged(nameof(EditAvatarCameraPosition));
            }
        }

        public AvatarCameraPosition PhotoBoothAvatarCameraPosition
        {
            get
            {
                if (_photoBoothAvatarCameraPosition == null)
                    return null;
                return _photoBoothAvatarCameraPosition;
            }
            set
            {
                _photoBoothAvatarCameraPosition = value;
                OnPropertyChanged(nameof(PhotoBoothAvatarCameraPosition));
            }
        }
        
        /// <summary>
        /// Fixed at construction, with no setter or change notification.
        /// </summary>
        public UnityTablet.UnityTabletPlugin UnityTabletPlugin { get; }

        /// <summary>
        /// Public field with no change notification, unlike the properties in this class.
        /// </summary>
        public ColorPaletteViewModel ColorPalette;

        public IContextMenuProvider ContextMenuProvider { get; }
        public IPopupProvider PopupProvider { get; }
        public IProgressProvider ProgressProvider { get; }
        public IDialogProvider DialogProvider { get; }
        public IMessageOverlayProvider MessageOverlayProvider { get; }

        /// <summary>
        /// Builds a new provider from the current ModelUpdater on each call, so create it after
        /// ModelUpdater has been assigned.
        /// </summary>
        public IThumbnailProvider CreateThumbnailProvider()
        {
            // The updater is read through the property getter, so a destroyed updater reaches the
            // new provider as null.
            return new ThumbnailProvider(ModelUpdater);
        }

        /// <summary>
        /// Created in the constructor with the shared resources, and it cannot be replaced
        /// afterwards.
        /// </summary>
        public ScreenNavigationViewModel ScreenNavigation { get; }

        public IHubConnection HubConnection { get; }

        /// <summary>
        /// These fields may still hold destroyed Unity objects, so read them through the properties
        /// to get a real null instead.
        /// </summary>
        private Transform _modelOrigin;
        private Component.CyveZoModelUpdater _modelUpdater;
        private Transform _previewModelOrigin;
        private Component.CyveZoModelUpdater _previewModelUpdater;
        private Camera _mainCamera;
        private AvatarCameraPosition _editAvatarCameraPosition;
        private AvatarCameraPosition _photoBoothAvatarCameraPosition;
    }
}
