/*
 * Holds one ViewModel instance, assigned once in the constructor. The global:: path is needed
 * because ViewModel alone would name a child namespace.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.DesignEditor
{
    public sealed class DesignEditor
    {
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.DesignEditor.ViewModel.ViewModel ViewModel { get; }
        
        public DesignEditor(global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.DesignEditor.ViewModel.ViewModel ViewModel)
        {
            this.ViewModel = ViewModel;
        }
    }
}
