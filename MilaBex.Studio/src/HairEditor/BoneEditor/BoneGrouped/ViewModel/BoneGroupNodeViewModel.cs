/*
 * Shows one bone group as a root node of the bone-grouped tree, with one child node for each hair
 * group that the BoneGroupedModel reports inside that group. Editability, visibility and the name
 * are read and written through the model or the engine on every access, so the only value the node
 * stores is its material color. The node rebuilds its children when the model reports a list
 * update. When the engine reports a model or bone-group-attribute change for the group's own
 * transferable, it raises change notifications for visibility and name.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model;
using MilaBex.Studio.HairEditor.Skeleton.ViewModel;
using MilaBex.Studio.HairEditor.Util;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Color = UnityEngine.Color;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel
{
    public sealed class BoneGroupNodeViewModel: BoneGroupedNodeViewModel,
        ITransferableContentUpdatedEventListener,
        IBoneGroupedListUpdatedListener
    {
        public override bool IsEditable {
            get => _boneGrouped.GetBoneGroupIsEditable(boneGroupPath);
            set => _boneGrouped.SetBoneGroupIsEditable(boneGroupPath, value);
        }
        
        public override bool IsVisible {
            get => _boneGrouped.GetBoneGroupIsVisible(boneGroupPath);
            set => _boneGrouped.SetBoneGroupIsVisible(boneGroupPath, value);
        }
        
        public override string TranslatedDisplayName
        {
            // Each read runs a new engine query and passes the result through HairTranslationUtil.
            // Setting sends the given value unchanged in a SetHairBoneGroupNameCommand.
            get =>
                HairTranslationUtil
                    .Translate(this._engine.Context.ExecuteSyncQuery(new GetHairBoneGroupNameQuery(this.boneGroupPath)));
            set => _engine.Context.ExecuteSyncCommand(new SetHairBoneGroupNameCommand(this.boneGroupPath, value));
        }
        
        /// <summary>
        /// This is the only value kept in the node itself, so the setter has to raise the change
        /// notification itself.
        /// </summary>
        private Color _materialColor;
        public override Color MaterialColor
        {
            get => _materialColor;
            set
            {
                _materialColor = value;
                OnPropertyChanged();
            }
        }
        public override bool IsTranslatedDisplayNoteShown => false;
        public override bool IsCheckBoxShown => false;
        public override bool IsTextureThumbnailShown => false;
        public override bool IsMaterialColorShown => false;
        public override bool IsGroupColorShown => true;
        public override IEnumerable<MenuItem> MenuItems => new[]
        {
            new MenuItem(
                "GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.Rename",
                () => featureViewModel.actionHandler.RenameBoneGroup(boneGroupPath)
            ),
            new MenuItem(
                "GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.ToggleVisibility",
                () => featureViewModel.actionHandler.ToggleBoneGroupVisibility(boneGroupPath)
            ),
            new MenuItem(
                "GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.Delete",
                () =>
                {
                    // The action handler's delete runs first and the feature view model's
                    // DeleteBoneGroup second, both for the same path.
                    featureViewModel.actionHandler.DeleteBoneGroup(boneGroupPath);
                    featureViewModel.DeleteBoneGroup(boneGroupPath);
                }
            )
        };

        public BoneGroupNodeViewModel(
            BindableResources resources,
            HairEditor.BoneEditor.ViewModel boneEditor,
            Engine.Model engine,
            BoneGroupedModel boneGrouped,
            HairBoneGroupPath boneGroupPath) : base(resources, boneEditor, engine, boneGrouped, boneGroupPath, null)
        {
            // Children are built before the listeners are registered. The null parent passed to
            // the base gives this node no parent in the tree.
            UpdateHairGroupList();

            _engine.AddTransferableContentUpdatedEventListener(this);
            _boneGrouped.AddListUpdatedListener(this);
        }

        private void UpdateHairGroupList()
        {
            // Every child must be a HairGroupNodeViewModel, because the match lambda casts to it.
            // Items are matched to children by hairGroupPath equality, and the factory builds a
            // node for an item, passing this node as the parent.
            Children.Apply(
                _boneGrouped.GetHairGroupsInBoneGroup(boneGroupPath),
                (t, s) => Equals(((HairGroupNodeViewModel)t).hairGroupPath, s.hairGroupPath),
                s => new HairGroupNodeViewModel(Resources, featureViewModel, _engine, _boneGrouped, boneGroupPath, s.hairGroupPath, this)
            );
        }
        
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Updates for other transferables are ignored, so each bone group node reacts only to
            // its own content.
            if (transferableId != boneGroupPath.TransferableId)
            {
                return;
            }
            if (type == TransferableContentType.Model || type == TransferableContentType.BoneGroupAttributes)
            {
                // Only these two are announced because their getters read live values; IsEditable
                // and MaterialColor get no notification here.
                OnPropertyChanged(nameof(IsVisible));
                OnPropertyChanged(nameof(TranslatedDisplayName));
            }
        }
        

        public void OnListUpdated()
        {
            UpdateHairGroupList();
        }

        
    }
}
