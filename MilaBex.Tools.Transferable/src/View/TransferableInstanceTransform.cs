/*
 * Shows one transferable instance row and hands its remove click to the bound item view model.
 */
namespace MilaBex.Tools.Transferable.View
{
    using Mux.Markup;
    using MilaBex.Tools.Transferable.ViewModel;

    public sealed partial class TransferableInstanceTransform : RectTransform
    {
        public TransferableInstanceTransform()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The binding context must be a TransferableInstanceItemViewModel, or this cast throws.
        /// </summary>
        private void OnClickRemove()
        {
            ((TransferableInstanceItemViewModel)this.BindingContext).Remove();
        }
    }
}
