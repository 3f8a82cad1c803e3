/*
 * Builds and shows a dialog that asks which custom item categories to save, and how, and hands the
 * answer back as a task. ConfirmSaveCustomItem reads the temporary update statuses, creates the
 * dialog view model with three actions and a dismiss callback, shows it through the global bus,
 * and returns the pending task. Each category becomes a CategoryOptionViewModel, checked at first
 * only when it was updated. Pressing an action completes the task with a map from each category to
 * that action's save type, or NoSave where unchecked; dismissing completes it with null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MilaBex.Studio.Dialog;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.EditRootScreen.SaveAsCustomItemDialog.View;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.UI;
using MilaBex.UI.Messages;
using CyveZo.Editing;
using Xamarin.Forms;

namespace MilaBex.Studio.EditRootScreen.SaveAsCustomItemDialog.ViewModel
{
    /// <summary>
    /// One checkbox row per category; IsChecked raises change notification so the row can bind
    /// two-way, while the other properties are fixed at construction.
    /// </summary>
    public class CategoryOptionViewModel : ViewModelBase
    {
        public CustomItemCategoryModel Model { get; }
        public bool IsActive { get; }
        public bool IsUpdated { get; }
        public string Text { get; private set; }

        private bool _isChecked;
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        public CategoryOptionViewModel(Context context, CustomItemCategoryModel category, BindableResources resources, bool isActive, bool isUpdated, bool isChecked)
            : base(resources)
        {
            Model = category;
            IsActive = isActive;
            IsUpdated = isUpdated;
            IsChecked = isChecked;
            // A null id means the context has no group of this category's type, so the name lookup
            // is skipped and the label path below is used.
            var groupId = context.GetTransferableGroupIdOfType(Model.TransferableGroupType);
            var groupInfoName = "";
            if (groupId != null)
            {
                groupInfoName = context.GetActiveTransferableGroupInfo(groupId).UserDefinedString;
            }

            // A non-blank user-defined group name wins over the translated label and never gets
            // the update marker.
            if (!string.IsNullOrWhiteSpace(groupInfoName))
            {
                Text = groupInfoName;
            }
            else
            {
                Model.UpdateLanguage();
                // An updated category with label "Hair" shows "Hair*"; an unchanged one shows
                // "Hair".
                Text = IsUpdated ? $"{Model.TranslatedLabel}*" : Model.TranslatedLabel;
            }
        }
    }

    public class SaveAsCustomItemDialogViewModel : ConfirmationDialogViewModelBase
    {
        public IReadOnlyCollection<CategoryOptionViewModel> CategoryOptions { get; }

        public override DataTemplate DialogTemplate { get; } =
            new DataTemplate(typeof(SaveAsCustomItemDialogTransform));

        public SaveAsCustomItemDialogViewModel(BindableResources resources, IEnumerable<ConfirmationAction> dialogActions, Context context, string title, IEnumerable<KeyValuePair<CustomItemCategoryModel, bool>> categoryTemporaryUpdateStatuses, Action dismissCallback)
            : base(resources, dialogActions)
        {
            Title = title;
            DismissCallback = dismissCallback;
            ShowCloseButtonIfAvailable = true;

            var options = new List<CategoryOptionViewModel>();
            foreach (var pair in categoryTemporaryUpdateStatuses)
            {
                var category = pair.Key;
                var isUpdated = pair.Value;
                // Active means the context currently has a group of this category's type, the same
                // test the option uses for its name lookup.
                var isActive = context.GetTransferableGroupIdOfType(category.TransferableGroupType) != null;
                // The updated flag is passed twice, so it both adds the asterisk marker and sets
                // the initial check state.
                options.Add(new CategoryOptionViewModel(context, category, Resources, isActive, isUpdated, isUpdated));
            }

            CategoryOptions = options;
        }

        /// <summary>
        /// With options A checked and B unchecked, GetSaveStatus(Overwrite) gives {A: Overwrite, B:
        /// NoSave}; if two options share a model, the later one's entry replaces the earlier.
        /// </summary>
        public Dictionary<CustomItemCategoryModel, CustomItemSaveType> GetSaveStatus(CustomItemSaveType customItemSaveType)
        {
            var categoryToSave = new Dictionary<CustomItemCategoryModel, CustomItemSaveType>();
            foreach (var optionViewModel in CategoryOptions)
            {
                categoryToSave[optionViewModel.Model] =
                    optionViewModel.IsChecked ? customItemSaveType : CustomItemSaveType.NoSave;
            }

            return categoryToSave;
        }

        /// <returns>null if canceled</returns>
        public static Task<IReadOnlyDictionary<CustomItemCategoryModel, CustomItemSaveType>> ConfirmSaveCustomItem(BindableResources resources, Context context,GlobalBus globalBus, MultiCustomItemSavingModel multiCustomItemSaving, string translatedTitle)
        {
            var categoryTemporaryUpdateStatuses = multiCustomItemSaving.GetTemporaryUpdateStatuses();
            var taskCompletionSource =
                new TaskCompletionSource<IReadOnlyDictionary<CustomItemCategoryModel, CustomItemSaveType>>();

            // Declared before construction so the action lambdas can capture it; they run only
            // after the assignment, when the user presses a button.
            SaveAsCustomItemDialogViewModel dialogViewModel = null;
            dialogViewModel = new SaveAsCustomItemDialogViewModel(resources,
                new[]
                {
                    new ConfirmationAction
                    {
                        TranslatedText = Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.SaveAsNewItem,
                        Callback = _ =>
                        {
                            taskCompletionSource.SetResult(dialogViewModel?.GetSaveStatus(CustomItemSaveType.NewItem));
                        }
                    },
                    new ConfirmationAction
                    {
                        TranslatedText = Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.Overwrite,
                        Callback = _ =>
                        {
                            taskCompletionSource.SetResult(dialogViewModel?.GetSaveStatus(CustomItemSaveType.Overwrite));
                        }
                    },
                    new ConfirmationAction
                    {
                        TranslatedText = Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog
                            .QuitWithoutSaving,
                        Callback = _ =>
                        {
                            // Every entry here is NoSave whether checked or not, so quitting still
                            // yields a full map rather than null.
                            taskCompletionSource.SetResult(dialogViewModel?.GetSaveStatus(CustomItemSaveType.NoSave));
                        },
                        ButtonType = ConfirmationActionViewModel.ConfirmationDialogButtonType.AssertiveLink
                    }
                }, context, translatedTitle, categoryTemporaryUpdateStatuses, () =>
                {
                    // TrySetResult leaves the task unchanged if an action already completed it, so
                    // a dismissal that follows an action does not throw.
                    taskCompletionSource.TrySetResult(null);
                });
            globalBus.DialogProvider.Show(dialogViewModel);
            // The task stays pending until the user presses an action or dismisses the dialog.
            return taskCompletionSource.Task;
        }
    }
}
