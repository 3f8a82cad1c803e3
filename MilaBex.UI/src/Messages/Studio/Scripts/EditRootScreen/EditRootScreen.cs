/*
 * Builds the read-only strings for two dialogs of the edit root screen, each split into a View
 * branch and a ViewModel branch. In the save dialog, the View carries three strings and the
 * ViewModel carries an InfoTitle. In the apply-color dialog, the View carries two DontDisplay
 * strings and the ViewModel carries four strings. All properties are get-only and assigned only in
 * constructors, so each dialog is built from its leaves up, and the two dialogs are then passed
 * together to EditRootScreen.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen
{
    public sealed class EditRootScreen
    {
        public ApplyColorDialog.ApplyColorDialog ApplyColorDialog { get; }
        public SaveAsCustomItemDialog.SaveAsCustomItemDialog SaveAsCustomItemDialog { get; }

        /// <summary>
        /// The two dialog parameters are distinct types, so the compiler rejects them in swapped
        /// order.
        /// </summary>
        public EditRootScreen(ApplyColorDialog.ApplyColorDialog ApplyColorDialog, SaveAsCustomItemDialog.SaveAsCustomItemDialog SaveAsCustomItemDialog)
        {
            this.ApplyColorDialog = ApplyColorDialog;
            this.SaveAsCustomItemDialog = SaveAsCustomItemDialog;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.SaveAsCustomItemDialog
{
    public sealed class SaveAsCustomItemDialog
    {
        public View.View View { get; }
        public ViewModel.ViewModel ViewModel { get; }

        /// <summary>
        /// View and ViewModel here resolve to the nested namespaces under SaveAsCustomItemDialog,
        /// not to those under Dialog, because name lookup searches the closest enclosing namespace
        /// first.
        /// </summary>
        public SaveAsCustomItemDialog(View.View View, ViewModel.ViewModel ViewModel)
        {
            this.View = View;
            this.ViewModel = ViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.SaveAsCustomItemDialog.ViewModel
{
    public sealed class ViewModel
    {
        public SaveAsCustomItemDialogViewModel.SaveAsCustomItemDialogViewModel SaveAsCustomItemDialogViewModel { get; }

        public ViewModel(SaveAsCustomItemDialogViewModel.SaveAsCustomItemDialogViewModel SaveAsCustomItemDialogViewModel)
        {
            this.SaveAsCustomItemDialogViewModel = SaveAsCustomItemDialogViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.SaveAsCustomItemDialog.ViewModel.SaveAsCustomItemDialogViewModel
{
    public sealed class SaveAsCustomItemDialogViewModel
    {
        public string InfoTitle { get; }

        public SaveAsCustomItemDialogViewModel(string InfoTitle)
        {
            this.InfoTitle = InfoTitle;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.SaveAsCustomItemDialog.View
{
    public sealed class View
    {
        public SaveAsCustomItemDialogTransform.SaveAsCustomItemDialogTransform SaveAsCustomItemDialogTransform { get; }

        public View(SaveAsCustomItemDialogTransform.SaveAsCustomItemDialogTransform SaveAsCustomItemDialogTransform)
        {
            this.SaveAsCustomItemDialogTransform = SaveAsCustomItemDialogTransform;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.SaveAsCustomItemDialog.View.SaveAsCustomItemDialogTransform
{
    public sealed class SaveAsCustomItemDialogTransform
    {
        public string DontSave { get; }
        public string Save { get; }
        public string SaveAsNew { get; }

        /// <summary>
        /// Three string parameters in the order DontSave, Save, SaveAsNew. They share a type, so a
        /// misplaced argument compiles and shows up only as the wrong value in the wrong property.
        /// </summary>
        public SaveAsCustomItemDialogTransform(string DontSave, string Save, string SaveAsNew)
        {
            this.DontSave = DontSave;
            this.Save = Save;
            this.SaveAsNew = SaveAsNew;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.ApplyColorDialog
{
    /// <summary>
    /// Pairs the View and ViewModel for the apply-color dialog; neither branch refers to the other.
    /// </summary>
    public sealed class ApplyColorDialog
    {
        public View.View View { get; }
        public ViewModel.ViewModel ViewModel { get; }

        public ApplyColorDialog(View.View View, ViewModel.ViewModel ViewModel)
        {
            this.View = View;
            this.ViewModel = ViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.ApplyColorDialog.ViewModel
{
    public sealed class ViewModel
    {
        public ApplyColorDialogViewModel.ApplyColorDialogViewModel ApplyColorDialogViewModel{ get; }

        public ViewModel(ApplyColorDialogViewModel.ApplyColorDialogViewModel ApplyColorDialogViewModel)
        {
            this.ApplyColorDialogViewModel = ApplyColorDialogViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.ApplyColorDialog.ViewModel.ApplyColorDialogViewModel
{
    public sealed class ApplyColorDialogViewModel
    {
        public string ApplyTextureColor { get; }
        public string Cancel { get; }
        public string StartTextureEdit { get; }
        public string Title { get; }

        /// <summary>
        /// Four string parameters in alphabetical order: ApplyTextureColor, Cancel,
        /// StartTextureEdit, Title. The compiler cannot tell them apart, so callers must match this
        /// order exactly.
        /// </summary>
        public ApplyColorDialogViewModel(string ApplyTextureColor, string Cancel, string StartTextureEdit, string Title)
        {
            this.ApplyTextureColor = ApplyTextureColor;
            this.Cancel = Cancel;
            this.StartTextureEdit = StartTextureEdit;
            this.Title = Title;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.ApplyColorDialog.View
{
    /// <summary>
    /// Inside this namespace, the name ApplyColorDialog first resolves to the nested
    /// ApplyColorDialog namespace under View. The ApplyColorDialog property therefore holds the
    /// single-string DontDisplay class, not the outer ApplyColorDialog that owns this View.
    /// </summary>
    public sealed class View
    {
        public ApplyColorDialog.ApplyColorDialog ApplyColorDialog { get; }
        public ApplyColorDialogTransform.ApplyColorDialogTransform ApplyColorDialogTransform { get; }

        public View(ApplyColorDialog.ApplyColorDialog ApplyColorDialog, ApplyColorDialogTransform.ApplyColorDialogTransform ApplyColorDialogTransform)
        {
            this.ApplyColorDialog = ApplyColorDialog;
            this.ApplyColorDialogTransform = ApplyColorDialogTransform;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.ApplyColorDialog.View.ApplyColorDialog
{
    /// <summary>
    /// Has the same single DontDisplay member as ApplyColorDialogTransform, yet the two are
    /// separate types, and an instance of one cannot stand in for the other.
    /// </summary>
    public sealed class ApplyColorDialog
    {
        public string DontDisplay { get; }

        public ApplyColorDialog(string DontDisplay)
        {
            this.DontDisplay = DontDisplay;
        }
    }

}

namespace MilaBex.UI.Messages.Studio.Scripts.EditRootScreen.ApplyColorDialog.View.ApplyColorDialogTransform
{
    public sealed class ApplyColorDialogTransform
    {
        public string DontDisplay { get; }

        /// <summary>
        /// The DontDisplay value is kept apart from the one in the sibling ApplyColorDialog, so the
        /// two may hold different strings.
        /// </summary>
        public ApplyColorDialogTransform(string DontDisplay)
        {
            this.DontDisplay = DontDisplay;
        }
    }
}
