/*
 * Reports a failed save: Show makes the panel visible, logs the exception's message and stack
 * trace to the Unity console, and shows a localized alert. The OK handler hides the panel again
 * and clears the text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI.Messages;

namespace VRoidStudio.GUI.AvatarEditor.SaveAsDialog
{
    class SaveFailedDialogController : MonoBehaviour
    {
        [SerializeField] private Text alertMessage;

        public void OnClickOkButton()
        {
            Dismiss();
        }
        
        public void Show(Exception e)
        {
            gameObject.SetActive(true);
            Debug.LogErrorFormat("Save Failed: {0}\n{1}", e.Message, e.StackTrace);
            alertMessage.text = Messages.Current.SaveAsDialogController.SaveFailedAlert;
        }

        private void Dismiss()
        {
            gameObject.SetActive(false);
            alertMessage.text = "";
        }
    }
}
