/*
 * Forwards Unity UI events from the rating-settings dialog to the view model held in
 * BindingContext; a BindingContext of any other type makes each handler throw
 * InvalidCastException. The OK and Cancel buttons call Ok and Cancel. A pointer-up on each
 * age-rating choice sets that choice's flag to true, and nothing here sets a flag to false.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VRoidStudio.PhotoBooth.Upload.HubCharacterModelSettingsDialog.ViewModel;

namespace VRoidStudio.PhotoBooth.Upload.HubCharacterModelSettingsDialog.View
{
    public sealed partial class HubCharacterModelSettingsDialogTransform : MilaBex.Studio.Dialog.View.TitledClosableDialogTransform
    {
        public HubCharacterModelSettingsDialogTransform()
        {
            InitializeComponent();
        }

        public void OnClickOkButton()
        {
            ((HubCharacterModelSettingsDialogViewModel)BindingContext).Ok();
        }

        public void OnClickCancelButton()
        {
            ((HubCharacterModelSettingsDialogViewModel)BindingContext).Cancel();
        }

        public void OnAllAgePointerUp(PointerEventData pointerEventData)
        {
            ((HubCharacterModelSettingsDialogViewModel)BindingContext).AllAgeIsOn = true;
        }

        public void OnR15PointerUp(PointerEventData pointerEventData)
        {
            ((HubCharacterModelSettingsDialogViewModel)BindingContext).R15IsOn = true;
        }

        public void OnR18PointerUp(PointerEventData pointerEventData)
        {
            ((HubCharacterModelSettingsDialogViewModel)BindingContext).R18IsOn = true;
        }
    }
}
