/*
 * Holds four strings, AutoGenerateLackFolder, AutoGenerateSettingFolder, Open and Run, each fixed
 * in the constructor. The two AutoGenerate parameters sit side by side with the same type, so
 * passing them reversed compiles and quietly swaps their texts.
 */
namespace MilaBex.UI.Messages.Tools.Transferable.Scripts.View.MigrationPanel
{
    using UnityEngine;

    public sealed class MigrationPanel
    {
        public string AutoGenerateLackFolder { get; }
        public string AutoGenerateSettingFolder { get; }
        public string Open { get; }
        public string Run { get; }

        public MigrationPanel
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
