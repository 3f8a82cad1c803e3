/*
 * Screen view model for hair bone editing. It borrows the HairEditor from the edit root screen,
 * creates a BoneEditor for it and links the two. Screen activation forwards enter and leave calls
 * to the bone editor. Exit may first offer to save custom items, and it cancels the exit if the
 * user dismisses that offer.
 */
using System;
using Mux;
using UnityEngine;
using MilaBex.Studio.EditRootScreen;
using MilaBex.Studio.HairEditor;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.Saving;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio.HairBoneEditorScreen
{
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        public override ShortcutHandler ShortcutHandler { get; }

        /// <summary>
        /// When null, Exit skips the save prompt and goes straight to popping the screen.
        /// </summary>
        private readonly MultiCustomItemSavingModel? _multiCustomItemSaving;

        public MilaBex.Studio.HairEditor.BoneEditor.ViewModel BoneEditor { get;}
        public MilaBex.Studio.HairEditor.ViewModel HairEditor { get; }

        public ViewModel(
            MilaBex.UI.BindableResources resources,
            CurrentFileViewModel currentFileViewModel,
            GlobalBus globalBus,
            MilaBex.Studio.EditRootScreen.ViewModel editRootScreen,
            MilaBex.Studio.HairEditor.Model model,
            MultiCustomItemSavingModel multiCustomItemSavingModel) : base(resources, currentFileViewModel, globalBus)
        {
            _multiCustomItemSaving = multiCustomItemSavingModel;

            HairEditor = editRootScreen.HairEditor;
            BoneEditor = new MilaBex.Studio.HairEditor.BoneEditor.ViewModel(
                resources, currentFileViewModel, globalBus, model, HairEditor, _multiCustomItemSaving);

            // The hair editor taken from the edit root screen now points at this screen's bone
            // editor.
            HairEditor.BoneEditor = BoneEditor;

            ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerEditMode());
        }

        public override void OnScreenActivate()
        {
            base.OnScreenActivate();

            // The base activation runs before the bone editor is entered, and deactivation runs in
            // the reverse order, so the bone editor is inside the base screen's active span.
            BoneEditor.OnEnterFeature();
        }

        public override void OnScreenDeactivate()
        {
            BoneEditor.OnLeaveFeature();

            base.OnScreenDeactivate();
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// This is async void, so callers cannot await it; onExit is the only signal that the exit
        /// finished.
        /// </summary>
        public override async void Exit(bool popScreen = true, Action? onExit = null)
        {
            if (_multiCustomItemSaving != null)
            {
                // The bone selection is cleared before the save dialog opens.
                BoneEditor.ClearSelection();

                var title = MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.TitleQuitHairBoneEditor;
                var saveTypes = await MilaBex.Studio.EditRootScreen.SaveAsCustomItemDialog.ViewModel
                    .SaveAsCustomItemDialogViewModel
                    .ConfirmSaveCustomItem(Resources, CurrentFile!.Engine.Context, GlobalBus, _multiCustomItemSaving, title);

                // A null result means the save dialog was dismissed. Returning here keeps the
                // screen open and does not invoke onExit.
                if (saveTypes == null)
                {
                    return;
                }

                // Saves the chosen types, using metadata built from the current file's VRoid file
                // metadata and a thumbnail provider from the global bus.
                var saveResults = _multiCustomItemSaving
                    .Save(saveTypes, VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(CurrentFile.model.engine.VRoidFileMetaData), GlobalBus.CreateThumbnailProvider());

                await MilaBex.Studio.EditRootScreen.NewlySavedCustomItemDialog.NewlySavedCustomItemDialogUtil
                    .NotifyNewlySaved(Resources, GlobalBus, saveResults);
            }

			// With popScreen false the screen stack is left alone, but onExit still runs.
			if (popScreen)
			{
				base.PopScreen();
			}

            onExit?.Invoke();
		}
    }
}
