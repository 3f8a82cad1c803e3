/*
 * Picks the button view for a ConfirmationActionViewModel from its ButtonType. The four templates
 * are static and built once, so every dialog button of a given type shares one DataTemplate
 * instance.
 */
using System;
using MilaBex.Studio.Dialog.ViewModel;
using Xamarin.Forms;

namespace MilaBex.Studio.Dialog.View
{
    public sealed class ConfirmationDialogButtonTemplateSelector : DataTemplateSelector
    {
        static readonly DataTemplate s_primaryButtonTemplate = new DataTemplate(typeof(ConfirmationDialogPrimaryButtonTransform));
        static readonly DataTemplate s_defaultButtonTemplate = new DataTemplate(typeof(ConfirmationDialogDefaultButtonTransform));
        static readonly DataTemplate s_assertiveButtonTemplate = new DataTemplate(typeof(ConfirmationDialogAssertiveButtonTransform));
        static readonly DataTemplate s_assertiveLinkButtonTemplate = new DataTemplate(typeof(ConfirmationDialogAssertiveLinkButtonTransform));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            ConfirmationActionViewModel vm = item as ConfirmationActionViewModel;
            // A null or foreign item is rejected here, before vm is dereferenced in the switch.
            if (!(item is ConfirmationActionViewModel))
                throw new ArgumentException("item is not a $ConfirmationActionViewModel");

            switch (vm.ButtonType)
            {
                // Primitive selects the primary button view.
                case ConfirmationActionViewModel.ConfirmationDialogButtonType.Primitive:
                    return s_primaryButtonTemplate;
                case ConfirmationActionViewModel.ConfirmationDialogButtonType.Default:
                    return s_defaultButtonTemplate;
                case ConfirmationActionViewModel.ConfirmationDialogButtonType.Assertive:
                    return s_assertiveButtonTemplate;
                case ConfirmationActionViewModel.ConfirmationDialogButtonType.AssertiveLink:
                    return s_assertiveLinkButtonTemplate;
            }
            
            // Any ButtonType value not matched above, such as one cast from an unlisted integer,
            // falls back to the default button view.
            return s_defaultButtonTemplate;
        }
    }

}
