/*
 * Forwards the dialog's clicks and pointer releases to the view model held in BindingContext: OK
 * and Cancel call its matching methods, and releasing one of three options turns that option's
 * flag on.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VRM;
using MilaBex.UI;
using VRoidStudio.PhotoBooth.Upload.HubUploadTypeSelectionDialog.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.PhotoBooth.Upload.HubUploadTypeSelectionDialog.View
{
    public sealed partial class HubUploadTypeSelectionDialogTransform : MilaBex.Studio.Dialog.View.TitledClosableDialogTransform
    {
        public HubUploadTypeSelectionDialogTransform()
        {
            // Builds the parts declared in the markup half of this partial class.
            InitializeComponent();
        }
        /// <summary>
        /// An explicit cast throws if BindingContext holds another type, and member access throws
        /// if it is null.
        /// </summary>
        public void OnClickOkButton() => ((HubUploadTypeSelectionDialogViewModel)this.BindingContext).Ok();
        public void OnClickCancelButton() => ((HubUploadTypeSelectionDialogViewModel)this.BindingContext).Cancel();

        /// <summary>
        /// The pointer data is not read, and this handler only ever sets its flag to true, never to
        /// false.
        /// </summary>
        public void OnAddCharacterPointerUp(PointerEventData data)
        {
            ((HubUploadTypeSelectionDialogViewModel)this.BindingContext).AddCharacterIsOn = true;
        }
        public void OnAddCharacterModelPointerUp(PointerEventData data)
        {
            ((HubUploadTypeSelectionDialogViewModel)this.BindingContext).AddCharacterModelIsOn = true;
        }
        public void OnUpdateCharacterModelPointerUp(PointerEventData data)
        {
            ((HubUploadTypeSelectionDialogViewModel)this.BindingContext).UpdateCharacterModelIsOn = true;
        }
    }
}
