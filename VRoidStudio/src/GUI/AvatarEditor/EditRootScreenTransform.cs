/*
 * Root screen of the edit view: a RectTransform with no logic of its own, whose contents come
 * entirely from the XAML markup loaded for this type.
 */
namespace VRoidStudio.GUI.AvatarEditor
{
    using Mux.Markup;
    using MilaBex.Studio.EditRootScreen;
    
    public sealed partial class EditRootScreenTransform : RectTransform
    {
        //===========================================================
        // Public Methods
        //===========================================================
        public EditRootScreenTransform()
        {
            this.InitializeComponent();
        }

        //===========================================================
        // Private Methods
        //===========================================================
        private void __InitComponentRuntime()
        {
            // This uses this class's own type rather than a base type, so the edit root screen's
            // markup is the one loaded.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(EditRootScreenTransform));
        }
    }
}
