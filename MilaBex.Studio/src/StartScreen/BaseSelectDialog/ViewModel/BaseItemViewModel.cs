/*
 * One choice in the base selection dialog. It holds the localized name and thumbnail shown in the
 * list, plus a preset pattern and variant type that it passes back to the owning dialog when
 * chosen.
 */
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.Studio.StartScreen.BaseSelectDialog.ViewModel {
    public sealed class BaseItemViewModel : ViewModelBase {
        /// <summary>
        /// The owning dialog, whose LoadAndDismiss is called on selection.
        /// </summary>
        private readonly BaseSelectDialogViewModel _baseSelectDialogViewModel;
        private readonly string _presetPattern;
        private readonly string _modelVariantType;
        private readonly MainActionHandler _mainActionHandler;

        public string TranslatedDisplayName { get; }
        public Sprite Thumbnail { get; }

        public BaseItemViewModel(
            BindableResources resources, BaseSelectDialogViewModel baseSelectDialogViewModel,
            string translatedDisplayName,
            string presetPattern, string modelVariantType, Sprite thumbnail,
            MainActionHandler mainActionHandler
        ) : base(resources) {
            _baseSelectDialogViewModel = baseSelectDialogViewModel;
            _presetPattern = presetPattern;
            _modelVariantType = modelVariantType;
            TranslatedDisplayName = translatedDisplayName;
            Thumbnail = thumbnail;
            _mainActionHandler = mainActionHandler;
        }

        public void Select() {
            // 新規作成で不要になったファイルは保存し直さなくても削除できるので先にフラグを立てておく
            _mainActionHandler.IsUnSaved = true;
            // The dialog starts a new current file from these two strings, then closes itself.
            _baseSelectDialogViewModel.LoadAndDismiss(_presetPattern, _modelVariantType);
        }
    }
}
