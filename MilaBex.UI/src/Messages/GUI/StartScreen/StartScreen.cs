/*
 * Groups nine strings and one nested dialog object into a read-only bundle. The constructor copies
 * each argument into its property and does nothing more, so a null argument is simply kept.
 */
using MilaBex.UI.Messages.GUI.StartScreen.TutorialSelectDialog;

namespace MilaBex.UI.Messages.GUI.StartScreen
{
    public sealed class StartScreen
    {
        public string Beta { get; }
        public string CopyLabel { get; }
        public string Duplicate { get; }
        public string OpenModelFolder { get; }
        public string Recently { get; }
        public string Remove { get; }
        public string Rename { get; }
        public string RenameModel { get; }
        public string Sample { get; }
        public TutorialSelectDialog.TutorialSelectDialog TutorialSelectDialog { get; }

        /// <summary>
        /// All nine string parameters come before the dialog object and share one type. If two of
        /// them are swapped the call still compiles, and the mistake only shows up as the wrong
        /// text under the wrong property.
        /// </summary>
        public StartScreen(string Beta, string CopyLabel, string Duplicate, string OpenModelFolder, string Recently, string Remove, string Rename, string RenameModel, string Sample, TutorialSelectDialog.TutorialSelectDialog TutorialSelectDialog)
        {
            this.Beta = Beta;
            this.CopyLabel = CopyLabel;
            this.Duplicate = Duplicate;
            this.OpenModelFolder = OpenModelFolder;
            this.Recently = Recently;
            this.Remove = Remove;
            this.Rename = Rename;
            this.RenameModel = RenameModel;
            this.Sample = Sample;
            this.TutorialSelectDialog = TutorialSelectDialog;
        }
    }
}
