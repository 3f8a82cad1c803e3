/*
 * Code-behind for a XAML-defined RectTransform whose click handlers forward to the
 * FittingPanelViewModel held in BindingContext. One handler runs the view model's animation, and
 * the other two reinitialize it with the M00 or F00 variant.
 */
using Mux;
using Mux.Markup;
using Xamarin.Forms.Xaml;
using MilaBex.Tools.Transferable.ViewModel;

namespace MilaBex.Tools.Transferable.View
{
    public sealed partial class FittingPanelTransform : RectTransform
    {
        public FittingPanelTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts BindingContext directly, so a click before a FittingPanelViewModel is bound throws
        /// instead of being ignored.
        /// </summary>
        private void OnClickTriggerAnimation()
        {
            ((FittingPanelViewModel)BindingContext).RunAnimation();
        }

        private void OnClickMale()
        {
            ((FittingPanelViewModel)BindingContext).Initialize(FittingPanelViewModel.ModelVariantType.M00);
        }

        private void OnClickFemale()
        {
            ((FittingPanelViewModel)BindingContext).Initialize(FittingPanelViewModel.ModelVariantType.F00);
        }
    }
}
