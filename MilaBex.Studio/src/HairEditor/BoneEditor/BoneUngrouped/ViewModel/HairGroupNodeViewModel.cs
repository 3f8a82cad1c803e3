/*
 * Represents one hair group as a root node of the ungrouped tree, with its hair strands as child
 * nodes. Visibility and selection are read and written through the shared BoneUngroupedModel,
 * while the name goes through synchronous engine queries and commands. The constructor registers
 * for engine content events and for the model's list and selection updates, then builds the
 * children. Later list updates rebuild the children, and content or selection events only raise
 * property notifications so bound views re-read the values. Clicking the node toggles the group's
 * selection in the model.
 */
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.Model;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.Studio.HairEditor.Util;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel
{
    public sealed class HairGroupNodeViewModel : BoneUngroupedNodeViewModel, ITransferableContentUpdatedEventListener, IBoneUngroupedListUpdatedListener, IBoneUngroupedSelectionUpdatedListener
    {
        /// <summary>
        /// Identifies the group in engine queries, commands and the model, and its TransferableId
        /// filters incoming content events.
        /// </summary>
        public readonly IHairGroupPath hairGroupPath;


        /// <summary>
        /// Editability reads and writes the same model visibility flag as IsVisible, so changing
        /// one changes the other.
        /// </summary>
        public override bool IsEditable
        {
            get { return _boneUngrouped.GetHairGroupIsVisible(hairGroupPath); }
            set { _boneUngrouped.SetHairGroupIsVisible(hairGroupPath, value); }
        }

        public override bool IsVisible
        {
            get { return _boneUngrouped.GetHairGroupIsVisible(hairGroupPath); }
            set { _boneUngrouped.SetHairGroupIsVisible(hairGroupPath, value); }
        }

        public override string TranslatedDisplayName
        {
            // The stored name is fetched synchronously on each read and passed through
            // HairTranslationUtil for display, while the setter sends the raw value in a rename
            // command.
            get => HairTranslationUtil.Translate(_engine.Context.ExecuteSyncQuery(new GetHairGroupNameQuery(hairGroupPath)));
            set => _engine.Context.ExecuteSyncCommand(new SetHairGroupNameCommand(hairGroupPath, value));
        }

        public override string TranslatedDisplayNote
        {
            get
            {
                // The note depends on the concrete path type: brush and procedural paths each get
                // their own guide text, a null path throws ArgumentNullException and any other
                // type throws.
                switch (hairGroupPath)
                {
                    case BrushHairGroupPath _:
                        return Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.ViewModel.BrushHairGuide;
                    case ProceduralHairGroupPath _:
                        return Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.ViewModel.ProceduralHairGuide;
                    case null:
                        throw new ArgumentNullException(nameof(hairGroupPath));
                    default:
                        throw new Exception($"Unknown IHairGroupPath: {hairGroupPath}");
                }
            }
        }


        /// <summary>
        /// Picking is always off, and assignments are ignored.
        /// </summary>
        public override bool IsPickable
        {
            get { return false; }
            set { }
        }

        public override bool IsTranslatedDisplayNoteShown => false;

        public override bool IsCheckBoxShown => true;

        public override bool IsTextureThumbnailShown => false;

        public override bool IsMaterialColorShown => false;

        public override bool IsGroupColorShown => false;

        /// <summary>
        /// A new two-item array is built on each read; each label is a resource key, and each
        /// action hands this group's path to the feature's action handler.
        /// </summary>
        public override IEnumerable<MenuItem> MenuItems => new[]
        {
                new MenuItem(
                    "GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.Rename",
                    () => featureViewModel.actionHandler.RenameHairGroup(hairGroupPath),
                    true
                    ),
                new MenuItem(
                    "GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.ToggleVisibility",
                    () => featureViewModel.actionHandler.ToggleHairGroupVisibility(hairGroupPath),
                    true
                    )
        };

        public override bool IsChecked
        {
            get { return _boneUngrouped.GetIsHairGroupSelected(hairGroupPath); }
            set
            {
                // Equal values return early, so the model only receives actual selection changes.
                if (IsChecked == value)
                    return;
                _boneUngrouped.SetIsHairGroupSelected(hairGroupPath, value);
            }
        }

        public HairGroupNodeViewModel(
            BindableResources resources,
            BoneEditor.ViewModel boneEditor,
            MilaBex.Studio.Engine.Model engine,
            BoneUngroupedModel boneUngrouped,
            IHairGroupPath hairGroupPath)
            : base(resources, boneEditor, engine, boneUngrouped, null)
        {
            this.hairGroupPath = hairGroupPath;

            _engine.AddTransferableContentUpdatedEventListener(this);
            _boneUngrouped.AddListUpdatedListener(this);
            _boneUngrouped.AddSelectionUpdatedListener(this);
            // The first build fills Children at once, so a new group node already shows the
            // model's current strands.
            UpdateUngroupedHairGroupList();
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Events for other transferables are ignored, and for this one only Anything or
            // HairGroupAttributes changes refresh the bound visibility and name.
            if (transferableId != hairGroupPath.TransferableId) return;
            if (type == TransferableContentType.Anything || type == TransferableContentType.HairGroupAttributes)
            {
                OnPropertyChanged(nameof(IsVisible));
                OnPropertyChanged(nameof(TranslatedDisplayName));
            }
        }

        private void UpdateUngroupedHairGroupList()
        {
            // Children are reconciled against the model's current strand paths. An existing child
            // is kept when its hairStrandPath equals a path, and a new HairStrandNodeViewModel
            // with this node as parent is created for each unmatched path. The matcher casts every
            // child to HairStrandNodeViewModel, so Children must hold only that type.
            Children.Apply(
                _boneUngrouped.GetHairStrands(hairGroupPath),
                (t, s) => Equals(((HairStrandNodeViewModel)t).hairStrandPath, s),
                s => new HairStrandNodeViewModel(Resources, featureViewModel, _engine, _boneUngrouped, s, this),
                true
                );
        }

        public void OnListUpdated()
        {
            UpdateUngroupedHairGroupList();
            // IsChecked is re-announced after the rebuild so the check box re-reads the group's
            // selection from the model.
            OnPropertyChanged(nameof(IsChecked));
        }

        public void OnSelectionUpdated()
        {
            // Only the check state is refreshed; the model holds the value, so the getter returns
            // the new state.
            OnPropertyChanged(nameof(IsChecked));
        }

        public override void OnNodeClicked(PointerEventData e)
        {
            // Base click handling runs first. The flipped value always differs from the current
            // one, so the setter always reaches the model.
            base.OnNodeClicked(e);
            IsChecked = !IsChecked;
        }
    }
}
