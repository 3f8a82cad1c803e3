/*
 * A sealed RectTransform subclass whose only behavior is calling InitializeComponent when
 * constructed; it declares no fields, handlers or bindings in code.
 */
using Mux.Markup;
using MilaBex.Studio;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using VRoidStudio.HairEditor.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    sealed partial class FloatPropertyItem : RectTransform
    {
        public FloatPropertyItem()
        {
            this.InitializeComponent();
        }
    }
}
