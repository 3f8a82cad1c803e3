/*
 * Tree node for a procedural hair group that mirrors the group's strands as child nodes and keeps
 * its displayed properties current by listening to two event sources. The constructor builds the
 * children once, then registers with the engine for transferable content updates and with the
 * material thumbnail collection. Each handler first asks GetIsPathValidQuery whether the group
 * still exists; if it does not, the handler unregisters itself and raises nothing. For this
 * group's transferable, attribute updates raise property notifications and child updates rebuild
 * the children, while thumbnail updates only refresh the group color.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Material.Model;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using Color = UnityEngine.Color;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel
{
    public sealed class ProceduralHairGroupNodeViewModel : HairGroupNodeViewModel, ITransferableContentUpdatedEventListener, IMaterialThumbnailCollectionUpdatedListener
    {
        /// <summary>
        /// Returned by HairGroupPath, so the base class's queries use this path, and each menu
        /// action and child lookup is keyed by it.
        /// </summary>
        public readonly ProceduralHairGroupPath proceduralHairGroupPath;

        public override IHairGroupPath HairGroupPath
        {
            get
            {
                return this.proceduralHairGroupPath;
            }
        }

        public ProceduralHairGroupNodeViewModel(BindableResources resources, MilaBex.Studio.HairEditor.DesignEditor.ViewModel designEditor, MilaBex.Studio.Engine.Model engine, ProceduralHairGroupPath hairGroupPath)
          : base(resources, designEditor, engine, null)
        {
            this.proceduralHairGroupPath = hairGroupPath;
            // Children are filled before the listeners are registered, so the node is complete
            // before any update event can reach it.
            this.UpdateChildren();
            this.engine.AddTransferableContentUpdatedEventListener(this);
            this.featureViewModel.materialThumbnailCollection.AddUpdatedEventListener(this);
        }

        public override IEnumerable<MenuItem> MenuItems
        {
            get
            {
                // Each entry forwards this group's path to the feature's action handler; Delete is
                // the only one whose last argument is true.
                MenuItem[] menuItemArray = new MenuItem[5];
                menuItemArray[0] = new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Rename", () => this.featureViewModel.actionHandler.RenameHairGroup(this.proceduralHairGroupPath), true, false);
                menuItemArray[1] = new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.ToggleVisibility", () => this.featureViewModel.actionHandler.ToggleHairGroupVisibility(this.proceduralHairGroupPath), true, false);
                menuItemArray[2] = new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Clone", () => this.featureViewModel.actionHandler.CloneProceduralHairGroup(this.proceduralHairGroupPath), true, false);
                menuItemArray[3] = new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.ConvertToBrush", () => this.featureViewModel.actionHandler.ConvertToBrushHair(this.proceduralHairGroupPath), true, false);
                menuItemArray[4] = new MenuItem("GUI.AvatarEditor.HairEditor.HairEditorToolPanel.Delete", () => this.featureViewModel.actionHandler.DeleteProceduralHairGroup(this.proceduralHairGroupPath), true, true);
                return menuItemArray;
            }
        }

        public override Color GroupColor
        {
            get
            {
                // The color is found indirectly: the group's parameter set names a hair material,
                // that reference becomes a shared material path, and the path is the key into the
                // thumbnail collection.
                SharedHairMaterialPath key = this.engine.Context.ExecuteSyncQuery<ProceduralHairGroupParameterSet>(new GetProceduralHairGroupParameterSetQuery(this.proceduralHairGroupPath)).HairMaterialReference.ToSharedHairMaterialPath();
                MaterialThumbnail materialThumbnail;
                // When no thumbnail exists for that material key, the node shows white instead of
                // failing.
                if (!this.featureViewModel.materialThumbnailCollection.MaterialThumbnails.TryGetValue(key, out materialThumbnail))
                    return Color.white;
                return materialThumbnail.MainColor;
            }
            set
            {
            }
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // After the group is removed its path is no longer valid, so the listener detaches
            // itself here rather than querying a dead path on later events.
            if (!this.engine.Context.ExecuteSyncQuery<bool>(new GetIsPathValidQuery(this.proceduralHairGroupPath)))
            {
                this.engine.RemoveTransferableContentUpdatedEventListener(this);
            }
            else
            {
                // The engine sends updates for every transferable, so events for other
                // transferables are ignored.
                if (transferableId != this.proceduralHairGroupPath.TransferableId)
                    return;
                // Each flag is tested on its own, so one event carrying both attributes and
                // children raises the notifications and also rebuilds the children.
                if (type.Match(TransferableContentType.HairGroupAttributes))
                {
                    // These strings must match the overridden property names exactly, or bound
                    // views will not refresh.
                    this.OnPropertyChanged("IsVisible");
                    this.OnPropertyChanged("TranslatedDisplayName");
                    this.OnPropertyChanged("GroupColor");
                }
                if (!type.Match(TransferableContentType.HairGroupChildren))
                    return;
                this.UpdateChildren();
            }
        }

        private void UpdateChildren()
        {
            // An existing child is kept when it is a strand node whose path equals one of the
            // queried paths. For each queried path with no match, a new strand node is created
            // with this group as its parent.
            ObservableCollectionUtil.Apply<INodeViewModel, ProceduralHairStrandPath>(this.Children, this.engine.Context.ExecuteSyncQuery<ProceduralHairStrandPath[]>(new GetProceduralHairGroupChildrenQuery(this.proceduralHairGroupPath)), (t, s) => t is ProceduralHairStrandNodeViewModel && object.Equals(((ProceduralHairStrandNodeViewModel) t).proceduralHairStrandPath, s), s => new ProceduralHairStrandNodeViewModel(this.Resources, this.featureViewModel, this.engine, s, this), true);
        }

        void IMaterialThumbnailCollectionUpdatedListener.OnUpdated()
        {
            // The same validity check as for content updates, so this listener also detaches
            // itself once the group no longer exists.
            if (!this.engine.Context.ExecuteSyncQuery<bool>(new GetIsPathValidQuery(this.proceduralHairGroupPath)))
            {
                this.featureViewModel.materialThumbnailCollection.RemoveUpdatedEventListener(this);
            }
            else
            {
                // Only GroupColor depends on the thumbnails, so it is the only property
                // re-notified.
                this.OnPropertyChanged("GroupColor");
            }
        }
    }
}
