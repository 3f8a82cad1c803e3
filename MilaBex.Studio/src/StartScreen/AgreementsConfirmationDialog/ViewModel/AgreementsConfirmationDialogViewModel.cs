/*
 * The agreements dialog view model supplies the view template and the title. It opens each
 * agreement document through Application.OpenURL. Agree runs the callback given to the constructor
 * and then dismisses the dialog, while Cancel only dismisses it.
 */
using System;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.StartScreen.AgreementsConfirmationDialog.View;
using MilaBex.UI;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel
{
    public class AgreementsConfirmationDialogViewModel : DialogViewModelBase
    {
        private readonly Action _onAgree;

        /// <summary>
        /// A new instance of AgreementsConfirmationDialogTransform is created from this template,
        /// and its code-behind expects this view model as its BindingContext.
        /// </summary>
        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(AgreementsConfirmationDialogTransform));

        public AgreementsConfirmationDialogViewModel(BindableResources resources, Action onAgree) : base(resources)
        {
            Title = Messages.V1.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel.AgreementsConfirmationDialogViewModel.Title;
            _onAgree = onAgree;
        }
        
        public void Agree()
        {
            // The callback runs before dismissal, so if it throws, DismissHandler is not invoked
            // and the dialog stays open.
            _onAgree();
            // The null-conditional call means that if no dismiss handler has been set, agreeing
            // still runs the callback but nothing closes the dialog.
            DismissHandler?.Invoke();
        }

        public void OpenTermsOfUseLink()
        {
            UnityEngine.Application.OpenURL(Messages.URL.StudioTermsOfUse);
        }

        public void OpenPrivacyPolicyLink()
        {
            UnityEngine.Application.OpenURL(Messages.URL.PrivacyPolicy);
        }

        public void OpenGuidelineLink()
        {
            UnityEngine.Application.OpenURL(Messages.URL.Guideline);
        }

        public void Cancel()
        {
            // Cancelling never calls _onAgree, so dismissing is the only effect.
            DismissHandler?.Invoke();
        }
    }
}
