/*
 * Code-behind for a Mux.Markup RectTransform view whose contents are declared in its paired XAML,
 * which the constructor builds through InitializeComponent.
 */
using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    public sealed partial class OverridingIntPropertyItem : RectTransform
    {
        public OverridingIntPropertyItem()
        {
            InitializeComponent();
        }
    }
}
