using Xamarin.Forms;
using Mux.Markup;
using Mux.Markup.Animation;
using VRoidStudio.PhotoBooth;
using MilaBex.UI;
using MilaBex.Studio.UICulture;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    internal sealed partial class Pose : global::Mux.Markup.RectTransform
    {
        public Pose()
        {
            InitializeComponent();
        }

        void OnResetPose()
        {
            var vm = (PhotoBoothViewModel)BindingContext;

            vm.ResetPose();
        }
    }
}
