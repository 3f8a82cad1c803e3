/*
 * Tree-node view model for one brush hair strand, identified by the path given to its constructor.
 * Its context menu forwards that path to the feature view model's action handler. Its colour comes
 * from the material thumbnail collection, using synchronous engine queries run again on every
 * read.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel
{
    public sealed class BrushHairStrandNodeViewModel : HairStrandNodeViewModel
    {
        /// <summary>
        /// Set once in the constructor; every menu action and both colour queries key on it.
        /// </summary>
        public readonly BrushHairStrandPath brushHairStrandPath;

        public override IHairStrandPath HairStrandPath => brushHairStrandPath;

        /// <summary>
        /// A new array of new closures is built on each read; each closure captures this node's
        /// path.
        /// </summary>
        public override IEnumerable<MenuItem> MenuItems =>
            new MenuItem[]
            {
                new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Rename",
                    () => { featureViewModel.actionHandler.RenameHairStrand(brushHairStrandPath); }),
                new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.ToggleVisibility", () =>
                {
                    featureViewModel.actionHandler.ToggleHairStrandVisibility(brushHairStrandPath);
                }),
                new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Smooth", () =>
                {
                    // Mirroring is read when the item is invoked, not when the menu is built, so
                    // changing mirroring afterwards changes which smoothing action runs.
                    if (featureViewModel.IsMirroring)
                    {
                        featureViewModel.actionHandler.SmoothMirroredBrushHairStrand(brushHairStrandPath);
                    }
                    else
                    {
                        featureViewModel.actionHandler.SmoothBrushHairStrand(brushHairStrandPath);
                    }
                }),
                new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Clone",
                    () => { featureViewModel.actionHandler.CloneBrushHairStrand(brushHairStrandPath); }),
                new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Flip",
                    () => { featureViewModel.actionHandler.FlipBrushHairStrand(brushHairStrandPath); }),
                new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Delete",
                    () => { featureViewModel.actionHandler.DeleteBrushHairStrand(brushHairStrandPath); },
                    isCareful: true),
            };

        public override UnityEngine.Color GroupColor
        {
            get
            {
                // The strand's own material takes precedence: the null-conditional yields null
                // when the strand has no material reference, which drops through to the group's
                // material below.
                var mp = this.engine.Context
                    .ExecuteSyncQuery(new GetBrushHairStrandParameterSetQuery(brushHairStrandPath))
                    .HairMaterialReference
                    ?.ToSharedHairMaterialPath();
                if (mp != null)
                {
                    // A material with no thumbnail entry falls back to white rather than failing.
                    return !featureViewModel.materialThumbnailCollection.MaterialThumbnails.TryGetValue(mp, out var tn)
                        ? UnityEngine.Color.white
                        : tn.MainColor;
                }

                // Reached only when the strand has no material of its own; its hair group supplies
                // one.
                var mp2 = this.engine.Context
                    .ExecuteSyncQuery(
                        new GetBrushHairGroupParameterSetQuery(brushHairStrandPath.HairGroupPath))
                    .HairMaterialReference.ToSharedHairMaterialPath();
                return !featureViewModel.materialThumbnailCollection.MaterialThumbnails.TryGetValue(mp2, out var tn2)
                    ? UnityEngine.Color.white
                    : tn2.MainColor;
            }
            // The colour is always derived from the engine, so assignments are ignored.
            set
            {
                // nop
            }
        }

        public BrushHairStrandNodeViewModel(BindableResources resources, DesignEditor.ViewModel designEditor,
            Engine.Model engine, BrushHairStrandPath hairStrandPath, NodeViewModel<DesignEditor.ViewModel> parent) :
            base(resources, designEditor, engine, parent)
        {
            this.brushHairStrandPath = hairStrandPath;
        }
    }
}
