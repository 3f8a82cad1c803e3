/*
 * A partial layout item whose constructor only builds its content through InitializeComponent and
 * adds no behaviour of its own.
 */
using Mux.Markup;
using MilaBex.Studio.TextureEditor.Color.ViewModel;
using MilaBex.UI;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class ColorParameterItem : RectTransform
    {
        public ColorParameterItem()
        {
            InitializeComponent();
        }
    }
}
