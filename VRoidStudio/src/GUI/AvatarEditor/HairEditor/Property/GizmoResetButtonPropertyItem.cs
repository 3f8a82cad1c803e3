/*
 * Forwards three reset clicks (position, rotation and scale) to the
 * GizmoResetButtonParameterViewModel taken from this element's data context, and keeps no state of
 * its own.
 */
using Mux.Markup;
using MilaBex.Studio;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using VRoidStudio.HairEditor.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    sealed partial class GizmoResetButtonPropertyItem : RectTransform
    {
        public GizmoResetButtonPropertyItem()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each handler fetches the data context anew instead of caching it, so no view model
        /// reference is held between clicks.
        /// </summary>
        private void OnResetPositionClick()
        {
            this.GetDataContext<GizmoResetButtonParameterViewModel>().OnResetPositionClick();
        }

        private void OnResetRotateClick()
        {
            this.GetDataContext<GizmoResetButtonParameterViewModel>().OnResetRotateClick();
        }

        private void OnResetScaleClick()
        {
            this.GetDataContext<GizmoResetButtonParameterViewModel>().OnResetScaleClick();
        }
    }
}
