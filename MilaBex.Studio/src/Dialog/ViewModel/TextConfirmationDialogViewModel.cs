/*
 * View model for a confirmation dialog that shows given, already translated text with the actions
 * handed to its base, plus an optional title and a dismiss callback.
 */
using System;
using System.Collections.Generic;
using MilaBex.UI;
using MilaBex.Studio.Dialog.View;
using Xamarin.Forms;

namespace MilaBex.Studio.Dialog.ViewModel
{
    public class TextConfirmationDialogViewModel : ConfirmationDialogViewModelBase
    {
        public string TranslatedText { get; }
        /// <summary>
        /// Unlike the rename dialog, this template is created once per instance and reused on every
        /// read.
        /// </summary>
        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(TextConfirmationDialogTransform));
        
        public TextConfirmationDialogViewModel(BindableResources resources,
            IEnumerable<ConfirmationAction> dialogActions,
            Action dismissCallback,
            string translatedText,
            string title = null,
            bool showCloseButton = true) 
            : base(resources, dialogActions)
        {
            TranslatedText = translatedText;
            Title = title;
            // ダイアログを閉じるボタンが引数により有効であれば、有効状態にする
            ShowCloseButtonIfAvailable = showCloseButton;
            DismissCallback = dismissCallback;
        }
    }
}
