/*
 * Markup transform whose constructor only calls InitializeComponent.
 */
namespace MilaBex.Studio.TextureEditorScreen.View
{
    public partial class UI3DTransform : Mux.Markup.Transform
    {
        public UI3DTransform()
        {
            InitializeComponent();
        }
    }
}
