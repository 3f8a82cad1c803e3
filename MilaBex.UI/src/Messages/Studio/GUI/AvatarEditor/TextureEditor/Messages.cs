/*
 * Holds a read-only tree of string values grouped under screen and model names, with one sealed
 * class per node. Branch classes hold child nodes and leaf classes hold strings, and the namespace
 * path of each class repeats the property chain that leads to it. For example,
 * EditRootScreen.ApplyColorDialog.View.ApplyColorDialog.InfoMessage is reached through properties
 * of the same names. Every property is get-only and set once in its constructor, so the tree must
 * be built bottom-up, with leaves constructed before the nodes that hold them. No constructor
 * checks its arguments, so null or empty values are stored as given.
 */
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.TextureEditor
{
    /// <summary>
    /// Branch node with two children. Like every constructor in this file, its parameters follow
    /// the alphabetical order of the property names, here ColorSelector before
    /// ParameterConfigPanel.
    /// </summary>
    public  sealed class TextureEditor
    {
        public MilaBex.UI.Messages.Studio.GUI.AvatarEditor.TextureEditor.ColorSelector.ColorSelector ColorSelector { get; }
        public MilaBex.UI.Messages.Studio.GUI.AvatarEditor.TextureEditor.ParameterConfigPanel.ParameterConfigPanel ParameterConfigPanel { get; }
        /// <summary>
        /// Each parameter has the same name as its property and hides it inside the constructor.
        /// The this. prefix is what makes each line assign the property. Without it, ColorSelector
        /// = ColorSelector would assign the parameter to itself and leave the property null.
        /// </summary>
        public TextureEditor(MilaBex.UI.Messages.Studio.GUI.AvatarEditor.TextureEditor.ColorSelector.ColorSelector ColorSelector, MilaBex.UI.Messages.Studio.GUI.AvatarEditor.TextureEditor.ParameterConfigPanel.ParameterConfigPanel ParameterConfigPanel)
        {
            this.ColorSelector = ColorSelector;
            this.ParameterConfigPanel = ParameterConfigPanel;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.TextureEditor.ParameterConfigPanel
{
    /// <summary>
    /// Leaf holding a single string. A null passed here is kept and only shows up when a reader
    /// uses Parameter.
    /// </summary>
    public  sealed class ParameterConfigPanel
    {
        public string Parameter { get; }
        public ParameterConfigPanel(string Parameter)
        {
            this.Parameter = Parameter;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.TextureEditor.ColorSelector
{
    /// <summary>
    /// Leaf holding one string under the name HashCharacter. The constructor stores the value
    /// without checking its length or content.
    /// </summary>
    public  sealed class ColorSelector
    {
        public string HashCharacter { get; }
        public ColorSelector(string HashCharacter)
        {
            this.HashCharacter = HashCharacter;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.PhotoBooth
{
    /// <summary>
    /// Branch with a single child. Its only job is to place PhotoBoothViewPanel one level deeper in
    /// the property chain.
    /// </summary>
    public  sealed class PhotoBooth
    {
        public MilaBex.UI.Messages.Studio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel.PhotoBoothViewPanel PhotoBoothViewPanel { get; }
        public PhotoBooth(MilaBex.UI.Messages.Studio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel.PhotoBoothViewPanel PhotoBoothViewPanel)
        {
            this.PhotoBoothViewPanel = PhotoBoothViewPanel;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel
{
    /// <summary>
    /// Leaf whose two property names differ only in word order.
    /// </summary>
    public  sealed class PhotoBoothViewPanel
    {
        public string PoseSelect { get; }
        public string SelectPose { get; }
        /// <summary>
        /// PoseSelect comes first because it sorts before SelectPose. Both parameters are strings,
        /// so passing them in swapped order still compiles and silently exchanges the two values.
        /// Named arguments, such as PoseSelect: and SelectPose:, tie each value to its property.
        /// </summary>
        public PhotoBoothViewPanel(string PoseSelect, string SelectPose)
        {
            this.PoseSelect = PoseSelect;
            this.SelectPose = SelectPose;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.HairEditor
{
    /// <summary>
    /// This HairEditor is a different type from Scripts.HairEditor.HairEditor and
    /// Model.HairEditor.HairEditor. The three share a name but not a namespace, so one cannot be
    /// passed where another is expected. The full type names used throughout keep each reference
    /// unambiguous.
    /// </summary>
    public  sealed class HairEditor
    {
        public MilaBex.UI.Messages.Studio.GUI.AvatarEditor.HairEditor.HairEditorPanel.HairEditorPanel HairEditorPanel { get; }
        public HairEditor(MilaBex.UI.Messages.Studio.GUI.AvatarEditor.HairEditor.HairEditorPanel.HairEditorPanel HairEditorPanel)
        {
            this.HairEditorPanel = HairEditorPanel;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.HairEditor.HairEditorPanel
{
    /// <summary>
    /// Has the same shape as FacePropertyPanel, one string called PresetNameDummy, but the two are
    /// separate types and hold separate values.
    /// </summary>
    public  sealed class HairEditorPanel
    {
        public string PresetNameDummy { get; }
        public HairEditorPanel(string PresetNameDummy)
        {
            this.PresetNameDummy = PresetNameDummy;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.FaceEditor
{
    /// <summary>
    /// Branch wrapping FacePropertyPanel, built the same way as the HairEditor branch above.
    /// </summary>
    public  sealed class FaceEditor
    {
        public MilaBex.UI.Messages.Studio.GUI.AvatarEditor.FaceEditor.FacePropertyPanel.FacePropertyPanel FacePropertyPanel { get; }
        public FaceEditor(MilaBex.UI.Messages.Studio.GUI.AvatarEditor.FaceEditor.FacePropertyPanel.FacePropertyPanel FacePropertyPanel)
        {
            this.FacePropertyPanel = FacePropertyPanel;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.FaceEditor.FacePropertyPanel
{
    /// <summary>
    /// Leaf whose PresetNameDummy is independent of the HairEditorPanel property of the same name.
    /// Setting one does not affect the other.
    /// </summary>
    public  sealed class FacePropertyPanel
    {
        public string PresetNameDummy { get; }
        public FacePropertyPanel(string PresetNameDummy)
        {
            this.PresetNameDummy = PresetNameDummy;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.ClothingEditor
{
    /// <summary>
    /// Branch whose only child is ClothingPresetPropertyPanel.
    /// </summary>
    public  sealed class ClothingEditor
    {
        public MilaBex.UI.Messages.Studio.GUI.AvatarEditor.ClothingEditor.ClothingPresetPropertyPanel.ClothingPresetPropertyPanel ClothingPresetPropertyPanel { get; }
        public ClothingEditor(MilaBex.UI.Messages.Studio.GUI.AvatarEditor.ClothingEditor.ClothingPresetPropertyPanel.ClothingPresetPropertyPanel ClothingPresetPropertyPanel)
        {
            this.ClothingPresetPropertyPanel = ClothingPresetPropertyPanel;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.ClothingEditor.ClothingPresetPropertyPanel
{
    /// <summary>
    /// Leaf holding the string Preset. Empty and null values are accepted.
    /// </summary>
    public  sealed class ClothingPresetPropertyPanel
    {
        public string Preset { get; }
        public ClothingPresetPropertyPanel(string Preset)
        {
            this.Preset = Preset;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.AccessoryDesignEditorScreenTransform
{
    /// <summary>
    /// Leaf holding ScreenName. AccessoryBoneEditorScreenTransform below has the same shape, but
    /// each type keeps its own value.
    /// </summary>
    public  sealed class AccessoryDesignEditorScreenTransform
    {
        public string ScreenName { get; }
        public AccessoryDesignEditorScreenTransform(string ScreenName)
        {
            this.ScreenName = ScreenName;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.GUI.AvatarEditor.AccessoryBoneEditorScreenTransform
{
    /// <summary>
    /// Separate type from AccessoryDesignEditorScreenTransform, even though both expose only
    /// ScreenName.
    /// </summary>
    public  sealed class AccessoryBoneEditorScreenTransform
    {
        public string ScreenName { get; }
        public AccessoryBoneEditorScreenTransform(string ScreenName)
        {
            this.ScreenName = ScreenName;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.EditRootScreen
{
    /// <summary>
    /// Branch with three dialog children. Because each has a distinct type, a mistake in the order
    /// of arguments fails to compile instead of mixing up values.
    /// </summary>
    public  sealed class EditRootScreen
    {
        public MilaBex.UI.Messages.Studio.EditRootScreen.ApplyColorDialog.ApplyColorDialog ApplyColorDialog { get; }
        public MilaBex.UI.Messages.Studio.EditRootScreen.ConfirmCustomItemSaving.ConfirmCustomItemSaving ConfirmCustomItemSaving { get; }
        public MilaBex.UI.Messages.Studio.EditRootScreen.ImportCustomItemDialog.ImportCustomItemDialog ImportCustomItemDialog { get; }
        /// <summary>
        /// Parameters follow alphabetical order: ApplyColorDialog, ConfirmCustomItemSaving,
        /// ImportCustomItemDialog. Each child must be constructed before this node.
        /// </summary>
        public EditRootScreen(MilaBex.UI.Messages.Studio.EditRootScreen.ApplyColorDialog.ApplyColorDialog ApplyColorDialog, MilaBex.UI.Messages.Studio.EditRootScreen.ConfirmCustomItemSaving.ConfirmCustomItemSaving ConfirmCustomItemSaving, MilaBex.UI.Messages.Studio.EditRootScreen.ImportCustomItemDialog.ImportCustomItemDialog ImportCustomItemDialog)
        {
            this.ApplyColorDialog = ApplyColorDialog;
            this.ConfirmCustomItemSaving = ConfirmCustomItemSaving;
            this.ImportCustomItemDialog = ImportCustomItemDialog;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.EditRootScreen.ImportCustomItemDialog
{
    /// <summary>
    /// Leaf with four strings. The lower-case importedLabel is a property name like any other and
    /// is read with exactly that casing.
    /// </summary>
    public  sealed class ImportCustomItemDialog
    {
        public string DontWear { get; }
        public string importedLabel { get; }
        public string Title { get; }
        public string Wear { get; }
        /// <summary>
        /// Parameters are sorted alphabetically without regard to case. importedLabel sits between
        /// DontWear and Title, whereas a case-sensitive ordinal sort would put it after Wear. All
        /// four are strings, so any misordering compiles silently.
        /// </summary>
        public ImportCustomItemDialog(string DontWear, string importedLabel, string Title, string Wear)
        {
            this.DontWear = DontWear;
            this.importedLabel = importedLabel;
            this.Title = Title;
            this.Wear = Wear;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.EditRootScreen.ConfirmCustomItemSaving
{
    /// <summary>
    /// Leaf with three strings. Save here is unrelated to the Save properties of
    /// SaveAsDialogController and RenameDialogController.
    /// </summary>
    public  sealed class ConfirmCustomItemSaving
    {
        public string Cancel { get; }
        public string Save { get; }
        public string StartEditWithDontSave { get; }
        /// <summary>
        /// The order is Cancel, Save, StartEditWithDontSave. Swapping any two string arguments goes
        /// unnoticed by the compiler.
        /// </summary>
        public ConfirmCustomItemSaving(string Cancel, string Save, string StartEditWithDontSave)
        {
            this.Cancel = Cancel;
            this.Save = Save;
            this.StartEditWithDontSave = StartEditWithDontSave;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.EditRootScreen.ApplyColorDialog
{
    /// <summary>
    /// First step of a three-level chain: this ApplyColorDialog holds View, and View holds an inner
    /// ApplyColorDialog from a deeper namespace.
    /// </summary>
    public  sealed class ApplyColorDialog
    {
        public MilaBex.UI.Messages.Studio.EditRootScreen.ApplyColorDialog.View.View View { get; }
        public ApplyColorDialog(MilaBex.UI.Messages.Studio.EditRootScreen.ApplyColorDialog.View.View View)
        {
            this.View = View;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.EditRootScreen.ApplyColorDialog.View
{
    /// <summary>
    /// Middle node of the chain. Its property type is View.ApplyColorDialog.ApplyColorDialog, not
    /// the outer class of the same name.
    /// </summary>
    public  sealed class View
    {
        public MilaBex.UI.Messages.Studio.EditRootScreen.ApplyColorDialog.View.ApplyColorDialog.ApplyColorDialog ApplyColorDialog { get; }
        public View(MilaBex.UI.Messages.Studio.EditRootScreen.ApplyColorDialog.View.ApplyColorDialog.ApplyColorDialog ApplyColorDialog)
        {
            this.ApplyColorDialog = ApplyColorDialog;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.EditRootScreen.ApplyColorDialog.View.ApplyColorDialog
{
    /// <summary>
    /// End of the chain. A reader gets InfoMessage through
    /// EditRootScreen.ApplyColorDialog.View.ApplyColorDialog.InfoMessage.
    /// </summary>
    public  sealed class ApplyColorDialog
    {
        public string InfoMessage { get; }
        public ApplyColorDialog(string InfoMessage)
        {
            this.InfoMessage = InfoMessage;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.Dialog
{
    /// <summary>
    /// Wrapper whose single child is Dialog.View.View. That is a different type from
    /// EditRootScreen's View.
    /// </summary>
    public  sealed class Dialog
    {
        public MilaBex.UI.Messages.Studio.Dialog.View.View View { get; }
        public Dialog(MilaBex.UI.Messages.Studio.Dialog.View.View View)
        {
            this.View = View;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.Dialog.View
{
    /// <summary>
    /// Mixes one child node with two direct strings. The LanguageSetting title therefore lives one
    /// level deeper than the other two titles.
    /// </summary>
    public  sealed class View
    {
        public MilaBex.UI.Messages.Studio.Dialog.View.LanguageSetting.LanguageSetting LanguageSetting { get; }
        public string PreviewQualitySettingTitle { get; }
        public string ThemeSettingTitle { get; }
        /// <summary>
        /// LanguageSetting comes first alphabetically, then PreviewQualitySettingTitle and
        /// ThemeSettingTitle. The two strings can be swapped without a compile error.
        /// </summary>
        public View(MilaBex.UI.Messages.Studio.Dialog.View.LanguageSetting.LanguageSetting LanguageSetting, string PreviewQualitySettingTitle, string ThemeSettingTitle)
        {
            this.LanguageSetting = LanguageSetting;
            this.PreviewQualitySettingTitle = PreviewQualitySettingTitle;
            this.ThemeSettingTitle = ThemeSettingTitle;
        }
    }
}
namespace MilaBex.UI.Messages.Studio.Dialog.View.LanguageSetting
{
    /// <summary>
    /// Leaf holding the title reached through Dialog.View.LanguageSetting.Title.
    /// </summary>
    public  sealed class LanguageSetting
    {
        public string Title { get; }
        public LanguageSetting(string Title)
        {
            this.Title = Title;
        }
    }
}
namespace MilaBex.UI.Messages.Scripts
{
    /// <summary>
    /// Branch under Scripts with one child. It shares no types with the Studio branch.
    /// </summary>
    public  sealed class Scripts
    {
        public MilaBex.UI.Messages.Scripts.HairEditor.HairEditor HairEditor { get; }
        public Scripts(MilaBex.UI.Messages.Scripts.HairEditor.HairEditor HairEditor)
        {
            this.HairEditor = HairEditor;
        }
    }
}
namespace MilaBex.UI.Messages.Scripts.HairEditor
{
    /// <summary>
    /// Holds CommonAction. Its type differs from the Studio and Model HairEditor classes.
    /// </summary>
    public  sealed class HairEditor
    {
        public MilaBex.UI.Messages.Scripts.HairEditor.CommonAction.CommonAction CommonAction { get; }
        public HairEditor(MilaBex.UI.Messages.Scripts.HairEditor.CommonAction.CommonAction CommonAction)
        {
            this.CommonAction = CommonAction;
        }
    }
}
namespace MilaBex.UI.Messages.Scripts.HairEditor.CommonAction
{
    /// <summary>
    /// Leaf with three rename strings whose names share a prefix.
    /// </summary>
    public  sealed class CommonAction
    {
        public string RenameBone { get; }
        public string RenameHair { get; }
        public string RenameHairGroup { get; }
        /// <summary>
        /// Order is RenameBone, RenameHair, RenameHairGroup. RenameHair sorts before
        /// RenameHairGroup because it is the shorter prefix.
        /// </summary>
        public CommonAction(string RenameBone, string RenameHair, string RenameHairGroup)
        {
            this.RenameBone = RenameBone;
            this.RenameHair = RenameHair;
            this.RenameHairGroup = RenameHairGroup;
        }
    }
}
namespace MilaBex.UI.Messages.SaveAsDialogController
{
    /// <summary>
    /// Leaf with four strings. Two of them, Save and SaveFailedAlert, share a prefix and sort next
    /// to each other.
    /// </summary>
    public  sealed class SaveAsDialogController
    {
        public string AvatarName { get; }
        public string ReplaceAlert { get; }
        public string Save { get; }
        public string SaveFailedAlert { get; }
        /// <summary>
        /// Order is AvatarName, ReplaceAlert, Save, SaveFailedAlert. All are strings, so placement
        /// is enforced only by position.
        /// </summary>
        public SaveAsDialogController(string AvatarName, string ReplaceAlert, string Save, string SaveFailedAlert)
        {
            this.AvatarName = AvatarName;
            this.ReplaceAlert = ReplaceAlert;
            this.Save = Save;
            this.SaveFailedAlert = SaveFailedAlert;
        }
    }
}
namespace MilaBex.UI.Messages.RenameDialogController
{
    /// <summary>
    /// Leaf with two strings. Its Save is separate from the other Save properties in this tree.
    /// </summary>
    public  sealed class RenameDialogController
    {
        public string Name { get; }
        public string Save { get; }
        public RenameDialogController(string Name, string Save)
        {
            this.Name = Name;
            this.Save = Save;
        }
    }
}
namespace MilaBex.UI.Messages.Quality
{
    /// <summary>
    /// Leaf with four level strings, stored in alphabetical order rather than in order of rank.
    /// </summary>
    public  sealed class Quality
    {
        public string High { get; }
        public string Low { get; }
        public string Medium { get; }
        public string SuperHigh { get; }
        /// <summary>
        /// The order is High, Low, Medium, SuperHigh. A call written in rank order, new
        /// Quality("low", "medium", "high", "super"), would compile and store "low" in High,
        /// "medium" in Low, "high" in Medium and "super" in SuperHigh. Named arguments prevent
        /// this.
        /// </summary>
        public Quality(string High, string Low, string Medium, string SuperHigh)
        {
            this.High = High;
            this.Low = Low;
            this.Medium = Medium;
            this.SuperHigh = SuperHigh;
        }
    }
}
namespace MilaBex.UI.Messages.PushNotification
{
    /// <summary>
    /// Root of a three-level chain ending in Official.Name.
    /// </summary>
    public  sealed class PushNotification
    {
        public MilaBex.UI.Messages.PushNotification.Channel.Channel Channel { get; }
        public PushNotification(MilaBex.UI.Messages.PushNotification.Channel.Channel Channel)
        {
            this.Channel = Channel;
        }
    }
}
namespace MilaBex.UI.Messages.PushNotification.Channel
{
    /// <summary>
    /// Middle node with one child, Official.
    /// </summary>
    public  sealed class Channel
    {
        public MilaBex.UI.Messages.PushNotification.Channel.Official.Official Official { get; }
        public Channel(MilaBex.UI.Messages.PushNotification.Channel.Official.Official Official)
        {
            this.Official = Official;
        }
    }
}
namespace MilaBex.UI.Messages.PushNotification.Channel.Official
{
    /// <summary>
    /// Leaf reached through PushNotification.Channel.Official.Name.
    /// </summary>
    public  sealed class Official
    {
        public string Name { get; }
        public Official(string Name)
        {
            this.Name = Name;
        }
    }
}
namespace MilaBex.UI.Messages.Model
{
    /// <summary>
    /// Branch with four children, each of its own type. F00, M00 and N00 are taken as they stand.
    /// </summary>
    public  sealed class Model
    {
        public MilaBex.UI.Messages.Model.F00.F00 F00 { get; }
        public MilaBex.UI.Messages.Model.HairEditor.HairEditor HairEditor { get; }
        public MilaBex.UI.Messages.Model.M00.M00 M00 { get; }
        public MilaBex.UI.Messages.Model.N00.N00 N00 { get; }
        /// <summary>
        /// The arguments are ordered F00, HairEditor, M00, N00. Since each type is distinct, a
        /// misplaced argument is caught at compile time.
        /// </summary>
        public Model(MilaBex.UI.Messages.Model.F00.F00 F00, MilaBex.UI.Messages.Model.HairEditor.HairEditor HairEditor, MilaBex.UI.Messages.Model.M00.M00 M00, MilaBex.UI.Messages.Model.N00.N00 N00)
        {
            this.F00 = F00;
            this.HairEditor = HairEditor;
            this.M00 = M00;
            this.N00 = N00;
        }
    }
}
namespace MilaBex.UI.Messages.Model.N00
{
    /// <summary>
    /// Largest branch, with twenty-three children, each a distinct type from its own namespace. All
    /// are assigned only in the constructor.
    /// </summary>
    public  sealed class N00
    {
        public MilaBex.UI.Messages.Model.N00.Accessory.Accessory Accessory { get; }
        public MilaBex.UI.Messages.Model.N00.BodySuit.BodySuit BodySuit { get; }
        public MilaBex.UI.Messages.Model.N00.Casual1.Casual1 Casual1 { get; }
        public MilaBex.UI.Messages.Model.N00.Casual2.Casual2 Casual2 { get; }
        public MilaBex.UI.Messages.Model.N00.Casual3.Casual3 Casual3 { get; }
        public MilaBex.UI.Messages.Model.N00.CatEar.CatEar CatEar { get; }
        public MilaBex.UI.Messages.Model.N00.ClothingSet.ClothingSet ClothingSet { get; }
        public MilaBex.UI.Messages.Model.N00.Formal1.Formal1 Formal1 { get; }
        public MilaBex.UI.Messages.Model.N00.GlassesHi.GlassesHi GlassesHi { get; }
        public MilaBex.UI.Messages.Model.N00.GlassesLow.GlassesLow GlassesLow { get; }
        public MilaBex.UI.Messages.Model.N00.LongBoots.LongBoots LongBoots { get; }
        public MilaBex.UI.Messages.Model.N00.LongCoat.LongCoat LongCoat { get; }
        public MilaBex.UI.Messages.Model.N00.Material.Material Material { get; }
        public MilaBex.UI.Messages.Model.N00.PartGroup.PartGroup PartGroup { get; }
        public MilaBex.UI.Messages.Model.N00.RabbitEar.RabbitEar RabbitEar { get; }
        public MilaBex.UI.Messages.Model.N00.Shoes.Shoes Shoes { get; }
        public MilaBex.UI.Messages.Model.N00.Tops.Tops Tops { get; }
        public MilaBex.UI.Messages.Model.N00.Transferable.Transferable Transferable { get; }
        public MilaBex.UI.Messages.Model.N00.TransferableGroup.TransferableGroup TransferableGroup { get; }
        public MilaBex.UI.Messages.Model.N00.UniformLongSleeve.UniformLongSleeve UniformLongSleeve { get; }
        public MilaBex.UI.Messages.Model.N00.UniformPants.UniformPants UniformPants { get; }
        public MilaBex.UI.Messages.Model.N00.UniformShortSleeve.UniformShortSleeve UniformShortSleeve { get; }
        public MilaBex.UI.Messages.Model.N00.UniformSkirt.UniformSkirt UniformSkirt { get; }
        /// <summary>
        /// Twenty-three parameters in alphabetical order, from Accessory through UniformSkirt.
        /// Adding a child means adding a property, a parameter in its sorted position, and an
        /// assignment. Every caller must then be updated, because there is no overload or default
        /// value.
        /// </summary>
        public N00(MilaBex.UI.Messages.Model.N00.Accessory.Accessory Accessory, MilaBex.UI.Messages.Model.N00.BodySuit.BodySuit BodySuit, MilaBex.UI.Messages.Model.N00.Casual1.Casual1 Casual1, MilaBex.UI.Messages.Model.N00.Casual2.Casual2 Casual2, MilaBex.UI.Messages.Model.N00.Casual3.Casual3 Casual3, MilaBex.UI.Messages.Model.N00.CatEar.CatEar CatEar, MilaBex.UI.Messages.Model.N00.ClothingSet.ClothingSet ClothingSet, MilaBex.UI.Messages.Model.N00.Formal1.Formal1 Formal1, MilaBex.UI.Messages.Model.N00.GlassesHi.GlassesHi GlassesHi, MilaBex.UI.Messages.Model.N00.GlassesLow.GlassesLow GlassesLow, MilaBex.UI.Messages.Model.N00.LongBoots.LongBoots LongBoots, MilaBex.UI.Messages.Model.N00.LongCoat.LongCoat LongCoat, MilaBex.UI.Messages.Model.N00.Material.Material Material, MilaBex.UI.Messages.Model.N00.PartGroup.PartGroup PartGroup, MilaBex.UI.Messages.Model.N00.RabbitEar.RabbitEar RabbitEar, MilaBex.UI.Messages.Model.N00.Shoes.Shoes Shoes, MilaBex.UI.Messages.Model.N00.Tops.Tops Tops, MilaBex.UI.Messages.Model.N00.Transferable.Transferable Transferable, MilaBex.UI.Messages.Model.N00.TransferableGroup.TransferableGroup TransferableGroup, MilaBex.UI.Messages.Model.N00.UniformLongSleeve.UniformLongSleeve UniformLongSleeve, MilaBex.UI.Messages.Model.N00.UniformPants.UniformPants UniformPants, MilaBex.UI.Messages.Model.N00.UniformShortSleeve.UniformShortSleeve UniformShortSleeve, MilaBex.UI.Messages.Model.N00.UniformSkirt.UniformSkirt UniformSkirt)
        {
            this.Accessory = Accessory;
            this.BodySuit = BodySuit;
            this.Casual1 = Casual1;
            this.Casual2 = Casual2;
            this.Casual3 = Casual3;
            this.CatEar = CatEar;
            this.ClothingSet = ClothingSet;
            this.Formal1 = Formal1;
            this.GlassesHi = GlassesHi;
            this.GlassesLow = GlassesLow;
            this.LongBoots = LongBoots;
            this.LongCoat = LongCoat;
            this.Material = Material;
            this.PartGroup = PartGroup;
            this.RabbitEar = RabbitEar;
            this.Shoes = Shoes;
            this.Tops = Tops;
            this.Transferable = Transferable;
            this.TransferableGroup = TransferableGroup;
            this.UniformLongSleeve = UniformLongSleeve;
            this.UniformPants = UniformPants;
            this.UniformShortSleeve = UniformShortSleeve;
            this.UniformSkirt = UniformSkirt;
        }
    }
}
namespace MilaBex.UI.Messages.Model.N00.UniformSkirt
{
    /// <summary>
    /// Holds the BlendShape node for this garment. Each garment under N00 has its own BlendShape
    /// type, so the types cannot be swapped.
    /// </summary>
    public  sealed class UniformSkirt
    {
        public MilaBex.UI.Messages.Model.N00.UniformSkirt.BlendShape.BlendShape BlendShape { get; }
        public UniformSkirt(MilaBex.UI.Messages.Model.N00.UniformSkirt.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}
namespace MilaBex.UI.Messages.Model.N00.UniformSkirt.BlendShape
{
    /// <summary>
    /// Leaf with four strings. Narrow sits between Long and Short by alphabet, not by meaning.
    /// </summary>
    public  sealed class BlendShape
    {
        public string Long { get; }
        public string Narrow { get; }
        public string Short { get; }
        public string Spread { get; }
        /// <summary>
        /// Order is Long, Narrow, Short, Spread. Passing Long and Short in each other's places
        /// compiles and swaps their values.
        /// </summary>
        public BlendShape(string Long, string Narrow, string Short, string Spread)
        {
            this.Long = Long;
            this.Narrow = Narrow;
            this.Short = Short;
            this.Spread = Spread;
        }
    }
}
namespace MilaBex.UI.Messages.Model.N00.UniformShortSleeve
{
    /// <summary>
    /// Branch with a single BlendShape child.
    /// </summary>
    public  sealed class UniformShortSleeve
    {
        public MilaBex.UI.Messages.Model.N00.UniformShortSleeve.BlendShape.BlendShape BlendShape { get; }
        public UniformShortSleeve(MilaBex.UI.Messages.Model.N00.UniformShortSleeve.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}
namespace MilaBex.UI.Messages.Model.N00.UniformShortSleeve.BlendShape
{
    /// <summary>
    /// Leaf with one string, WaistSpread. It is distinct from the Spread properties in the skirt
    /// and long-sleeve BlendShape types.
    /// </summary>
    public  sealed class BlendShape
    {
        public string WaistSpread { get; }
        public BlendShape(string WaistSpread)
        {
            this.WaistSpread = WaistSpread;
        }
    }
}
namespace MilaBex.UI.Messages.Model.N00.UniformPants
{
    /// <summary>
    /// Holds the pants BlendShape node.
    /// </summary>
    public  sealed class UniformPants
    {
        public MilaBex.UI.Messages.Model.N00.UniformPants.BlendShape.BlendShape BlendShape { get; }
        public UniformPants(MilaBex.UI.Messages.Model.N00.UniformPants.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}
namespace MilaBex.UI.Messages.Model.N00.UniformPants.BlendShape
{
    /// <summary>
    /// Leaf with four strings, two of them with the prefix Pants and two with the prefix Shoes.
    /// </summary>
    public  sealed class BlendShape
    {
        public string PantsCrease { get; }
        public string PantsWidth { get; }
        public string ShoesIn { get; }
        public string ShoesOut { get; }
        /// <summary>
        /// Order is PantsCrease, PantsWidth, ShoesIn, ShoesOut. Each pair sorts by its second word,
        /// and all four are strings.
        /// </summary>
        public BlendShape(string PantsCrease, string PantsWidth, string ShoesIn, string ShoesOut)
        {
            this.PantsCrease = PantsCrease;
            this.PantsWidth = PantsWidth;
            this.ShoesIn = ShoesIn;
            this.ShoesOut = ShoesOut;
        }
    }
}
namespace MilaBex.UI.Messages.Model.N00.UniformLongSleeve
{
    /// <summary>
    /// Holds the long-sleeve BlendShape node.
    /// </summary>
    public  sealed class UniformLongSleeve
    {
        public MilaBex.UI.Messages.Model.N00.UniformLongSleeve.BlendShape.BlendShape BlendShape { get; }
        public UniformLongSleeve(MilaBex.UI.Messages.Model.N00.UniformLongSleeve.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}
namespace MilaBex.UI.Messages.Model.N00.UniformLongSleeve.BlendShape
{
    /// <summary>
    /// Leaf with three strings. Its Spread is a separate value from the skirt's Spread.
    /// </summary>
    public  sealed class BlendShape
    {
        public string CuffTightness { get; }
        public string SleeveCrease { get; }
        public string Spread { get; }
        /// <summary>
        /// Order is CuffTightness, SleeveCrease, Spread. Because every parameter is a string, only
        /// position or named arguments decide which property each value lands in.
        /// </summary>
        public BlendShape(string CuffTightness, string SleeveCrease, string Spread)
        {
            this.CuffTightness = CuffTightness;
            this.SleeveCrease = SleeveCrease;
            this.Spread = Spread;
        }
    }
}
