/*
 * Holds the fixed text of the bug report dialog as one immutable object. A caller builds it once
 * with every label, and the strings are read back through get-only properties. No label is checked
 * or altered on the way in.
 */
using System;
using System.Resources;

namespace MilaBex.UI.Messages.BugReportDialog
{
    /// <summary>
    /// Immutable labels for the bug report dialog, one per field or button it shows.
    /// </summary>
    public sealed class BugReportDialog
    {
        /// <summary>
        /// There is no setter, so the text cannot change after construction; a different set of
        /// text needs a new instance.
        /// </summary>
        public string Close
        {
            get;
        }
        
        public string CopyAllText
        {
            get;
        }
        
        public string Description
        {
            get;
        }
        
        public string Detail
        {
            get;
        }
        
        public string ErrorInfomation
        {
            get;
        }
        
        public string ErrorLog
        {
            get;
        }
        
        public string ModelName
        {
            get;
        }
        
        public string OpenLogFile
        {
            get;
        }
        
        public string OS
        {
            get;
        }
        
        public string ReportIssue
        {
            get;
        }
        
        public string Version
        {
            get;
        }
        
        /// <summary>
        /// Eleven string parameters bound by position; keep the call site in the same order as this
        /// list.
        /// </summary>
        public BugReportDialog(
            string Close,
            string CopyAllText,
            string Description,
            string Detail,
            string ErrorInfomation,
            string ErrorLog,
            string ModelName,
            string OpenLogFile,
            string OS,
            string ReportIssue,
            string Version
        )
        {
            // The this. prefix tells each property apart from the constructor parameter of the
            // same name. Without it, the assignment would target the parameter and leave the
            // property null.
            this.Close = Close;
            this.CopyAllText = CopyAllText;
            this.Description = Description;
            this.Detail = Detail;
            this.ErrorInfomation = ErrorInfomation;
            this.ErrorLog = ErrorLog;
            this.ModelName = ModelName;
            this.OpenLogFile = OpenLogFile;
            this.OS = OS;
            this.ReportIssue = ReportIssue;
            this.Version = Version;
        }
    }
}
