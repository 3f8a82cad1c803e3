/*
 * Independent twin of SettingsPanel's three string properties; as with every holder here, a null
 * argument is stored as null and no check runs.
 */
namespace MilaBex.UI.Messages.Tools.Transferable.Scripts.View.SettingsPanelTransform
{
    using UnityEngine;

    public sealed class SettingsPanelTransform
    {
        public string MacCopyInfo { get; }
        public string Open { get; }
        public string WindowsCopyInfo { get; }

        public SettingsPanelTransform
        (
            string MacCopyInfo,
            string Open,
            string WindowsCopyInfo
        )
        {
            this.MacCopyInfo = MacCopyInfo; 
            this.Open = Open;  
            this.WindowsCopyInfo = WindowsCopyInfo;  
        }
    }
}
