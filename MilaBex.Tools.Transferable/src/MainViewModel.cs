/*
 * Root view model of the transferable tool. It holds the scene references the views bind to
 * (cameras, render texture manager, 3D event system and preview model objects) and raises a change
 * notification from each settable property. It creates the settings, generation, fitting and
 * migration panel view models, passing itself to each, and tracks which one is active. Setting
 * MainCameraRenderTextureManager also pushes the manager into the composition renderer passed in
 * by the caller.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Tools.Transferable.Component;
using MilaBex.Tools.Transferable.View;
using MilaBex.Tools.Transferable.ViewModel;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.GenericCamera;
using CyveZo.Editing;
using MultipleRenderTextureCamera = MilaBex.UI.GenericCamera.MultipleRenderTextureCamera;
using CyveZoModelUpdater = MilaBex.Tools.Transferable.Component.CyveZoModelUpdater;

namespace MilaBex.Tools.Transferable
{
    /// <summary>
    /// Settable properties store the new value and then raise OnPropertyChanged. None of them
    /// compare with the old value first, so assigning the same value still notifies.
    /// </summary>
    public sealed class MainViewModel : ViewModelBase
    {
        public PreviewModelTransform PreviewModelTransform
        {
            get => _previewModelTransform;
            set
            {
                _previewModelTransform = value;
                OnPropertyChanged(nameof(PreviewModelTransform));
            }
        }
        
        private PreviewModelTransform _previewModelTransform = default;
        
        public Camera MainCamera
        {
            // Unity's == reports a destroyed object as null. This turns such a destroyed reference
            // into a real null, so that C# null checks made by callers behave correctly. The same
            // pattern is used for PreviewModelOrigin and PreviewModelUpdater.
            get => _mainCamera == null ? null : _mainCamera;
            set
            {
                _mainCamera = value;
                OnPropertyChanged(nameof(MainCamera));
            }
        }
        
        private Camera _mainCamera = null;

        public SettingsViewModel Settings { get; }

        public MultipleRenderTextureCamera AvatarCamera { get; }
        
        public RuntimeAnimatorController AnimatorController { get; }

        private readonly CompositionRenderer _compositionRenderer;

        /// <summary>
        /// The limit is 2048 * 2048 = 4,194,304 pixels.
        /// </summary>
        public CameraTargetTextureProvider CameraTargetTextureProvider { get; } =
            new CameraTargetTextureProvider(maxNumPixels: 2048 * 2048);
        
        /// <summary>
        /// The composition renderer is updated before listeners are notified, so handlers of this
        /// change already see the new manager in the renderer.
        /// </summary>
        public RenderTextureManager MainCameraRenderTextureManager
        {
            get => _mainCameraRenderTextureManager;
            set
            {
                _mainCameraRenderTextureManager = value;
                UpdateCompositionRenderer();
                OnPropertyChanged(nameof(MainCameraRenderTextureManager));
            }
        }

        private RenderTextureManager _mainCameraRenderTextureManager = null;

        private void UpdateCompositionRenderer()
        {
            // Always a one-element array. If the manager is unset, the element is null.
            _compositionRenderer.RenderTextureManagers = new[]
            {
                _mainCameraRenderTextureManager,
            };
        }
        
        public EventSystem3D EventSystem3D
        {
            get => _eventSystem3d;
            set
            {
                _eventSystem3d = value;
                OnPropertyChanged(nameof(EventSystem3D));
            }
        }

        private EventSystem3D _eventSystem3d = null;

        public bool PreviewUpdateEnabled
        {
            get => _previewUpdateEnabled;
            set
            {
                _previewUpdateEnabled = value;
                OnPropertyChanged(nameof(PreviewUpdateEnabled));
            }
        }

        private bool _previewUpdateEnabled = false;

        public Context PreviewContext
        {
            get => _previewContext;
            set
            {
                _previewContext = value;
                OnPropertyChanged(nameof(PreviewContext));
            }
        }
        
        // 変更はほぼ無さそう
        public Transform PreviewModelOrigin
        {
            get => _previewModelOrigin == null ? null : _previewModelOrigin;
            set
            {
                _previewModelOrigin = value;
                OnPropertyChanged(nameof(PreviewModelOrigin));
            }
        }

        public CyveZoModelUpdater PreviewModelUpdater
        {
            get => _previewModelUpdater == null ? null : _previewModelUpdater;
            set
            {
                _previewModelUpdater = value;
                OnPropertyChanged(nameof(PreviewModelUpdater));
            }
        }

        private Context _previewContext = null;

        private Transform _previewModelOrigin = null;

        private CyveZoModelUpdater _previewModelUpdater = null;
        
        private readonly SettingsPanelViewModel _settingsPanel;

        private readonly GenerationPanelViewModel _generationPanel;

        private readonly FittingPanelViewModel _fittingPanel;

        private readonly MigrationPanelViewModel _migrationPanel;

        private readonly PanelViewModelBase[] _panels;

        public IReadOnlyCollection<PanelViewModelBase> Panels => _panels;

        private PanelViewModelBase _activePanel;

        /// <summary>
        /// ActivePanels is derived from _activePanel, so both notifications are raised on every
        /// change.
        /// </summary>
        public PanelViewModelBase ActivePanel
        {
            get => _activePanel;
            set
            {
                _activePanel = value;
                OnPropertyChanged(nameof(ActivePanel));
                OnPropertyChanged(nameof(ActivePanels));
            }
        }
        
        /// <summary>
        /// Builds a new one-element array on each read, wrapping the active panel for bindings that
        /// expect a collection.
        /// </summary>
        public IReadOnlyCollection<PanelViewModelBase> ActivePanels => new []{_activePanel};

        /// <summary>
        /// Each panel receives this view model while it is still being constructed, before _panels
        /// and _activePanel are assigned.
        /// </summary>
        public MainViewModel(
            BindableResources resources,
            CompositionRenderer compositionRenderer,
            MultipleRenderTextureCamera avatarCamera,
            RuntimeAnimatorController animatorController)
            : base(resources)
        {
            _compositionRenderer = compositionRenderer;
            Settings = new SettingsViewModel(resources);
            AvatarCamera = avatarCamera;
            AnimatorController = animatorController;
            _settingsPanel = new SettingsPanelViewModel(resources, this);
            _generationPanel = new GenerationPanelViewModel(resources, this);
            _migrationPanel = new MigrationPanelViewModel(resources, this);
            _fittingPanel = new FittingPanelViewModel(resources, this);
            
            // Fixes the panel order exposed through Panels.
            _panels = new PanelViewModelBase[]
            {
                _settingsPanel,
                _generationPanel,
                _fittingPanel,
                _migrationPanel,
            };
            // Assigned to the field directly, so no change notification is raised for the starting
            // panel.
            _activePanel = _settingsPanel;
        }
    }
}
