/*
 * Abstract base for the nodes of the bone editor's ungrouped-hair tree. It passes the resources,
 * the bone editor, the parent and the global bus's color palette to NodeViewModel, and it keeps
 * the engine and the shared ungrouped model for its subclasses.
 */
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.Model;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel
{
    public abstract class BoneUngroupedNodeViewModel : NodeViewModel<BoneEditor.ViewModel>
    {
        protected readonly MilaBex.Studio.Engine.Model _engine;
        protected readonly BoneUngroupedModel _boneUngrouped;

        /// <summary>
        /// The parent is null for root nodes, as HairGroupNodeViewModel passes.
        /// </summary>
        protected BoneUngroupedNodeViewModel(
            BindableResources resources,
            BoneEditor.ViewModel boneEditor,
            MilaBex.Studio.Engine.Model engine,
            BoneUngroupedModel boneUngrouped,
            NodeViewModel<BoneEditor.ViewModel> parent)
            : base(resources, boneEditor, parent, boneEditor.GlobalBus.ColorPalette)
        {
            _engine = engine;
            _boneUngrouped = boneUngrouped;
        }
    }
}
