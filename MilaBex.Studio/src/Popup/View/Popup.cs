/*
 * Popup layer view loaded from XAML that forwards clicks on its blocker to the bound popup
 * provider.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.EventSystems;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.Studio.Popup.View
{
    public sealed partial class Popup : RectTransform
    {
        public Popup()
        {
            InitializeComponent();
        }
        
        public void OnClickBlocker(BaseEventData data)
        {
            // The binding context must be a PopupProviderViewModel, which invokes the topmost
            // layer's blocker action.
            var viewModel = (PopupProviderViewModel)BindingContext;
            viewModel.OnClickBlocker();
        }
        
        [PublicAPI]
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(Popup));
        }
    }
}
