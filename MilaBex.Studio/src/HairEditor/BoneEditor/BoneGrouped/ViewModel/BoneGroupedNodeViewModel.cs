/*
 * Holds what every node of the bone-grouped tree shares: the engine, the BoneGroupedModel, and the
 * bone group path that subclasses pass to all their queries. It also holds a SkeletonViewModel
 * built for that bone group path. Activating a node from the view additionally calls ExpandToRoot.
 */
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model;
using MilaBex.Studio.HairEditor.Skeleton.ViewModel;
using MilaBex.Studio.HairEditor.Tree;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel
{
    public abstract class BoneGroupedNodeViewModel: NodeViewModel<HairEditor.BoneEditor.ViewModel>
    {
        protected readonly Engine.Model _engine;
        protected readonly BoneGroupedModel _boneGrouped;
        public readonly HairBoneGroupPath boneGroupPath;
        public SkeletonViewModel Skeleton { get;private set; }

        public override bool IsActiveSetByViewOnly
        {
            get => base.IsActiveSetByViewOnly;
            set
            {
                base.IsActiveSetByViewOnly = value;
                // The property is read back after the base setter instead of testing value, and
                // ExpandToRoot runs only when it ends up true. Deactivating collapses nothing.
                if (IsActiveSetByViewOnly)
                {
                    this.ExpandToRoot();
                }
            }
        }

        protected BoneGroupedNodeViewModel(
            MilaBex.UI.BindableResources resources,
            HairEditor.BoneEditor.ViewModel boneEditor,
            Engine.Model engine,
            BoneGroupedModel boneGrouped,
            HairBoneGroupPath boneGroupPath,
            NodeViewModel<HairEditor.BoneEditor.ViewModel> parent) : base(resources, boneEditor, parent, boneEditor.GlobalBus.ColorPalette)
        {
            this._engine = engine;
            this._boneGrouped = boneGrouped;
            this.boneGroupPath = boneGroupPath;
            // Each node, hair group nodes included, creates its own SkeletonViewModel for the same
            // bone group path.
            Skeleton = new MilaBex.Studio.HairEditor.Skeleton.ViewModel.SkeletonViewModel(resources, engine, boneGroupPath);
        }
    }
}
