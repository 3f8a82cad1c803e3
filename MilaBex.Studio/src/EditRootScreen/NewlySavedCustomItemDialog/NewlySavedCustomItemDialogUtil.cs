/*
 * Tells the user which categories were saved as new items even though an overwrite was attempted.
 * With none, it returns an already-completed task. Otherwise it shows a one-button message through
 * the global dialog provider and returns a task that finishes when the dialog goes away.
 */
using System.Linq;
using System.Threading.Tasks;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.ModelPresetsSelector;

namespace MilaBex.Studio.EditRootScreen.NewlySavedCustomItemDialog
{
    public static class NewlySavedCustomItemDialogUtil
    {
        public static Task NotifyNewlySaved(
            MilaBex.UI.BindableResources resources,
            GlobalBus globalBus,
            System.Collections.Generic.IReadOnlyDictionary<CustomItemCategoryModel, CustomItemSaveResult> customItemSaveResults)
        {
            // Only results equal to TriedOverwriteButNewlyCreated are listed; the other outcomes
            // are ignored.
            var newlySavedCategories = customItemSaveResults
                .Where(kv => kv.Value == CustomItemSaveResult.TriedOverwriteButNewlyCreated)
                .Select(kv => kv.Key)
                .ToArray();

            // Returning early avoids showing a message with an empty category list.
            if (newlySavedCategories.Length == 0)
            {
                return Task.CompletedTask;
            }

            var messageFormat = MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.NewlySavedCustomItemDialog.NewlySavedMessageFormat;
            var categorySeparator = MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.NewlySavedCustomItemDialog.CategorySeparator;
            var categoryFormat = MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.NewlySavedCustomItemDialog.CategoryFormat;

            // For example, with categories A and B, each translated label is wrapped by
            // categoryFormat and the two are joined by the separator. The joined text then becomes
            // argument 0 of messageFormat.
            var categoryString = string.Join(categorySeparator, newlySavedCategories.Select(c => string.Format(categoryFormat, c.TranslatedLabel)));
            var messageText = string.Format(messageFormat, categoryString);

            var tcs = new TaskCompletionSource<bool>();
            // The result is true for OK and false if the dialog is removed without OK. The caller
            // only receives a plain Task, so the value is not observable.
            var viewModel = new TextConfirmationDialogViewModel(
                resources,
                new[] {
                    new MilaBex.Studio.Dialog.ConfirmationAction
                    {
                        Callback = _ => tcs.SetResult(true),
                        TranslatedText = MilaBex.UI.Messages.Messages.Current.Common.OK,
                    }
                },
                () => tcs.TrySetResult(false),
                messageText,
                null,
                false
                );
            globalBus.DialogProvider.Show(viewModel);
            return tcs.Task;
        }
    }
}
