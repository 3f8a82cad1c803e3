/*
 * Top-level immutable node for the hair editor strings. It combines eighteen plain strings, mostly
 * named with a HistoryCommand suffix, with twelve child objects, each a read-only string holder
 * from a sub-namespace. A caller must build all the children first, then pass them with the plain
 * strings into the one thirty-argument constructor. The result is a tree read by walking
 * properties such as Property.MaterialSelector.EditMaterial. Nothing is checked, so a null child
 * simply yields null from its getter.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor
{
    public sealed class HairEditor
    {
        /// <summary>
        /// History command strings fill most of the scalar slots. They are interleaved
        /// alphabetically with the child objects rather than grouped separately.
        /// </summary>
        public string AddBrushHairHistoryCommand { get; }
        public string AddHairGroupHistoryCommand { get; }
        public string ChangeHasOwnValueHistoryCommand { get; }
        public string ChangeParameterHistoryCommand { get; }
        public string ChangeSelectionHistoryCommand { get; }
        public string CloneHairishHistoryCommand { get; }
        public string ConvertToBrushHairishHistoryCommand { get; }
        public string DeformHairGuideHistoryCommand { get; }
        public string DeleteBrushHairHistoryCommand { get; }
        public string DeleteHairGroupHistoryCommand { get; }
        public string DeleteMaterialHistoryCommand { get; }
        /// <summary>
        /// Child types are rooted with global:: because each child class shares its name with the
        /// namespace that holds it. Inside this namespace a short name like DesignEditor would
        /// resolve to the namespace, not the class.
        /// </summary>
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.DesignEditor.DesignEditor DesignEditor { get; }
        public string DuplicateMaterialHistoryCommand { get; }
        public string FlipHairishHistoryCommand { get; }
        /// <summary>
        /// HairBoneCommand and HairBoneViewModel both carry strings named after bone-group
        /// operations, such as AddHairToBoneGroup. They are separate objects, so a value in one is
        /// independent of the other.
        /// </summary>
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairBoneCommand.HairBoneCommand HairBoneCommand { get; }
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.HairBoneEditorToolPanel HairBoneEditorToolPanel { get; }
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairBoneViewModel.HairBoneViewModel HairBoneViewModel { get; }
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorPanel.HairEditorPanel HairEditorPanel { get; }
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorToolPanel.HairEditorToolPanel HairEditorToolPanel { get; }
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorViewController.HairEditorViewController HairEditorViewController { get; }
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorViewModel.HairEditorViewModel HairEditorViewModel { get; }
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairGroupViewModel.HairGroupViewModel HairGroupViewModel { get; }
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairishParameter.HairishParameter HairishParameter { get; }
        /// <summary>
        /// HairPropertyViewModelBase follows HairishParameter because the order ignores case. The
        /// constructor parameters use the same order.
        /// </summary>
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairPropertyViewModelBase.HairPropertyViewModelBase HairPropertyViewModelBase { get; }
        public string ImportPresetHistoryCommand { get; }
        public string ModifyHairishHistoryCommand { get; }
        public string ProceduralHairGroup { get; }
        /// <summary>
        /// Property is a one-level wrapper whose only content is a MaterialSelector holding a
        /// single string.
        /// </summary>
        public global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.Property.Property Property { get; }
        public string RenameMaterialHistoryCommand { get; }
        public string RetouchHairHistoryCommand { get; }
        
        /// <summary>
        /// Thirty parameters, strings and child objects mixed in alphabetical order. Misplacing a
        /// typed child object is a compile error. Two adjacent strings, such as
        /// RenameMaterialHistoryCommand and RetouchHairHistoryCommand, can be swapped unnoticed;
        /// named arguments avoid that.
        /// </summary>
        public HairEditor(string AddBrushHairHistoryCommand, string AddHairGroupHistoryCommand, string ChangeHasOwnValueHistoryCommand, string ChangeParameterHistoryCommand, string ChangeSelectionHistoryCommand, string CloneHairishHistoryCommand, string ConvertToBrushHairishHistoryCommand, string DeformHairGuideHistoryCommand, string DeleteBrushHairHistoryCommand, string DeleteHairGroupHistoryCommand, string DeleteMaterialHistoryCommand, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.DesignEditor.DesignEditor DesignEditor, string DuplicateMaterialHistoryCommand, string FlipHairishHistoryCommand, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairBoneCommand.HairBoneCommand HairBoneCommand, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.HairBoneEditorToolPanel HairBoneEditorToolPanel, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairBoneViewModel.HairBoneViewModel HairBoneViewModel, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorPanel.HairEditorPanel HairEditorPanel, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorToolPanel.HairEditorToolPanel HairEditorToolPanel, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorViewController.HairEditorViewController HairEditorViewController, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorViewModel.HairEditorViewModel HairEditorViewModel, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairGroupViewModel.HairGroupViewModel HairGroupViewModel, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairishParameter.HairishParameter HairishParameter, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairPropertyViewModelBase.HairPropertyViewModelBase HairPropertyViewModelBase, string ImportPresetHistoryCommand, string ModifyHairishHistoryCommand, string ProceduralHairGroup, global::MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.Property.Property Property, string RenameMaterialHistoryCommand, string RetouchHairHistoryCommand)
        {
            // These are plain reference assignments: the constructor neither validates nor clones.
            // The instance shares each child object with whoever built it. Every child class shown
            // exposes only getters, so that sharing does not let values change underneath this
            // object.
            this.AddBrushHairHistoryCommand = AddBrushHairHistoryCommand;
            this.AddHairGroupHistoryCommand = AddHairGroupHistoryCommand;
            this.ChangeHasOwnValueHistoryCommand = ChangeHasOwnValueHistoryCommand;
            this.ChangeParameterHistoryCommand = ChangeParameterHistoryCommand;
            this.ChangeSelectionHistoryCommand = ChangeSelectionHistoryCommand;
            this.CloneHairishHistoryCommand = CloneHairishHistoryCommand;
            this.ConvertToBrushHairishHistoryCommand = ConvertToBrushHairishHistoryCommand;
            this.DeformHairGuideHistoryCommand = DeformHairGuideHistoryCommand;
            this.DeleteBrushHairHistoryCommand = DeleteBrushHairHistoryCommand;
            this.DeleteHairGroupHistoryCommand = DeleteHairGroupHistoryCommand;
            this.DeleteMaterialHistoryCommand = DeleteMaterialHistoryCommand;
            this.DesignEditor = DesignEditor;
            this.DuplicateMaterialHistoryCommand = DuplicateMaterialHistoryCommand;
            this.FlipHairishHistoryCommand = FlipHairishHistoryCommand;
            this.HairBoneCommand = HairBoneCommand;
            this.HairBoneEditorToolPanel = HairBoneEditorToolPanel;
            this.HairBoneViewModel = HairBoneViewModel;
            this.HairEditorPanel = HairEditorPanel;
            this.HairEditorToolPanel = HairEditorToolPanel;
            this.HairEditorViewController = HairEditorViewController;
            this.HairEditorViewModel = HairEditorViewModel;
            this.HairGroupViewModel = HairGroupViewModel;
            this.HairishParameter = HairishParameter;
            this.HairPropertyViewModelBase = HairPropertyViewModelBase;
            this.ImportPresetHistoryCommand = ImportPresetHistoryCommand;
            this.ModifyHairishHistoryCommand = ModifyHairishHistoryCommand;
            // ProceduralHairGroup is the one plain string here whose name lacks the HistoryCommand
            // suffix. It is still just a string slot like the rest.
            this.ProceduralHairGroup = ProceduralHairGroup;
            this.Property = Property;
            this.RenameMaterialHistoryCommand = RenameMaterialHistoryCommand;
            // After this last assignment, every property keeps its value for the life of the
            // object, since none has a setter.
            this.RetouchHairHistoryCommand = RetouchHairHistoryCommand;
        }
    }
}
