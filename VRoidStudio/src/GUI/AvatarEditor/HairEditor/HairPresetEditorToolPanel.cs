/*
 * Defines the hair preset tool panel that HairEditorPanel places in its left panel. Its content is
 * built by InitializeComponent.
 */
using MilaBex.Studio.ModelPresetsSelector;
using Xamarin.Forms.Xaml;


namespace VRoidStudio.GUI.AvatarEditor.HairEditor
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    sealed partial class HairPresetEditorToolPanel : Mux.Markup.RectTransform
    {
        public HairPresetEditorToolPanel()
        {
            InitializeComponent();
        }
    }
}
