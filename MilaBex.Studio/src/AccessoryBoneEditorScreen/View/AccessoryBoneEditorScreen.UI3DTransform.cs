/*
 * Transform view whose constructor builds its content through InitializeComponent.
 */
using Transform = Mux.Markup.Transform;

namespace MilaBex.Studio.AccessoryBoneEditorScreen.View
{
    public partial class UI3DTransform : Transform
    {
        public UI3DTransform()
        {
            InitializeComponent();
        }
    }
}
