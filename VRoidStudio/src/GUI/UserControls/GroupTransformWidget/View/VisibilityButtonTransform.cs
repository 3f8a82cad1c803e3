/*
 * Visibility toggle button for a node in the group transform widget. Its layout loads from XAML
 * markup, and its event handler ignores the event data and calls ToggleVisibility on the
 * NodeViewModel of the bound VisibilityButtonViewModel.
 */
namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.View
{
    using Mux.Markup;
    using UnityEngine.EventSystems;
    using VRoidStudio.GUI.UserControls.GroupTransformWidget.ViewModel;
    
    public sealed partial class VisibilityButtonTransform : RectTransform
    {
        //===========================================================
        // Public Methods
        //===========================================================
        public VisibilityButtonTransform()
        {
            this.InitializeComponent();
        }

        //===========================================================
        // Private Methods
        //===========================================================
        private void OnToggleVisibility(BaseEventData data)
        {
            ((VisibilityButtonViewModel) this.BindingContext).NodeViewModel.ToggleVisibility();
        }

        private void __InitComponentRuntime()
        {
            // The toggle handler assumes BindingContext is a VisibilityButtonViewModel with a
            // non-null NodeViewModel; otherwise the call throws.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(VisibilityButtonTransform));
        }
    }
}
