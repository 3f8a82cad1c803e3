/*
 * Hands the photo booth view model to the camera controller component when it wakes and again on
 * every later binding context change. The Body null check covers context changes that arrive
 * before the component exists.
 */
using UnityEngine;
using VRoidStudio.GUI.UserControls;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth {
    sealed class PhotoBoothViewController : CameraViewController<VRoidStudioPhotoBoothViewController> {
        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();
            if (Body != null) {
                Body.viewModel = (PhotoBoothViewModel)BindingContext;
            }
        }

        protected override void AwakeInMainThread() {
            Body.viewModel = (PhotoBoothViewModel)BindingContext;
            base.AwakeInMainThread();
        }
    }
}
