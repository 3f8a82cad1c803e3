/*
 * Constructs the panel by running component initialization, and its runtime path loads the XAML
 * tied to the HairDesignEditorViewPanel type into this instance.
 */
namespace VRoidStudio.GUI.AvatarEditor.HairEditor
{
    using Xamarin.Forms.Xaml;

    public sealed partial class HairDesignEditorViewPanel : global::Mux.Markup.RectTransform
    {
        public HairDesignEditorViewPanel() : base()
        {
            this.InitializeComponent();
        }

        void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(HairDesignEditorViewPanel));
        }
    }
}
