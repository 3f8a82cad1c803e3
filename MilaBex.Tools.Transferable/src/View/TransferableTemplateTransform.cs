/*
 * Shows one transferable template row and hands its add click to the bound item view model.
 */
namespace MilaBex.Tools.Transferable.View
{
    using Mux.Markup;
    using MilaBex.Tools.Transferable.ViewModel;

    public sealed partial class TransferableTemplateTransform : RectTransform
    {
        public TransferableTemplateTransform()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The binding context must be a TransferableTemplateItemViewModel, or this cast throws.
        /// </summary>
        private void OnClickAdd()
        {
            ((TransferableTemplateItemViewModel)this.BindingContext).Add();
        }
    }
}
