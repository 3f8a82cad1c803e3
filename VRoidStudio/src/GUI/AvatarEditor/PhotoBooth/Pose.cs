/*
 * Code-behind for a pose view whose reset handler passes the request to the photo booth view model
 * set as its binding context.
 */
using Xamarin.Forms;
using Mux.Markup;
using VRoidStudio.PhotoBooth;
using MilaBex.UI;
using MilaBex.Studio.UICulture;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    public sealed partial class Pose : global::Mux.Markup.RectTransform
    {
        public Pose()
        {
            InitializeComponent();
        }

        void OnResetPose()
        {
            // The view model is read again on each call, so it follows any later change of binding
            // context.
            var vm = (PhotoBoothViewModel)BindingContext;

            vm.ResetPose();
        }
    }
}
