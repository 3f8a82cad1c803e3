/*
 * Code-behind for a RectTransform-based section; its constructor only loads its markup through
 * InitializeComponent.
 */
using MilaBex.Studio.TextureEditor.TopCategory.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class TopCategorySection : Mux.Markup.RectTransform
    {
        public TopCategorySection()
        {
            InitializeComponent();
        }
    }
}
