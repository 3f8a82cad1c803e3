/*
 * The code-behind for the agreements dialog view sends every user action to the view model held in
 * BindingContext. Each handler casts BindingContext to AgreementsConfirmationDialogViewModel and
 * calls the matching method, so BindingContext must be that view model before any click arrives.
 * The three link handlers take the event data but do not use it.
 */
using Mux.Markup;
using UnityEngine.EventSystems;
using MilaBex.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.StartScreen.AgreementsConfirmationDialog.View
{
	public partial class AgreementsConfirmationDialogTransform : RectTransform
	{
        public AgreementsConfirmationDialogTransform()
        {
            InitializeComponent();
        }

        public void OnClickTermsOfUseLink(BaseEventData eventData)
        {
            ((AgreementsConfirmationDialogViewModel)BindingContext).OpenTermsOfUseLink();
        }

        public void OnClickPrivacyPolicyLink(BaseEventData eventData)
        {
            ((AgreementsConfirmationDialogViewModel)BindingContext).OpenPrivacyPolicyLink();
        }

        public void OnClickGuidelineLink(BaseEventData eventData)
        {
            ((AgreementsConfirmationDialogViewModel)BindingContext).OpenGuidelineLink();
        }

        /// <summary>
        /// This is private, unlike the link handlers. It forwards to Agree, which runs the
        /// agreement callback and then dismisses the dialog.
        /// </summary>
        private void OnClickAgreeButton()
        {
            ((AgreementsConfirmationDialogViewModel)BindingContext).Agree();
        }

        /// <summary>
        /// This is private and forwards to Cancel, which dismisses the dialog without running the
        /// agreement callback.
        /// </summary>
        private void OnClickCancelButton()
        {
            ((AgreementsConfirmationDialogViewModel)BindingContext).Cancel();
        }
    }
}
