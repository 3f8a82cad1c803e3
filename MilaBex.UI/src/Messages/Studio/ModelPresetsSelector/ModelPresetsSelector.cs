/*
 * Builds the read-only strings for the model presets selector as a two-branch tree. One branch
 * leads through BasePresetsSelectorViewModel to a ContextMenu with two strings. The other leads
 * through CustomItemRegistry to an ErrorDialog, an ExportCustomItem and an ImportCustomItem. Every
 * property is get-only and filled only by its constructor, so the leaves are created first and
 * handed up, and no constructor validates its input.
 */
namespace MilaBex.UI.Messages.Studio.ModelPresetsSelector
{
    public sealed class ModelPresetsSelector
    {
        public BasePresetsSelectorViewModel.BasePresetsSelectorViewModel BasePresetsSelectorViewModel { get; }
        public CustomItemRegistry.CustomItemRegistry CustomItemRegistry { get; }

        public ModelPresetsSelector(BasePresetsSelectorViewModel.BasePresetsSelectorViewModel BasePresetsSelectorViewModel, CustomItemRegistry.CustomItemRegistry CustomItemRegistry)
        {
            this.BasePresetsSelectorViewModel = BasePresetsSelectorViewModel;
            this.CustomItemRegistry = CustomItemRegistry;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.ModelPresetsSelector.CustomItemRegistry
{
    /// <summary>
    /// Gathers the three objects for custom items. They are distinct types, so the compiler rejects
    /// passing them in the wrong order.
    /// </summary>
    public sealed class CustomItemRegistry
    {
        public ErrorDialog.ErrorDialog ErrorDialog { get; }
        public ExportCustomItem.ExportCustomItem ExportCustomItem { get; }
        public ImportCustomItem.ImportCustomItem ImportCustomItem { get; }

        public CustomItemRegistry(ErrorDialog.ErrorDialog ErrorDialog, ExportCustomItem.ExportCustomItem ExportCustomItem, ImportCustomItem.ImportCustomItem ImportCustomItem)
        {
            this.ErrorDialog = ErrorDialog;
            this.ExportCustomItem = ExportCustomItem;
            this.ImportCustomItem = ImportCustomItem;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.ModelPresetsSelector.CustomItemRegistry.ImportCustomItem
{
    public sealed class ImportCustomItem
    {
        public string DialogFileType { get; }
        public string Dialogtitle { get; }

        /// <summary>
        /// Both parameters are strings, so swapping DialogFileType and Dialogtitle compiles and
        /// stores each in the other property. Because C# is case-sensitive, readers must spell
        /// Dialogtitle exactly as written.
        /// </summary>
        public ImportCustomItem(string DialogFileType, string Dialogtitle)
        {
            this.DialogFileType = DialogFileType;
            this.Dialogtitle = Dialogtitle;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.ModelPresetsSelector.CustomItemRegistry.ExportCustomItem
{
    public sealed class ExportCustomItem
    {
        public string Dialogtitle { get; }

        /// <summary>
        /// Keeps the single Dialogtitle string; its casing matches the property of the same name in
        /// ImportCustomItem.
        /// </summary>
        public ExportCustomItem(string Dialogtitle)
        {
            this.Dialogtitle = Dialogtitle;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.ModelPresetsSelector.CustomItemRegistry.ErrorDialog
{
    public sealed class ErrorDialog
    {
        public string ExportErrorTitle { get; }
        public string ImportErrorDescription { get; }
        public string ImportErrorTitle { get; }
        public string IncompatibleDescription { get; }
        public string IncompatibleTitle { get; }
        public string SecurityErrorDescription { get; }

        /// <summary>
        /// All six parameters are strings, so the compiler cannot catch an argument in the wrong
        /// slot. Callers must follow this exact order, which is alphabetical: ExportErrorTitle,
        /// ImportErrorDescription, ImportErrorTitle, IncompatibleDescription, IncompatibleTitle,
        /// SecurityErrorDescription.
        /// </summary>
        public ErrorDialog(string ExportErrorTitle, string ImportErrorDescription, string ImportErrorTitle, string IncompatibleDescription, string IncompatibleTitle, string SecurityErrorDescription)
        {
            this.ExportErrorTitle = ExportErrorTitle;
            this.ImportErrorDescription = ImportErrorDescription;
            this.ImportErrorTitle = ImportErrorTitle;
            this.IncompatibleDescription = IncompatibleDescription;
            this.IncompatibleTitle = IncompatibleTitle;
            this.SecurityErrorDescription = SecurityErrorDescription;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.ModelPresetsSelector.BasePresetsSelectorViewModel
{
    public sealed class BasePresetsSelectorViewModel
    {
        public ContextMenu.ContextMenu ContextMenu { get; }

        public BasePresetsSelectorViewModel(ContextMenu.ContextMenu ContextMenu)
        {
            this.ContextMenu = ContextMenu;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.ModelPresetsSelector.BasePresetsSelectorViewModel.ContextMenu
{
    public sealed class ContextMenu
    {
        public string ReName { get; }
        public string SaveAndExport { get; }

        /// <summary>
        /// ReName and SaveAndExport are both strings, so only the argument order at the call site
        /// decides which value lands where.
        /// </summary>
        public ContextMenu(string ReName, string SaveAndExport)
        {
            this.ReName = ReName;
            this.SaveAndExport = SaveAndExport;
        }
    }
}
