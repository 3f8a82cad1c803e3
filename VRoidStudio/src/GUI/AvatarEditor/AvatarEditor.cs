/*
 * Unity entry point for the editor. On Awake it logs an open-application analytics event,
 * initializes shared singletons, and builds the asset storage, model, photo booth view model and
 * main view model, then attaches the bound main view to its GameObject. The photo booth view model
 * is created first because the main view model takes it, and it receives its progress provider
 * only afterwards. Each frame, Update forwards to the photo booth view model, and on quit the
 * editor options and color history are saved.
 */
namespace VRoidStudio.GUI.AvatarEditor
{
    using System;
    using UnityEngine;
    using UnityEngine.Analytics;
    using MilaBex.UI.ColorHistory;
    using MilaBex.UI.Component;
    using MilaBex.UI.EditorOption;
    using MilaBex.Studio;
    using MilaBex.Studio.Analytics.Events;
    using MilaBex.Studio.ModelPresetsSelector;
    using MilaBex.Studio.PhotoBoothScreen;
    using MilaBex.Studio.StartScreen;
    using MilaBex.UI.Util;
    using MilaBex.UI;
    using CyveZo.AssetStorage;
    using CyveZo.Common;
    using VRoidSDK.OAuth;
    using VRoidStudio.Application.AssetStorage;
    using VRoidStudio.GUI.AvatarEditor.PhotoBooth;
    using static VRoidStudio.GUI.UserControls.Style;
    using Mux.Markup;
    using UnityTablet;
    using VRoidSDK;
    using Resources = VRoidStudio.GUI.UserControls.Style.Resources;

    internal sealed class AvatarEditor : MonoBehaviour
    {
        private MainViewModel _viewModel;

        private PhotoBoothViewModel _instantiatedPhotoBoothViewModel;

        [SerializeField]
        private MultipleRenderTextureCamera avatarCamera;

        [SerializeField]
        private AvatarCameraPosition editAvatarCameraPosition;

        [SerializeField]
        private AvatarCameraPosition photoBoothAvatarCameraPosition;

        [SerializeField]
        private CompositionRenderer compositionRenderer;

        [SerializeField]
        private UnityTabletPlugin unityTabletPlugin;

        [SerializeField]
        private SDKConfiguration sdkConfiguration;

        private WeakReference<MilaBex.Studio.StartScreen.ViewModel> startScreenViewModel;
        
        private void Awake()
        {
            AnalyticsEvent.Custom(EventName.OpenApplication.ToString());
            
            MainThread.Initialize();
            RunInBackgroundUtil.Initialize();

            Authentication.Instance.Init(sdkConfiguration.AuthenticateMetaData);
            EditorOptionManager.Instance.Initialize(Resources.Value);
            ColorHistoryManager.Instance.Initialize();
            
            var bundleAssetStorage = Defaults.CreateBundleAssetStorage();
            var registry = new CustomItemRegistry(bundleAssetStorage.AssetCatalog);
            
            var mainModel = new MainModel(bundleAssetStorage, null, registry);

            _instantiatedPhotoBoothViewModel = new PhotoBoothViewModel(Resources.Value);
            _viewModel = new MainViewModel(
                Resources.Value,
                mainModel,
                compositionRenderer,
                new MilaBex.UI.GenericCamera.MultipleRenderTextureCamera(avatarCamera),
                editAvatarCameraPosition,
                photoBoothAvatarCameraPosition,
                _instantiatedPhotoBoothViewModel, 
                unityTabletPlugin,
                sdkConfiguration
                );

            // This can only happen after the construction above, since the progress provider is
            // read from the main view model.
            _instantiatedPhotoBoothViewModel.Progress = _viewModel.ProgressProviderViewModel;

            new MainTransform {BindingContext = _viewModel}.AddTo(this.gameObject);
            // Unity cancels quitting when any wantsToQuit handler returns false, which allows
            // ConfirmUnSaved to keep the application open.
            UnityEngine.Application.wantsToQuit += _viewModel.ConfirmUnSaved;
        }

        private void Update()
        {
            // The field is set in Awake, which Unity runs before the first Update; if Awake threw
            // before setting it, this dereference fails every frame.
            _instantiatedPhotoBoothViewModel.Update();
        }
        
        /// <summary>
        /// Unity runs this only once quitting goes ahead, so a quit cancelled through wantsToQuit
        /// saves nothing.
        /// </summary>
        private void OnApplicationQuit()
        {
            EditorOptionManager.Instance.Save();
            ColorHistoryManager.Instance.Save();
        }
    }
}
