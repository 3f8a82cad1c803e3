/*
 * Base tree row for hair strands, forwarding visibility and name edits as engine queries and
 * commands on the strand path that the subclass supplies. Content updates and material thumbnail
 * changes become property change notifications, so the tree re-reads values from the engine rather
 * than caching them. Each of the two listeners unregisters itself once the strand path is no
 * longer valid.
 */
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.Material.Model;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.Studio.HairEditor.Util;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Protobuf;
using Model = MilaBex.Studio.Engine.Model;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel
{
    public abstract class HairStrandNodeViewModel : NodeViewModel<DesignEditor.ViewModel>, ITransferableContentUpdatedEventListener, IMaterialThumbnailCollectionUpdatedListener
    {
        protected readonly Engine.Model engine;

        public abstract IHairStrandPath HairStrandPath { get; }

        public override bool IsEditable
        {
            get => engine.Context
                .ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(HairStrandPath));
            set => engine.Context
                .ExecuteSyncCommand(new SetHairStrandIsVisibleCommand(new []{HairStrandPath}, value));
        }

        public override bool IsVisible
        {
            get => engine.Context
                .ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(HairStrandPath));
            set => engine.Context
                .ExecuteSyncCommand(new SetHairStrandIsVisibleCommand(new []{HairStrandPath}, value));
        }

        /// <summary>
        /// The stored name is translated on every read, and writes go through a rename command.
        /// </summary>
        public override string TranslatedDisplayName
        {
            get => engine.Context.ExecuteSyncQuery(new GetHairStrandNameQuery(HairStrandPath)).Translate();
            set => engine.Context.ExecuteSyncCommand(new SetHairStrandNameCommand(HairStrandPath, value));
        }

        public override bool IsTranslatedDisplayNoteShown => false;
        public override bool IsCheckBoxShown => false;
        public override bool IsTextureThumbnailShown => false;
        public override bool IsMaterialColorShown => false;
        public override bool IsGroupColorShown => true;

        /// <summary>
        /// Making the row active from the view also expands its ancestors, so the row becomes
        /// visible in the tree.
        /// </summary>
        public override bool IsActiveSetByViewOnly
        {
            get => base.IsActiveSetByViewOnly;
            set
            {
                base.IsActiveSetByViewOnly = value;
                if (IsActiveSetByViewOnly)
                {
                    ExpandToRoot();
                }
            }
        }

        /// <summary>
        /// Registration happens here in the base, so every strand row type reacts to content and
        /// thumbnail updates.
        /// </summary>
        protected HairStrandNodeViewModel(BindableResources resources, DesignEditor.ViewModel designEditor, Engine.Model engine, NodeViewModel<DesignEditor.ViewModel> parent)
            : base(resources, designEditor, parent, designEditor.GlobalBus.ColorPalette)
        {
            this.engine = engine;
            this.engine.AddTransferableContentUpdatedEventListener(this);
            designEditor.materialThumbnailCollection.AddUpdatedEventListener(this);
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Validity is checked before the id filter, so the first update for any transferable
            // after the strand is gone removes this listener.
            if (!engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(HairStrandPath)))
            {
                engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }
            if (transferableId != HairStrandPath.TransferableId)
            {
                return;
            }
            // Strand-level changes can alter visibility, name and colour. Attribute and colour
            // parameter changes only affect GroupColor. Group and guide changes, and any unlisted
            // type, raise nothing.
            switch (type)
            {
                case TransferableContentType.Anything:
                case TransferableContentType.HairStrand:
                    OnPropertyChanged("IsVisible");
                    OnPropertyChanged("TranslatedDisplayName");
                    OnPropertyChanged("GroupColor");
                    break;
                case TransferableContentType.HairStrandAttributes:
                case TransferableContentType.ColorParameter:
                    OnPropertyChanged("GroupColor");
                    break;
                case TransferableContentType.HairGroupAttributes:
                case TransferableContentType.HairGroupChildren:
                case TransferableContentType.HairGuide:
                    break;
            }
        }

        /// <summary>
        /// A thumbnail change can alter a material's main colour, so GroupColor is re-read.
        /// </summary>
        void IMaterialThumbnailCollectionUpdatedListener.OnUpdated()
        {
            if (!engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(HairStrandPath)))
            {
                featureViewModel.materialThumbnailCollection.RemoveUpdatedEventListener(this);
                return;
            }
            OnPropertyChanged("GroupColor");
        }
    }
}
