/*
 * A sealed RectTransform subclass that only runs InitializeComponent on construction and defines
 * no other state or handlers in code.
 */
using Mux.Markup;
using MilaBex.Studio;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using VRoidStudio.HairEditor.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    sealed partial class MaterialPropertyItem : RectTransform
    {
        public MaterialPropertyItem()
        {
            this.InitializeComponent();
        }
    }
}
