/*
 * Code-behind for the upload panel. Each handler casts BindingContext to PhotoBoothViewModel and
 * calls the matching method, so the context must be of that type whenever a handler runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using UnityEngine;
using UnityEngine.UI;

using MilaBex.Studio.UICulture;

using MilaBex.UI;
using Mux;
using Mux.Markup;
using VRoidStudio.PhotoBooth;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    public sealed partial class UploadPropertyPanel : Mux.Markup.RectTransform
    {
        public UploadPropertyPanel ()
        {
            this.InitializeComponent ();
        }
        
        private void OnStartFullBodyImageCaputuring()
        {
            ((PhotoBoothViewModel)this.BindingContext).StartFullBodyImageCaputuring();
        }
        
        private void OnStartPortraitImageCaputuring()
        {
            ((PhotoBoothViewModel)this.BindingContext).StartPortraitImageCaputuring();
        }
        
        /// <summary>
        /// Goes through CheckLoginAndUpload rather than calling an upload directly.
        /// </summary>
        private void OnUpload()
        {
            ((PhotoBoothViewModel)this.BindingContext).CheckLoginAndUpload();
        }

        private void OnSelectUploadType()
        {
            ((PhotoBoothViewModel)this.BindingContext).SelectUploadType();
        }

        void __InitComponentRuntime ()
        {
            // Loads the panel's markup for this type at runtime.
            this.LoadFromXaml (typeof(UploadPropertyPanel));
        }
    }
}
