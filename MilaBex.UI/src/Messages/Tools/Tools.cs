/*
 * Builds an immutable tree of strings for the Transferable tool: Tools holds one Transferable,
 * which splits into Scripts and View, and View fans out into four panel classes whose leaves are
 * plain strings. Each class is sealed and each get-only property is set once in its constructor,
 * so the tree has to be built from the leaves upward and can't be changed afterwards. No
 * constructor checks its arguments, so a null is stored as is and shows up only when that property
 * is read. Type names carry global:: because names like Transferable and View are both namespace
 * segments and class names here.
 */
namespace MilaBex.UI.Messages.Tools
{
  /// <summary>
  /// Root of this tree, holding only the Transferable branch, so a finished Transferable must exist
  /// before a Tools can be created.
  /// </summary>
  public sealed class Tools
  {
    public global::MilaBex.UI.Messages.Tools.Transferable.Transferable Transferable { get; }
    public Tools(global::MilaBex.UI.Messages.Tools.Transferable.Transferable Transferable)
    {
      // The this. prefix matters in every constructor in this tree: each parameter has the same
      // name as its property, so a bare assignment would copy the parameter onto itself and leave
      // the get-only property null.
      this.Transferable = Transferable;
    }
  }
}

namespace MilaBex.UI.Messages.Tools.Transferable
{
  /// <summary>
  /// Groups the Transferable tool texts into a script-side branch and a view-side branch, following
  /// the same split as global::MilaBex.UI.Messages.UI.
  /// </summary>
  public sealed class Transferable
  {
    public global::MilaBex.UI.Messages.Tools.Transferable.Scripts.Scripts Scripts { get; }
    public global::MilaBex.UI.Messages.Tools.Transferable.View.View View { get; }
    public Transferable(global::MilaBex.UI.Messages.Tools.Transferable.Scripts.Scripts Scripts, global::MilaBex.UI.Messages.Tools.Transferable.View.View View)
    {
      this.Scripts = Scripts;
      this.View = View;
    }
  }
}

namespace MilaBex.UI.Messages.Tools.Transferable.View
{
  public sealed class View
  {
    public global::MilaBex.UI.Messages.Tools.Transferable.View.FittingPanel.FittingPanel FittingPanel { get; }
    public global::MilaBex.UI.Messages.Tools.Transferable.View.GenerationPanel.GenerationPanel GenerationPanel { get; }
    public global::MilaBex.UI.Messages.Tools.Transferable.View.MigrationPanel.MigrationPanel MigrationPanel { get; }
    public global::MilaBex.UI.Messages.Tools.Transferable.View.SettingsPanel.SettingsPanel SettingsPanel { get; }
    /// <summary>
    /// The four parameters come in alphabetical order and each has a distinct panel type, so
    /// passing them in the wrong order fails to compile.
    /// </summary>
    public View(global::MilaBex.UI.Messages.Tools.Transferable.View.FittingPanel.FittingPanel FittingPanel, global::MilaBex.UI.Messages.Tools.Transferable.View.GenerationPanel.GenerationPanel GenerationPanel, global::MilaBex.UI.Messages.Tools.Transferable.View.MigrationPanel.MigrationPanel MigrationPanel, global::MilaBex.UI.Messages.Tools.Transferable.View.SettingsPanel.SettingsPanel SettingsPanel)
    {
      this.FittingPanel = FittingPanel;
      this.GenerationPanel = GenerationPanel;
      this.MigrationPanel = MigrationPanel;
      this.SettingsPanel = SettingsPanel;
    }
  }
}

namespace MilaBex.UI.Messages.Tools.Transferable.View.SettingsPanel
{
  public sealed class SettingsPanel
  {
    public string CopyInfo { get; }
    public string MacCopyInfo { get; }
    public string Tips { get; }
    public string Title { get; }
    public string WindowsCopyInfo { get; }
    /// <summary>
    /// All five parameters are strings listed alphabetically, so a positional call can swap two
    /// texts without any compile error; named arguments keep each text in its own slot.
    /// </summary>
    public SettingsPanel(string CopyInfo, string MacCopyInfo, string Tips, string Title, string WindowsCopyInfo)
    {
      this.CopyInfo = CopyInfo;
      this.MacCopyInfo = MacCopyInfo;
      this.Tips = Tips;
      this.Title = Title;
      this.WindowsCopyInfo = WindowsCopyInfo;
    }
  }
}

namespace MilaBex.UI.Messages.Tools.Transferable.View.MigrationPanel
{
  public sealed class MigrationPanel
  {
    public string AutoGenerateLackFolder { get; }
    public string AutoGenerateSettingFolder { get; }
    public string Copy { get; }
    public string Info { get; }
    public string Translate { get; }
    /// <summary>
    /// Uses the same alphabetical, string-only parameter layout as SettingsPanel, so argument order
    /// needs the same care.
    /// </summary>
    public MigrationPanel(string AutoGenerateLackFolder, string AutoGenerateSettingFolder, string Copy, string Info, string Translate)
    {
      this.AutoGenerateLackFolder = AutoGenerateLackFolder;
      this.AutoGenerateSettingFolder = AutoGenerateSettingFolder;
      this.Copy = Copy;
      this.Info = Info;
      this.Translate = Translate;
    }
  }
}

namespace MilaBex.UI.Messages.Tools.Transferable.View.GenerationPanel
{
  public sealed class GenerationPanel
  {
    public string Log { get; }
    public string Run { get; }
    public GenerationPanel(string Log, string Run)
    {
      this.Log = Log;
      this.Run = Run;
    }
  }
}

namespace MilaBex.UI.Messages.Tools.Transferable.View.FittingPanel
{
  public sealed class FittingPanel
  {
    public string CanEquip { get; }
    public string Equipping { get; }
    public FittingPanel(string CanEquip, string Equipping)
    {
      this.CanEquip = CanEquip;
      this.Equipping = Equipping;
    }
  }
}

namespace MilaBex.UI.Messages.Tools.Transferable.Scripts
{
  /// <summary>
  /// Its View property has the type Scripts.View.View, which is a different class from the View
  /// branch declared above, so neither can be assigned where the other is expected.
  /// </summary>
  public sealed class Scripts
  {
    public global::MilaBex.UI.Messages.Tools.Transferable.Scripts.View.View View { get; }
    public Scripts(global::MilaBex.UI.Messages.Tools.Transferable.Scripts.View.View View)
    {
      this.View = View;
    }
  }
}
