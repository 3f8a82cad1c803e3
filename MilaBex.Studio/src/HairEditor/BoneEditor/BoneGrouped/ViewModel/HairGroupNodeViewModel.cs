/*
 * Shows one hair group inside a bone group as a child of a bone group node. It has one child node
 * per hair strand that the BoneGroupedModel lists for that pair of bone group and hair group.
 * Editability and visibility go through the model using both paths, while the name comes from the
 * engine and the note comes from the concrete type of the path. The node rebuilds its strand
 * children on every model list update. It announces visibility and name again when the engine
 * reports an Anything or hair-group-attribute change for the hair group's transferable.
 */
using System.Collections.Generic;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.Studio.HairEditor.Util;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel
{
    public sealed class HairGroupNodeViewModel: BoneGroupedNodeViewModel,
        ITransferableContentUpdatedEventListener,
        IBoneGroupedListUpdatedListener
    {
        /// <summary>
        /// The path can be a brush or a procedural path, and TranslatedDisplayNote depends on
        /// which. The menu actions, the name queries and the update filter all key on this path.
        /// </summary>
        public readonly IHairGroupPath hairGroupPath;

        public override bool IsEditable
        {
            get => _boneGrouped.GetHairGroupIsEditable(boneGroupPath, hairGroupPath);
            set => _boneGrouped.SetHairGroupIsEditable(boneGroupPath, hairGroupPath, value);
        }
        
        public override bool IsVisible {
            get => _boneGrouped.GetHairGroupIsVisible(boneGroupPath, hairGroupPath);
            set => _boneGrouped.SetHairGroupIsVisible(boneGroupPath, hairGroupPath, value);
        }
        
        public override string TranslatedDisplayName
        {
            get =>
                HairTranslationUtil.Translate(
                    this._engine.Context.ExecuteSyncQuery(new GetHairGroupNameQuery(this.hairGroupPath)));
            set => _engine.Context.ExecuteSyncCommand(new SetHairGroupNameCommand(this.hairGroupPath, value));
        }
        
        public override string TranslatedDisplayNote
        {
            get
            {
                // A null path or a path of any other type throws, so reading the note on such a
                // node fails. The note is not displayed, because IsTranslatedDisplayNoteShown is
                // false.
                if (hairGroupPath == null)
                {
                    throw new System.ArgumentNullException(nameof(hairGroupPath));
                }
                switch(hairGroupPath)
                {
                    case BrushHairGroupPath brushHairGroupPath:
                        return Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.ViewModel.BrushHairGuide;
                    case ProceduralHairGroupPath proceduralHairGroupPath:
                        return Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.ViewModel.ProceduralHairGuide;
                }
                throw new System.Exception($"Unknown IHairGroupPath: {hairGroupPath}");
            }
        }

        public override bool IsTranslatedDisplayNoteShown => false;
        public override bool IsCheckBoxShown => false;
        public override bool IsTextureThumbnailShown => false;
        public override bool IsMaterialColorShown => false;
        public override bool IsGroupColorShown => true;
        public override IEnumerable<MenuItem> MenuItems => new[]
        {
            new MenuItem("GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.Rename", () => featureViewModel.actionHandler.RenameHairGroup(hairGroupPath)),
            new MenuItem("GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.ToggleVisibility", () => featureViewModel.actionHandler.ToggleHairGroupInBoneGroupVisibility(boneGroupPath, hairGroupPath)),
            new MenuItem("GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.RemoveHairFromBoneGroup",
            () => {
                // First removes the hair group from the bone group through the action handler.
                // Then it calls the feature view model's DeleteBoneGroup with the enclosing bone
                // group path.
                featureViewModel.actionHandler.RemoveHairGroupFromBoneGroup(boneGroupPath, hairGroupPath);
                featureViewModel.DeleteBoneGroup(boneGroupPath);
            })
        };

        public HairGroupNodeViewModel(
            BindableResources resources,
            HairEditor.BoneEditor.ViewModel boneEditor,
            Engine.Model engine,
            BoneGroupedModel boneGrouped,
            HairBoneGroupPath boneGroupPath,
            IHairGroupPath hairGroupPath,
            NodeViewModel<HairEditor.BoneEditor.ViewModel> parent) : base(resources, boneEditor, engine, boneGrouped, boneGroupPath, parent)
        {
            // This must be set before UpdateHairStrandList runs, because both its query and its
            // factory use hairGroupPath.
            this.hairGroupPath = hairGroupPath;
            UpdateHairStrandList();

            _engine.AddTransferableContentUpdatedEventListener(this);
            _boneGrouped.AddListUpdatedListener(this);
        }
        
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Filters on the hair group path's own transferable id rather than the bone group's,
            // and reacts to Anything instead of Model.
            if (transferableId != hairGroupPath.TransferableId)
            {
                return;
            }
            if (type == TransferableContentType.Anything || type == TransferableContentType.HairGroupAttributes)
            {
                OnPropertyChanged(nameof(IsVisible));
                OnPropertyChanged(nameof(TranslatedDisplayName));
            }
        }

        private void UpdateHairStrandList()
        {
            // The items are strand paths themselves, compared with Equals against each child's
            // hairStrandPath. Every child must be a HairStrandNodeViewModel for the cast to
            // succeed.
            Children.Apply(
                _boneGrouped.GetHairStrandsInHairGroup(boneGroupPath, hairGroupPath),
                (t, s) => Equals(((HairStrandNodeViewModel)t).hairStrandPath, s),
                s => new HairStrandNodeViewModel(Resources, featureViewModel, _engine, _boneGrouped, boneGroupPath, s, this)
            );
        }
        

        public void OnListUpdated()
        {
            UpdateHairStrandList();
        }
    }
}
