/*
 * Abstract tree node for a hair group in the design editor that stores nothing of its own except
 * the engine, reading and writing the group's data through the engine's context on each access.
 * Subclasses supply the path that identifies the group. The visibility and name getters each run a
 * synchronous query keyed by that path, and their setters run a synchronous command, so displayed
 * values come straight from the engine. Fixed flags choose which parts of the node row the tree
 * shows: the note and group color are on, and the checkbox, texture thumbnail and material color
 * are off.
 */
using System;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.Studio.HairEditor.Util;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel
{
    public abstract class HairGroupNodeViewModel : NodeViewModel<MilaBex.Studio.HairEditor.DesignEditor.ViewModel>
    {
        /// <summary>
        /// Assigned once in the constructor; every query and command in this class and its
        /// subclasses goes through its Context.
        /// </summary>
        protected readonly MilaBex.Studio.Engine.Model engine;

        /// <summary>
        /// Every query and command here is keyed by this path, and the note getter throws
        /// ArgumentNullException when it is null.
        /// </summary>
        public abstract IHairGroupPath HairGroupPath { get; }

        public override bool IsEditable
        {
            get
            {
                return this.engine.Context.ExecuteSyncQuery<bool>(new GetHairGroupIsVisibleQuery(this.HairGroupPath));
            }
            set
            {
                this.engine.Context.ExecuteSyncCommand(new SetHairGroupIsVisibleCommand(this.HairGroupPath, value));
            }
        }

        public override bool IsVisible
        {
            get
            {
                return this.engine.Context.ExecuteSyncQuery<bool>(new GetHairGroupIsVisibleQuery(this.HairGroupPath));
            }
            set
            {
                this.engine.Context.ExecuteSyncCommand(new SetHairGroupIsVisibleCommand(this.HairGroupPath, value));
            }
        }

        public override string TranslatedDisplayName
        {
            get
            {
                // The name is held in the engine as a LocalizedString and translated on each read,
                // while the setter hands the plain edited string to the command.
                return HairTranslationUtil.Translate(this.engine.Context.ExecuteSyncQuery<CyveZo.Protobuf.LocalizedString>(new GetHairGroupNameQuery(this.HairGroupPath)));
            }
            set
            {
                this.engine.Context.ExecuteSyncCommand(new SetHairGroupNameCommand(this.HairGroupPath, value));
            }
        }

        public override string TranslatedDisplayNote
        {
            get
            {
                IHairGroupPath hairGroupPath = this.HairGroupPath;
                if (hairGroupPath != null)
                {
                    // The note is chosen by the concrete path type: brush paths get
                    // BrushHairGuide, procedural paths get ProceduralHairGuide, and any other
                    // implementation falls through to the exception below.
                    switch (hairGroupPath)
                    {
                        case BrushHairGroupPath brushHairGroupPath:
                            return this.Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.ViewModel.BrushHairGuide;
                        case ProceduralHairGroupPath proceduralHairGroupPath:
                            return this.Messages.V1.Studio.HairEditor.DesignEditor.HairGroup.ViewModel.ProceduralHairGuide;
                    }
                }
                else
                    throw new ArgumentNullException("HairGroupPath");
                throw new Exception(string.Format("Unknown IHairGroupPath: {0}", this.HairGroupPath));
            }
            set
            {
            }
        }

        public override bool IsActiveSetByViewOnly
        {
            get
            {
                return base.IsActiveSetByViewOnly;
            }
            set
            {
                base.IsActiveSetByViewOnly = value;
                // The base setter runs first so the new state is stored; only activation expands
                // the ancestors so the node can be seen in the tree, and deactivation leaves the
                // expansion unchanged.
                if (!this.IsActiveSetByViewOnly)
                    return;
                this.ExpandToRoot();
            }
        }

        public override bool IsTranslatedDisplayNoteShown
        {
            get
            {
                return true;
            }
        }

        public override bool IsCheckBoxShown
        {
            get
            {
                return false;
            }
        }

        public override bool IsTextureThumbnailShown
        {
            get
            {
                return false;
            }
        }

        public override bool IsMaterialColorShown
        {
            get
            {
                return false;
            }
        }

        public override bool IsGroupColorShown
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The color palette comes from the design editor's global bus. The parent may be null, as
        /// the procedural subclass passes for its top-level nodes.
        /// </summary>
        protected HairGroupNodeViewModel(MilaBex.UI.BindableResources resources, MilaBex.Studio.HairEditor.DesignEditor.ViewModel designEditor, MilaBex.Studio.Engine.Model engine, NodeViewModel<MilaBex.Studio.HairEditor.DesignEditor.ViewModel> parent)
          : base(resources, designEditor, parent, designEditor.GlobalBus.ColorPalette)
        {
            this.engine = engine;
        }
    }
}
