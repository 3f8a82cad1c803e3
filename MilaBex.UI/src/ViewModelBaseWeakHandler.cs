/*
 * Builds language-change handlers that reach a view model only through a WeakReference, so the
 * subscription to the static OnMessagesLanguageChange event does not keep the view model alive.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using MilaBex.UI;
using MilaBex.UI.Messages;

namespace MilaBex.UI
{
    [SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
    internal static class ViewModelBaseWeakHandler
    {
        public static Action RegisterOnLanguageChange(WeakReference<ViewModelBase> weakSelf)
        {
            // Declared before it is assigned, so the lambda can refer to itself and unsubscribe
            // once its target has been collected.
            Action handler = null;
            handler = () =>
            {
                if (!weakSelf.TryGetTarget(out var viewModelBase))
                {
                    Messages.Messages.OnMessagesLanguageChange -= handler;
                    return;
                }

                // Bindings on Messages are notified before the subclass update hook runs.
                viewModelBase.OnPropertyChanged(nameof(Messages));
                viewModelBase.InvokeUpdateLanguage();
            };
            Messages.Messages.OnMessagesLanguageChange += handler;

            // The same delegate is returned so its owner can remove it later with
            // UnregisterOnLanguageChange.
            return handler;
        }

        public static void UnregisterOnLanguageChange(Action handler)
        {
            Messages.Messages.OnMessagesLanguageChange -= handler;
        }
    }
}
