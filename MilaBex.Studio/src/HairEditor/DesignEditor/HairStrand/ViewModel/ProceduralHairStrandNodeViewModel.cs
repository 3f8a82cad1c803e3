/*
 * Tree row for a procedural hair strand, adding a context menu and a group colour. The colour is
 * taken from the material thumbnail of the strand's own material or, if the strand has none, its
 * hair group's material.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using Model = MilaBex.Studio.Engine.Model;
using Color = UnityEngine.Color;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel
{
    public sealed class ProceduralHairStrandNodeViewModel : HairStrandNodeViewModel, ITransferableContentUpdatedEventListener
    {
        public readonly ProceduralHairStrandPath proceduralHairStrandPath;
        public override IHairStrandPath HairStrandPath => proceduralHairStrandPath;
        /// <summary>
        /// A new array is built on every read, and both entries pass the strand path to the
        /// editor's action handler.
        /// </summary>
        public override IEnumerable<MenuItem> MenuItems => new[]
        {
            new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Rename", () => featureViewModel.actionHandler.RenameHairStrand(proceduralHairStrandPath), true, false),
            new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.ToggleVisibility", () => featureViewModel.actionHandler.ToggleHairStrandVisibility(proceduralHairStrandPath), true, false)
        };

        /// <summary>
        /// Example: a strand with no material reference falls back to the group's reference. If no
        /// thumbnail exists for the resolved material, white is shown.
        /// </summary>
        public override Color GroupColor
        {
            get
            {
                var optionalMaterial = engine.Context.ExecuteSyncQuery(new GetProceduralHairStrandParameterSetQuery(proceduralHairStrandPath)).HairMaterialReference?.ToSharedHairMaterialPath();
                if (optionalMaterial != null)
                {
                    if (!featureViewModel.materialThumbnailCollection.MaterialThumbnails.TryGetValue(optionalMaterial, out var thumbnail))
                    {
                        return Color.white;
                    }
                    return thumbnail.MainColor;
                }
                else
                {
                    var material = engine.Context.ExecuteSyncQuery(new GetProceduralHairGroupParameterSetQuery(proceduralHairStrandPath.HairGroupPath)).HairMaterialReference.ToSharedHairMaterialPath();
                    if (!featureViewModel.materialThumbnailCollection.MaterialThumbnails.TryGetValue(material, out var thumbnail))
                    {
                        return Color.white;
                    }
                    return thumbnail.MainColor;
                }
            }
            // Writes are ignored because the colour always comes from the resolved material.
            set
            {
                // NOP
            }
        }

        /// <summary>
        /// The procedural path is set after the base constructor has registered the listeners, and
        /// HairStrandPath returns this field.
        /// </summary>
        public ProceduralHairStrandNodeViewModel(BindableResources resources, DesignEditor.ViewModel designEditor, Engine.Model engine, ProceduralHairStrandPath hairStrandPath, NodeViewModel<DesignEditor.ViewModel> parent)
            : base(resources, designEditor, engine, parent)
        {
            proceduralHairStrandPath = hairStrandPath;
        }
    }
}
