/*
 * Single-property wrapper; callers reach the twenty-two dialog strings through
 * AddTemplateDialogViewModel, and a null argument leaves that path null.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.TextureEditor.AddTemplateDialog.ViewModel
{
    using UnityEngine;

    public sealed class ViewModel 
    {
        public AddTemplateDialogViewModel.AddTemplateDialogViewModel AddTemplateDialogViewModel { get; }
        public ViewModel
        (
            AddTemplateDialogViewModel.AddTemplateDialogViewModel AddTemplateDialogViewModel
        )
        {
            this.AddTemplateDialogViewModel = AddTemplateDialogViewModel; 
        }
    }
}
