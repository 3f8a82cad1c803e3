/*
 * Holds MacCopyInfo, Open and WindowsCopyInfo as read-only strings; the two platform entries share
 * a type, so positional callers must keep Mac first and Windows last.
 */
namespace MilaBex.UI.Messages.Tools.Transferable.Scripts.View.SettingsPanel
{
    using UnityEngine;

    public sealed class SettingsPanel
    {
        public string MacCopyInfo { get; }
        public string Open { get; }
        public string WindowsCopyInfo { get; }

        public SettingsPanel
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
