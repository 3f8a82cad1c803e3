/*
 * Shows one brush hair group as a node in the hair editor tree, with its context-menu actions, its
 * display color and its child strand nodes. The group's path is fixed at construction, and every
 * other value is read from the engine through synchronous queries when it is needed. The
 * constructor builds the children first, then registers the node for engine content updates and
 * for material thumbnail updates. Each listener callback first checks that the path is still
 * valid; if it is not, the callback unregisters from that source and returns.
 */
using System.Collections.Generic;
using MilaBex.UI;
using MilaBex.UI.Util;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Material.Model;
using MilaBex.Studio.HairEditor.Tree;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using CyveZo.Editing.History.Command;
using UnityEngine;
using Color = UnityEngine.Color;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel
{
    public sealed class BrushHairGroupNodeViewModel :
        HairGroupNodeViewModel,
        ITransferableContentUpdatedEventListener, IMaterialThumbnailCollectionUpdatedListener
    {

        /// <summary>
        /// Identifies the group in every query and action-handler call this node makes, and is what
        /// the HairGroupPath override returns.
        /// </summary>
        public readonly BrushHairGroupPath brushHairGroupPath;

        public override IHairGroupPath HairGroupPath
        {
            get
            {
                return brushHairGroupPath;
            }
        }

        public override IEnumerable<MenuItem> MenuItems {
            get {
                // A fresh array is built on each read, and every action receives this node's own
                // path.
                return new MenuItem[] {
                    new MenuItem(
                        "GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Rename",
                        () => {
                            featureViewModel.actionHandler.RenameHairGroup(brushHairGroupPath);
                        }
                    ),
                    new MenuItem(
                        "GUI.AvatarEditor.HairEditor.HairEditorToolPanel.ToggleVisibility",
                        () => {
                            featureViewModel.actionHandler.ToggleHairGroupVisibility(brushHairGroupPath);
                        }
                    ),
                    new MenuItem(
                        "GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Smooth",
                        () => {
                            featureViewModel.actionHandler.SmoothBrushHairGroup(brushHairGroupPath);
                        }
                    ),
                    new MenuItem(
                        "GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Clone",
                        () => {
                            featureViewModel.actionHandler.CloneBrushHairGroup(brushHairGroupPath);
                        }
                    ),
                    new MenuItem(
                        "GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Flip",
                        () => {
                            featureViewModel.actionHandler.FlipBrushHairGroup(brushHairGroupPath);
                        }
                    ),
                    new MenuItem(
                        "GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Delete",
                        () => {
                            featureViewModel.actionHandler.DeleteBrushHairGroup(brushHairGroupPath);
                        },
                        true,
                        true
                    ),
                };
            }
        }

        public override Color GroupColor
        {
            get
            {
                // The color is derived from the group's material: the material reference in the
                // group's parameter set is turned into a shared material path, which is then
                // looked up in the thumbnail collection.
                var key = engine.Context.ExecuteSyncQuery(new GetBrushHairGroupParameterSetQuery(brushHairGroupPath)).HairMaterialReference.ToSharedHairMaterialPath();
                MaterialThumbnail val;
                if (!featureViewModel.materialThumbnailCollection.MaterialThumbnails.TryGetValue(key, out val))
                {
                    // When no thumbnail exists for that material, white is returned.
                    return new Color(1f, 1f, 1f);
                }
                return val.MainColor;
            }

            // Assignments are ignored, so the color changes only through the material; views learn
            // of changes from the GroupColor notifications.
            set
            {
                return;
            }
        }

        public BrushHairGroupNodeViewModel(BindableResources resources,
                                           DesignEditor.ViewModel designEditor,
                                           Engine.Model engine,
                                           BrushHairGroupPath hairGroupPath) :
            base(resources, designEditor, engine, null)
        {
            // Must be assigned before UpdateChildren, which queries with this path.
            brushHairGroupPath = hairGroupPath;

            UpdateChildren();
            // Registration happens after the children are built, so update callbacks operate on an
            // already populated child list.
            engine.AddTransferableContentUpdatedEventListener(this);
            designEditor.materialThumbnailCollection.AddUpdatedEventListener(this);
        }

        public void OnTransferableContentUpdated(string transferableId,
                                                 TransferableContentType type,
                                                 ITransferableContentUpdatedEventArgs eventArgs)
        {
            // The validity check runs before the id filter, so an update to any transferable lets
            // a node whose group is gone unregister itself.
            if (!engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(brushHairGroupPath)))
            {
                engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            if (transferableId != brushHairGroupPath.TransferableId)
            {
                return;
            }

            // Both checks are independent, so one event can refresh the bound properties and also
            // rebuild the children.
            if (type.Match(TransferableContentType.HairGroupAttributes))
            {
                OnPropertyChanged("IsVisible");
                OnPropertyChanged("TranslatedDisplayName");
                OnPropertyChanged("GroupColor");
            }
            if (type.Match(TransferableContentType.HairGroupChildren))
            {
                UpdateChildren();
            }
        }

        private void UpdateChildren()
        {
            var childrenPaths = engine.Context.ExecuteSyncQuery(new GetBrushHairGroupChildrenQuery(brushHairGroupPath));

            // Reconciles the current child list with the queried paths: an existing child matches
            // a path only if it is a strand node with an equal path, and nodes of any other type
            // never match. For an unmatched path, the creator builds a new strand node with this
            // node as its parent.
            Children.Apply(
                source: childrenPaths,
                comparer:   (t, s) => t is BrushHairStrandNodeViewModel && Equals(((BrushHairStrandNodeViewModel)t).brushHairStrandPath, s),
                creator:    s => new BrushHairStrandNodeViewModel(Resources, featureViewModel, engine, s, this),
                needsSort: true
            );
        }

        /// <summary>
        /// Raised when the thumbnail collection changes, so that a bound GroupColor reads the new
        /// thumbnail color.
        /// </summary>
        void IMaterialThumbnailCollectionUpdatedListener.OnUpdated()
        {
            if (!engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(brushHairGroupPath)))
            {
                featureViewModel.materialThumbnailCollection.RemoveUpdatedEventListener(this);
                return;
            }
            OnPropertyChanged("GroupColor");
        }
    }
}
