/*
 * Holds thirty-three strings, each get-only and assigned once in the constructor, with no nested
 * groups and no logic. Because every value is a string, the compiler cannot catch an argument
 * given in the wrong position; named arguments at the call site avoid that. The object cannot
 * change after construction.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.EditorWindowViewModel
{
    public sealed class EditorWindowViewModel
    {
        public string AccessoryEditor { get; }
        public string BackToModelSelect { get; }
        /// <summary>
        /// BodyEditor, ClothingEditor, FaceEditor and GeneralEditor are plain strings here, not
        /// references to the objects of the same names.
        /// </summary>
        public string BodyEditor { get; }
        public string ClothingEditor { get; }
        public string Display { get; }
        public string Edit { get; }
        public string Error { get; }
        public string FaceEditor { get; }
        public string File { get; }
        public string GeneralEditor { get; }
        public string HairEditor { get; }
        public string Help { get; }
        public string Logout { get; }
        public string LogoutMessage { get; }
        public string MoveTo3DPrintExport { get; }
        public string MoveToVRMExport { get; }
        /// <summary>
        /// MoveToMilaBexHubUpload sits after MoveToVRMExport, out of alphabetical order, and the
        /// constructor parameters repeat that placement, so positional calls must follow the
        /// declared order rather than a sorted one.
        /// </summary>
        public string MoveToMilaBexHubUpload { get; }
        public string Open { get; }
        public string OpenHelpBugReport { get; }
        public string OpenHelpFAQ { get; }
        /// <summary>
        /// The six OpenHelp strings are independent values; nothing here checks or formats them.
        /// </summary>
        public string OpenHelpOfficialTwitterAccount { get; }
        public string OpenHelpReleaseNote { get; }
        public string OpenHelpUsage { get; }
        public string OpenHelpWebSite { get; }
        public string PhotoBooth { get; }
        public string Quit { get; }
        public string Redo { get; }
        public string Rename { get; }
        public string Save { get; }
        public string SaveAs { get; }
        public string ShowFPS { get; }
        public string Undo { get; }
        /// <summary>
        /// MilaBexHub is declared last, after Undo, and its parameter is last as well; a new
        /// property appended here must add a parameter and an assignment in matching spots.
        /// </summary>
        public string MilaBexHub { get; }

        /// <summary>
        /// A null or empty argument is stored as is; the constructor performs no checks.
        /// </summary>
        public EditorWindowViewModel(
            string AccessoryEditor,
            string BackToModelSelect,
            string BodyEditor,
            string ClothingEditor,
            string Display,
            string Edit,
            string Error,
            string FaceEditor,
            string File,
            string GeneralEditor,
            string HairEditor,
            string Help,
            string Logout,
            string LogoutMessage,
            string MoveTo3DPrintExport,
            string MoveToVRMExport,
            string MoveToMilaBexHubUpload,
            string Open,
            string OpenHelpBugReport,
            string OpenHelpFAQ,
            string OpenHelpOfficialTwitterAccount,
            string OpenHelpReleaseNote,
            string OpenHelpUsage,
            string OpenHelpWebSite,
            string PhotoBooth,
            string Quit,
            string Redo,
            string Rename,
            string Save,
            string SaveAs,
            string ShowFPS,
            string Undo,
            string MilaBexHub)
        {
            // this. is needed on every line because each parameter shares its property's name;
            // dropping it would assign the parameter to itself and leave the property null.
            this.AccessoryEditor = AccessoryEditor;
            this.BackToModelSelect = BackToModelSelect;
            this.BodyEditor = BodyEditor;
            this.ClothingEditor = ClothingEditor;
            this.Display = Display;
            this.Edit = Edit;
            this.Error = Error;
            this.FaceEditor = FaceEditor;
            this.File = File;
            this.GeneralEditor = GeneralEditor;
            this.HairEditor = HairEditor;
            this.Help = Help;
            this.Logout = Logout;
            this.LogoutMessage = LogoutMessage;
            this.MoveTo3DPrintExport = MoveTo3DPrintExport;
            this.MoveToVRMExport = MoveToVRMExport;
            this.MoveToMilaBexHubUpload = MoveToMilaBexHubUpload;
            this.Open = Open;
            this.OpenHelpBugReport = OpenHelpBugReport;
            this.OpenHelpFAQ = OpenHelpFAQ;
            this.OpenHelpOfficialTwitterAccount = OpenHelpOfficialTwitterAccount;
            this.OpenHelpReleaseNote = OpenHelpReleaseNote;
            this.OpenHelpUsage = OpenHelpUsage;
            this.OpenHelpWebSite = OpenHelpWebSite;
            this.PhotoBooth = PhotoBooth;
            this.Quit = Quit;
            this.Redo = Redo;
            this.Rename = Rename;
            this.Save = Save;
            this.SaveAs = SaveAs;
            this.ShowFPS = ShowFPS;
            this.Undo = Undo;
            this.MilaBexHub = MilaBexHub;
        }
    }
}
