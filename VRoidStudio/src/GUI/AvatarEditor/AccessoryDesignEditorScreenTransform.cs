/*
 * Accessory design editor screen, built the same way as the bone editor screen: a RectTransform
 * that loads its XAML markup. Its back-button handler calls PopScreen on the bound view model.
 */
namespace VRoidStudio.GUI.AvatarEditor
{
    using Mux.Markup;
    using MilaBex.Studio;
    
    public sealed partial class AccessoryDesignEditorScreenTransform : RectTransform
    {
        //===========================================================
        // Public Methods
        //===========================================================
        public AccessoryDesignEditorScreenTransform()
        {
            this.InitializeComponent();
        }

        //===========================================================
        // Private Methods
        //===========================================================
        private void OnClickBackButton()
        {
            ((ScreenWithCurrentFileViewModelBase) this.BindingContext).PopScreen();
        }
        
        private void __InitComponentRuntime()
        {
            // The back handler casts BindingContext directly, so a null or differently typed
            // context throws instead of being ignored.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(AccessoryDesignEditorScreenTransform));
        }
    }
}
