/*
 * Button handlers for a post-effect settings panel. Each handler reads the PhotoBoothViewModel
 * from the binding context when it runs. The reset handlers reset one parameter group of
 * PostEffectSettings and leave the other groups as they are. The click handlers set an
 * anti-aliasing quality flag.
 */
using Xamarin.Forms;
using Mux.Markup;
using VRoidStudio.PhotoBooth;
using MilaBex.UI;
using MilaBex.Studio.UICulture;
using UnityEngine.EventSystems;
namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    public sealed partial class PostEffectPropertyPanel : RectTransform
    {
        public PostEffectPropertyPanel()
        {
            InitializeComponent();
        }

        void ResetBloom()
        {
            var vm = (PhotoBoothViewModel)BindingContext;

            vm.PostEffectSettings.bloomParam.Reset();
        }

        void ResetColorGrading()
        {
            var vm = (PhotoBoothViewModel)BindingContext;

            vm.PostEffectSettings.colorGradingParam.Reset();
        }

        void ResetComicBook()
        {
            var vm = (PhotoBoothViewModel)BindingContext;

            vm.PostEffectSettings.comicBookParam.Reset();
        }

        void ResetBlur()
        {
            var vm = (PhotoBoothViewModel)BindingContext;

            vm.PostEffectSettings.motionBlurParam.Reset();
        }

        /// <summary>
        /// The BaseEventData parameter lets this method serve as a UI event callback; the data is
        /// not read.
        /// </summary>
        public void OnClickLow(BaseEventData data)
        {
            var vm = (PhotoBoothViewModel)BindingContext;

            vm.PostEffectSettings.antiAliasingParam.Low = true;
        }

        /// <summary>
        /// Only High is assigned here; what happens to Low is up to that property's setter.
        /// </summary>
        public void OnClickHigh(BaseEventData data)
        {
            var vm = (PhotoBoothViewModel)BindingContext;

            vm.PostEffectSettings.antiAliasingParam.High = true;
        }
    }
}
