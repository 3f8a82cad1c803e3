/*
 * Defines four independent immutable trees of strings: EditRootScreen, Dialog, ColorSelection and
 * AccountIcon. EditRootScreen has nine members, one a direct string and eight nested dialog or
 * view classes. Dialog and AccountIcon each wrap a single ViewModel that leads down to their
 * leaves, and ColorSelection is a flat class of nine strings. None of the four roots refers to
 * another, so each is built on its own. Every property is get-only and assigned once in its
 * constructor without validation, so children must exist before their parent is created.
 */
namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen
{
  public sealed class EditRootScreen
  {
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.AddClothingCustomItemDialog.AddClothingCustomItemDialog AddClothingCustomItemDialog { get; }
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ApplyColorDialog.ApplyColorDialog ApplyColorDialog { get; }
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.ConfirmCustomItemSavingDialog ConfirmCustomItemSavingDialog { get; }
    /// <summary>
    /// FailedToLoadCustomItemsMessage is the only member held directly as a string rather than
    /// inside a child class.
    /// </summary>
    public string FailedToLoadCustomItemsMessage { get; }
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ModelPresets.ModelPresets ModelPresets { get; }
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.NewlySavedCustomItemDialog.NewlySavedCustomItemDialog NewlySavedCustomItemDialog { get; }
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.PresetsSelector.PresetsSelector PresetsSelector { get; }
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.SaveAsCustomItemDialog SaveAsCustomItemDialog { get; }
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ViewModel.ViewModel ViewModel { get; }
    /// <summary>
    /// Parameters follow alphabetical order, and the single string sits fourth among eight distinct
    /// class types, so only that slot accepts a string and misplacing any child object fails to
    /// compile.
    /// </summary>
    public EditRootScreen(global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.AddClothingCustomItemDialog.AddClothingCustomItemDialog AddClothingCustomItemDialog, global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ApplyColorDialog.ApplyColorDialog ApplyColorDialog, global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.ConfirmCustomItemSavingDialog ConfirmCustomItemSavingDialog, string FailedToLoadCustomItemsMessage, global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ModelPresets.ModelPresets ModelPresets, global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.NewlySavedCustomItemDialog.NewlySavedCustomItemDialog NewlySavedCustomItemDialog, global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.PresetsSelector.PresetsSelector PresetsSelector, global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.SaveAsCustomItemDialog SaveAsCustomItemDialog, global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ViewModel.ViewModel ViewModel)
    {
      this.AddClothingCustomItemDialog = AddClothingCustomItemDialog;
      this.ApplyColorDialog = ApplyColorDialog;
      this.ConfirmCustomItemSavingDialog = ConfirmCustomItemSavingDialog;
      this.FailedToLoadCustomItemsMessage = FailedToLoadCustomItemsMessage;
      this.ModelPresets = ModelPresets;
      this.NewlySavedCustomItemDialog = NewlySavedCustomItemDialog;
      this.PresetsSelector = PresetsSelector;
      this.SaveAsCustomItemDialog = SaveAsCustomItemDialog;
      this.ViewModel = ViewModel;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.ViewModel
{
  /// <summary>
  /// Collects eleven strings. OverwriteItem and SaveAsNewItem also exist on PresetsSelector and
  /// TemporaryCustomItem, and SaveAsNewItem also exists on SaveAsCustomItemDialog. Each copy is a
  /// separate slot filled by its own constructor argument, so keeping them matching is up to
  /// whoever builds the tree.
  /// </summary>
  public sealed class ViewModel
  {
    public string AllHairColor { get; }
    public string BaseColor { get; }
    public string Customize { get; }
    public string EditMaterial { get; }
    public string EditTexture { get; }
    public string HairBumpiness { get; }
    public string HairTexture { get; }
    public string OverwriteItem { get; }
    public string SaveAsCustomItem { get; }
    public string SaveAsNewItem { get; }
    public string ToApplyColorOnStartEditing { get; }
    /// <summary>
    /// Eleven string parameters in alphabetical order make positional calls easy to misalign,
    /// because any swap still compiles; named arguments are the dependable way to call this
    /// constructor.
    /// </summary>
    public ViewModel(string AllHairColor, string BaseColor, string Customize, string EditMaterial, string EditTexture, string HairBumpiness, string HairTexture, string OverwriteItem, string SaveAsCustomItem, string SaveAsNewItem, string ToApplyColorOnStartEditing)
    {
      this.AllHairColor = AllHairColor;
      this.BaseColor = BaseColor;
      this.Customize = Customize;
      this.EditMaterial = EditMaterial;
      this.EditTexture = EditTexture;
      this.HairBumpiness = HairBumpiness;
      this.HairTexture = HairTexture;
      this.OverwriteItem = OverwriteItem;
      this.SaveAsCustomItem = SaveAsCustomItem;
      this.SaveAsNewItem = SaveAsNewItem;
      this.ToApplyColorOnStartEditing = ToApplyColorOnStartEditing;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.SaveAsCustomItemDialog
{
  /// <summary>
  /// Holds eight strings, three of them titles for quitting the hair bone, hair design and texture
  /// editors. The class only stores the three titles and has no logic to choose among them.
  /// </summary>
  public sealed class SaveAsCustomItemDialog
  {
    public string ItemsToSave { get; }
    public string Overwrite { get; }
    public string QuitWithoutSaving { get; }
    public string SaveAsNewItem { get; }
    public string SaveConfirmationMessage { get; }
    public string TitleQuitHairBoneEditor { get; }
    public string TitleQuitHairDesignEditor { get; }
    public string TitleQuitTextureEditor { get; }
    public SaveAsCustomItemDialog(string ItemsToSave, string Overwrite, string QuitWithoutSaving, string SaveAsNewItem, string SaveConfirmationMessage, string TitleQuitHairBoneEditor, string TitleQuitHairDesignEditor, string TitleQuitTextureEditor)
    {
      this.ItemsToSave = ItemsToSave;
      this.Overwrite = Overwrite;
      this.QuitWithoutSaving = QuitWithoutSaving;
      this.SaveAsNewItem = SaveAsNewItem;
      this.SaveConfirmationMessage = SaveConfirmationMessage;
      this.TitleQuitHairBoneEditor = TitleQuitHairBoneEditor;
      this.TitleQuitHairDesignEditor = TitleQuitHairDesignEditor;
      this.TitleQuitTextureEditor = TitleQuitTextureEditor;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.PresetsSelector
{
  /// <summary>
  /// Custom and CustomItems are separate strings with no link between them. Likewise, OverwriteItem
  /// and SaveAsNewItem here are independent of their namesakes on ViewModel.
  /// </summary>
  public sealed class PresetsSelector
  {
    public string Custom { get; }
    public string CustomItems { get; }
    public string OverwriteItem { get; }
    public string Preset { get; }
    public string SaveAsNewItem { get; }
    public PresetsSelector(string Custom, string CustomItems, string OverwriteItem, string Preset, string SaveAsNewItem)
    {
      this.Custom = Custom;
      this.CustomItems = CustomItems;
      this.OverwriteItem = OverwriteItem;
      this.Preset = Preset;
      this.SaveAsNewItem = SaveAsNewItem;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.NewlySavedCustomItemDialog
{
  /// <summary>
  /// Stores CategoryFormat, CategorySeparator and NewlySavedMessageFormat exactly as given. It does
  /// no formatting or joining of its own, so any use of these as format or separator text happens
  /// in the code that reads them.
  /// </summary>
  public sealed class NewlySavedCustomItemDialog
  {
    public string CategoryFormat { get; }
    public string CategorySeparator { get; }
    public string NewlySavedMessageFormat { get; }
    public NewlySavedCustomItemDialog(string CategoryFormat, string CategorySeparator, string NewlySavedMessageFormat)
    {
      this.CategoryFormat = CategoryFormat;
      this.CategorySeparator = CategorySeparator;
      this.NewlySavedMessageFormat = NewlySavedMessageFormat;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.ModelPresets
{
  /// <summary>
  /// Adds one level of nesting, reached as EditRootScreen.ModelPresets.TemporaryCustomItem, around
  /// three strings.
  /// </summary>
  public sealed class ModelPresets
  {
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ModelPresets.TemporaryCustomItem.TemporaryCustomItem TemporaryCustomItem { get; }
    public ModelPresets(global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ModelPresets.TemporaryCustomItem.TemporaryCustomItem TemporaryCustomItem)
    {
      this.TemporaryCustomItem = TemporaryCustomItem;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.ModelPresets.TemporaryCustomItem
{
  /// <summary>
  /// Its OverwriteItem and SaveAsNewItem are stored apart from the same-named strings on ViewModel
  /// and PresetsSelector, so each must be supplied separately.
  /// </summary>
  public sealed class TemporaryCustomItem
  {
    public string Customizing { get; }
    public string OverwriteItem { get; }
    public string SaveAsNewItem { get; }
    public TemporaryCustomItem(string Customizing, string OverwriteItem, string SaveAsNewItem)
    {
      this.Customizing = Customizing;
      this.OverwriteItem = OverwriteItem;
      this.SaveAsNewItem = SaveAsNewItem;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog
{
  /// <summary>
  /// Holds the dialog's own ContinueWithoutSave, Description and Title, plus two nested variants,
  /// Export and Rename, each with its own ContinueWithoutSave and Description. The three sets are
  /// independent, and when a variant string is null or empty there is no fallback to the parent's
  /// text.
  /// </summary>
  public sealed class ConfirmCustomItemSavingDialog
  {
    public string ContinueWithoutSave { get; }
    public string Description { get; }
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Export.Export Export { get; }
    public global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Rename.Rename Rename { get; }
    public string Title { get; }
    /// <summary>
    /// Three string parameters surround two class-typed ones in alphabetical order, so
    /// ContinueWithoutSave, Description and Title can be mixed up by position without a compile
    /// error.
    /// </summary>
    public ConfirmCustomItemSavingDialog(string ContinueWithoutSave, string Description, global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Export.Export Export, global::MilaBex.UI.Messages.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Rename.Rename Rename, string Title)
    {
      this.ContinueWithoutSave = ContinueWithoutSave;
      this.Description = Description;
      this.Export = Export;
      this.Rename = Rename;
      this.Title = Title;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Rename
{
  /// <summary>
  /// Has the same two property names as Export but is a distinct type, so a Rename can't be passed
  /// where an Export is expected.
  /// </summary>
  public sealed class Rename
  {
    public string ContinueWithoutSave { get; }
    public string Description { get; }
    public Rename(string ContinueWithoutSave, string Description)
    {
      this.ContinueWithoutSave = ContinueWithoutSave;
      this.Description = Description;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.ConfirmCustomItemSavingDialog.Export
{
  public sealed class Export
  {
    public string ContinueWithoutSave { get; }
    public string Description { get; }
    public Export(string ContinueWithoutSave, string Description)
    {
      this.ContinueWithoutSave = ContinueWithoutSave;
      this.Description = Description;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.ApplyColorDialog
{
  /// <summary>
  /// ViewModel.ToApplyColorOnStartEditing is a separate string from everything here, and nothing
  /// ties the two together.
  /// </summary>
  public sealed class ApplyColorDialog
  {
    public string Description { get; }
    public string StartTextureEdit { get; }
    public string Title { get; }
    public ApplyColorDialog(string Description, string StartTextureEdit, string Title)
    {
      this.Description = Description;
      this.StartTextureEdit = StartTextureEdit;
      this.Title = Title;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.EditRootScreen.AddClothingCustomItemDialog
{
  public sealed class AddClothingCustomItemDialog
  {
    public string CategoryListHeaderSelectTemplate { get; }
    public string TitleAddTemplate { get; }
    public string TitleSelectTemplate { get; }
    public AddClothingCustomItemDialog(string CategoryListHeaderSelectTemplate, string TitleAddTemplate, string TitleSelectTemplate)
    {
      this.CategoryListHeaderSelectTemplate = CategoryListHeaderSelectTemplate;
      this.TitleAddTemplate = TitleAddTemplate;
      this.TitleSelectTemplate = TitleSelectTemplate;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.Dialog
{
  /// <summary>
  /// Dialog adds one level above its ViewModel, as AccountIcon does. The ViewModel classes under
  /// Dialog, AccountIcon and EditRootScreen are unrelated types.
  /// </summary>
  public sealed class Dialog
  {
    public global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.ViewModel ViewModel { get; }
    public Dialog(global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.ViewModel ViewModel)
    {
      this.ViewModel = ViewModel;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel
{
  /// <summary>
  /// Holds four settings groups, each a distinct type; three of them pair a Title with choice
  /// strings, while SettingDialog holds only a Title.
  /// </summary>
  public sealed class ViewModel
  {
    public global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.LanguageSettingViewModel.LanguageSettingViewModel LanguageSettingViewModel { get; }
    public global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.PreviewQualitySettingViewModel.PreviewQualitySettingViewModel PreviewQualitySettingViewModel { get; }
    public global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.SettingDialog.SettingDialog SettingDialog { get; }
    public global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.ThemeSettingViewModel.ThemeSettingViewModel ThemeSettingViewModel { get; }
    public ViewModel(global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.LanguageSettingViewModel.LanguageSettingViewModel LanguageSettingViewModel, global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.PreviewQualitySettingViewModel.PreviewQualitySettingViewModel PreviewQualitySettingViewModel, global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.SettingDialog.SettingDialog SettingDialog, global::MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.ThemeSettingViewModel.ThemeSettingViewModel ThemeSettingViewModel)
    {
      this.LanguageSettingViewModel = LanguageSettingViewModel;
      this.PreviewQualitySettingViewModel = PreviewQualitySettingViewModel;
      this.SettingDialog = SettingDialog;
      this.ThemeSettingViewModel = ThemeSettingViewModel;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.ThemeSettingViewModel
{
  /// <summary>
  /// Offers exactly two choice strings, Dark and Light, next to Title; a third option would need a
  /// new property and a new constructor argument at every call site.
  /// </summary>
  public sealed class ThemeSettingViewModel
  {
    public string Dark { get; }
    public string Light { get; }
    public string Title { get; }
    public ThemeSettingViewModel(string Dark, string Light, string Title)
    {
      this.Dark = Dark;
      this.Light = Light;
      this.Title = Title;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.SettingDialog
{
  public sealed class SettingDialog
  {
    public string Title { get; }
    public SettingDialog(string Title)
    {
      this.Title = Title;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.PreviewQualitySettingViewModel
{
  public sealed class PreviewQualitySettingViewModel
  {
    public string High { get; }
    public string Normal { get; }
    public string Title { get; }
    public PreviewQualitySettingViewModel(string High, string Normal, string Title)
    {
      this.High = High;
      this.Normal = Normal;
      this.Title = Title;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.Dialog.ViewModel.LanguageSettingViewModel
{
  /// <summary>
  /// Holds labels for just two languages, English and Japanese; adding another means a new property
  /// and an extra argument wherever this is constructed.
  /// </summary>
  public sealed class LanguageSettingViewModel
  {
    public string English { get; }
    public string Japanese { get; }
    public string Title { get; }
    public LanguageSettingViewModel(string English, string Japanese, string Title)
    {
      this.English = English;
      this.Japanese = Japanese;
      this.Title = Title;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.ColorSelection
{
  /// <summary>
  /// A flat class of nine strings with no nesting. Its BaseColor is separate from
  /// ViewModel.BaseColor under EditRootScreen, and each gets its own argument.
  /// </summary>
  public sealed class ColorSelection
  {
    public string BaseColor { get; }
    public string BothEyes { get; }
    public string Color { get; }
    public string HighlightColor { get; }
    public string LeftEye { get; }
    public string MainColor { get; }
    public string RightEye { get; }
    public string ShadowColor { get; }
    public string SkinColor { get; }
    /// <summary>
    /// All nine parameters are strings in alphabetical order, so a positional call that swaps
    /// LeftEye and RightEye, for example, still compiles; named arguments guard against that.
    /// </summary>
    public ColorSelection(string BaseColor, string BothEyes, string Color, string HighlightColor, string LeftEye, string MainColor, string RightEye, string ShadowColor, string SkinColor)
    {
      this.BaseColor = BaseColor;
      this.BothEyes = BothEyes;
      this.Color = Color;
      this.HighlightColor = HighlightColor;
      this.LeftEye = LeftEye;
      this.MainColor = MainColor;
      this.RightEye = RightEye;
      this.ShadowColor = ShadowColor;
      this.SkinColor = SkinColor;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.AccountIcon
{
  /// <summary>
  /// Wraps a ViewModel that in turn wraps AccountMenuItemDataSources, so the strings sit two levels
  /// below this root.
  /// </summary>
  public sealed class AccountIcon
  {
    public global::MilaBex.UI.Messages.V1.Studio.AccountIcon.ViewModel.ViewModel ViewModel { get; }
    public AccountIcon(global::MilaBex.UI.Messages.V1.Studio.AccountIcon.ViewModel.ViewModel ViewModel)
    {
      this.ViewModel = ViewModel;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.AccountIcon.ViewModel
{
  public sealed class ViewModel
  {
    public global::MilaBex.UI.Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.AccountMenuItemDataSources AccountMenuItemDataSources { get; }
    public ViewModel(global::MilaBex.UI.Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources.AccountMenuItemDataSources AccountMenuItemDataSources)
    {
      this.AccountMenuItemDataSources = AccountMenuItemDataSources;
    }
  }
}

namespace MilaBex.UI.Messages.V1.Studio.AccountIcon.ViewModel.AccountMenuItemDataSources
{
  /// <summary>
  /// Holds eight strings for account menu items. Help and VRoidHub also appear on URL, but those
  /// are separate properties on an unrelated class, so the two sets are filled independently.
  /// </summary>
  public sealed class AccountMenuItemDataSources
  {
    public string DownLoadBeta { get; }
    public string ForBetaUsers { get; }
    public string Help { get; }
    public string KeyboardShortcut { get; }
    public string LogOut { get; }
    public string Settings { get; }
    public string Tutorial { get; }
    public string VRoidHub { get; }
    /// <summary>
    /// Eight string parameters in alphabetical order; as with the other flat string classes, the
    /// compiler does not enforce argument order.
    /// </summary>
    public AccountMenuItemDataSources(string DownLoadBeta, string ForBetaUsers, string Help, string KeyboardShortcut, string LogOut, string Settings, string Tutorial, string VRoidHub)
    {
      this.DownLoadBeta = DownLoadBeta;
      this.ForBetaUsers = ForBetaUsers;
      this.Help = Help;
      this.KeyboardShortcut = KeyboardShortcut;
      this.LogOut = LogOut;
      this.Settings = Settings;
      this.Tutorial = Tutorial;
      this.VRoidHub = VRoidHub;
    }
  }
}
