/*
 * Separate twin of MigrationPanel with the same four string properties; View stores both, and each
 * receives its own arguments, so a text changed in one constructor call does not reach the other.
 */
namespace MilaBex.UI.Messages.Tools.Transferable.Scripts.View.MigrationPanelTransform
{
    using UnityEngine;

    public sealed class MigrationPanelTransform
    {
        public string AutoGenerateLackFolder { get; }
        public string AutoGenerateSettingFolder { get; }
        public string Open { get; }
        public string Run { get; }

        public MigrationPanelTransform
        (
            string AutoGenerateLackFolder,
			string AutoGenerateSettingFolder,
            string Open,
            string Run
        )
        {
            this.AutoGenerateLackFolder = AutoGenerateLackFolder;
			this.AutoGenerateSettingFolder = AutoGenerateSettingFolder; 
            this.Open = Open;  
            this.Run = Run;  
        }
    }
}
