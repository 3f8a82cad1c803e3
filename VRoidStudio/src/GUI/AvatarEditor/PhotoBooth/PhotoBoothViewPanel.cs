/*
 * Forwards panel events to the PhotoBoothViewModel held in BindingContext: capturing, toggling
 * animation playback and cancelling the 3D print step.
 */
using MilaBex.UI;
using Mux.Markup;

using UnityEngine.UI;
using VRoidStudio.PhotoBooth;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
	public sealed partial class PhotoBoothViewPanel : RectTransform
    {
        public PhotoBoothViewPanel()
		{ InitializeComponent(); }

        private void OnCapture()
        {
            // The cast throws if BindingContext holds another type; a null context casts to null,
            // so the next call then throws.
            var viewModel = (PhotoBoothViewModel)BindingContext;
            viewModel.Capture();
        }

        private void OnTogglePlayAnimation()
        {
            var viewModel = (PhotoBoothViewModel)BindingContext;
            viewModel.AnimationsViewModel.TogglePlayAnimation();
        }

        private void OnCancelPrint3D()
        {
            var viewModel = (PhotoBoothViewModel)BindingContext;
            // Cancelling is handled by calling SwitchPrint3DStep.
            viewModel.SwitchPrint3DStep();
        }

        void __InitComponentRuntime()
		{
			// Loads this panel's markup at runtime by its type.
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel));
		}
	}
}
