/*
 * Represents one hair strand as a child of a hair-group node in the ungrouped tree. Visibility and
 * name are read and written through synchronous engine queries and commands, while selection lives
 * in the shared BoneUngroupedModel. The node listens for engine content events and model selection
 * updates and answers them only with property notifications; it builds no children of its own.
 * Selecting it, either by click or through ToggleHairStrandSelected, also expands the tree up to
 * the root.
 */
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
    public sealed class HairStrandNodeViewModel : BoneUngroupedNodeViewModel, ITransferableContentUpdatedEventListener, IBoneUngroupedSelectionUpdatedListener
    {
        /// <summary>
        /// Identifies the strand in engine queries, commands and the model. HairGroupNodeViewModel
        /// matches existing children by this field, and its TransferableId filters content events.
        /// </summary>
        public readonly IHairStrandPath hairStrandPath;

        /// <summary>
        /// Editability shares the engine's strand visibility flag with IsVisible.
        /// </summary>
        public override bool IsEditable
        {
            get { return _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(hairStrandPath)); }
            // The visibility command takes an array of paths, so the single path is wrapped in a
            // one-element array.
            set { _engine.Context.ExecuteSyncCommand(new SetHairStrandIsVisibleCommand(new[] { hairStrandPath }, value)); }
        }

        public override bool IsVisible
        {
            get { return _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(hairStrandPath)); }
            set { _engine.Context.ExecuteSyncCommand(new SetHairStrandIsVisibleCommand(new[] { hairStrandPath }, value)); }
        }

        public override string TranslatedDisplayName
        {
            // The stored name is looked up on each read and translated for display, while the
            // setter sends the raw value in a rename command.
            get => HairTranslationUtil.Translate(_engine.Context.ExecuteSyncQuery(new GetHairStrandNameQuery(hairStrandPath)));
            set => _engine.Context.ExecuteSyncCommand(new SetHairStrandNameCommand(hairStrandPath, value));
        }

        public override bool IsChecked
        {
            get { return _boneUngrouped.GetIsHairStrandSelected(hairStrandPath); }
            set
            {
                // Equal values return early, so the model only sees actual selection changes.
                if (IsChecked == value)
                    return;
                _boneUngrouped.SetIsHairStrandSelected(hairStrandPath, value);
            }
        }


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
        /// A new array is built on each read, and its actions pass this strand's path to the
        /// feature's rename and visibility-toggle handlers.
        /// </summary>
        public override IEnumerable<MenuItem> MenuItems => new[]
        {
                new MenuItem(
                    "GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.Rename",
                    () => featureViewModel.actionHandler.RenameHairStrand(hairStrandPath),
                    true
                    ),
                new MenuItem(
                    "GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel.ToggleVisibility",
                    () => featureViewModel.actionHandler.ToggleHairStrandVisibility(hairStrandPath),
                    true
                    )
        };

        public HairStrandNodeViewModel(
            BindableResources resources,
            BoneEditor.ViewModel boneEditor,
            MilaBex.Studio.Engine.Model engine,
            BoneUngroupedModel boneUngrouped,
            IHairStrandPath hairStrandPath,
            NodeViewModel<BoneEditor.ViewModel> parent)
            : base(resources, boneEditor, engine, boneUngrouped, parent)
        {
            this.hairStrandPath = hairStrandPath;

            // Unlike the group node, a strand does not subscribe to list updates, since the parent
            // group node rebuilds its children on those.
            _engine.AddTransferableContentUpdatedEventListener(this);
            _boneUngrouped.AddSelectionUpdatedListener(this);
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Only events for this strand's transferable with type Anything or HairStrand refresh
            // the visibility and the name.
            if (transferableId != hairStrandPath.TransferableId) return;
            if (type == TransferableContentType.Anything || type == TransferableContentType.HairStrand)
            {
                OnPropertyChanged(nameof(IsVisible));
                OnPropertyChanged(nameof(TranslatedDisplayName));
            }
        }

        /// <summary>
        /// Reads the current selection from the model, flips it through IsChecked, raises the
        /// check-state notification itself, and expands toward the root when the strand ends up
        /// selected. For example, an unselected strand becomes selected, IsChecked then reads true,
        /// and ExpandToRoot runs.
        /// </summary>
        public void ToggleHairStrandSelected()
        {
            var t = _boneUngrouped.GetIsHairStrandSelected(hairStrandPath);
            IsChecked = !t;
            OnPropertyChanged(nameof(IsChecked));
            if (IsChecked)
                ExpandToRoot();
        }

        public void OnSelectionUpdated()
        {
            OnPropertyChanged(nameof(IsChecked));
        }

        public override void OnNodeClicked(PointerEventData e)
        {
            base.OnNodeClicked(e);
            // The flip always differs from the current value, so the setter always writes to the
            // model, and expansion follows only when the new state is selected.
            IsChecked = !IsChecked;
            if (IsChecked)
                ExpandToRoot();
        }
    }
}
