/*
 * Screen view model for the photo booth. It rebuilds the current file's preview context, attaches
 * a new photo-booth feature view model to the legacy photo-booth view model, and forwards screen
 * activation and deactivation to that legacy view model. Disposing the screen clears the preview
 * context again.
 */
using MilaBex.UI;
using MilaBex.UI.Shortcut;
using MilaBex.Studio.PhotoBooth;
using MilaBex.Studio.UICulture;
using UnityEngine;
using JetBrains.Annotations;
using System.Collections.Generic;

namespace MilaBex.Studio.PhotoBoothScreen
{
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        public override ShortcutHandler ShortcutHandler { get; }

        public IObsoleteLegacyPhotoBoothViewModel ObsoleteLegacyPhotoBoothViewModel { get; }

        public SuffixDictionary Dictionary { get; } = s_dictionary;

        public ViewModel(
            BindableResources resources,
            CurrentFileViewModel currentFile,
            GlobalBus globalBus,
            IObsoleteLegacyPhotoBoothViewModel obsoleteLegacyPhotoBoothViewModel
        ) : base(resources, currentFile, globalBus)
        {
            // Runs before the feature view model is created so that it is built against a fresh
            // preview context.
            currentFile.RecreatePreviewContext();

            ObsoleteLegacyPhotoBoothViewModel = obsoleteLegacyPhotoBoothViewModel;
            ObsoleteLegacyPhotoBoothViewModel.V1PhotoBooth =
                new PhotoBooth.ViewModel(resources, globalBus, currentFile.model,currentFile.PreviewModelTransform, globalBus.ColorPalette);
            // Either Alt key, pressed under the strict Alt modifier pattern, drives the legacy
            // view model's keyboard color-picker flag through the bound state callback.
            ShortcutHandler =
                new ShortcutHandler(CreateBaseShortcutHandlerPhotoBooth())
                    .BindState(new []
                        {
                            new HotKey(ModifierPattern.AltStrict, KeyCode.LeftAlt),
                            new HotKey(ModifierPattern.AltStrict, KeyCode.RightAlt),
                        },
                        value => ObsoleteLegacyPhotoBoothViewModel.IsColorPickerOnByKeyboard = value
                    );
        }

        public override void OnScreenActivate()
        {
            base.OnScreenActivate();
            ObsoleteLegacyPhotoBoothViewModel.OnEditorWindowModeEnter();
            ObsoleteLegacyPhotoBoothViewModel.SelectPhotoBoothMode();
        }

        public override void OnScreenDeactivate()
        {
            // Deactivation mirrors activation in reverse: the legacy view model leaves
            // editor-window mode before the base screen deactivates.
            ObsoleteLegacyPhotoBoothViewModel.OnEditorWindowModeLeave();
            base.OnScreenDeactivate();
        }

        public override void Dispose()
        {
            CurrentFile.ClearPreviewContext();
        }

        private static SuffixDictionary s_dictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel");
    }
}
