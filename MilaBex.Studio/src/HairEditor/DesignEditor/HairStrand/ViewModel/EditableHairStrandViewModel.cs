/*
 * Keeps a brush hair strand's handle and link view model collections in line with the strand's
 * control point count. Each control point index gets one handle, and a strand with n points gets
 * n-1 links. Both collections are filled in the constructor and rebuilt whenever a hair strand
 * update arrives for the strand's own transferable. If the strand path has become invalid, both
 * collections are cleared and the view model stops listening for updates.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio.HairEditor.DesignEditor.Mode.ViewModel;
using MilaBex.UI.Util;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel
{
    public sealed class EditableHairStrandViewModel : ViewModel3DBase, Engine.ITransferableContentUpdatedEventListener
    {
        private readonly DesignEditor.ViewModel _designEditor;
        private readonly Engine.Model _engine;
        private readonly ModeViewModelBase _mode;

        public readonly BrushHairStrandPath hairStrandPath;

        /// <summary>
        /// ハンドル
        /// </summary>
        public ObservableCollection<HairStrandHandleViewModel> Handles { get; } = new ObservableCollection<HairStrandHandleViewModel>();

        /// <summary>
        /// リンク
        /// </summary>
        public ObservableCollection<HairStrandLinkViewModel> Links { get; } = new ObservableCollection<HairStrandLinkViewModel>();

        internal EditableHairStrandViewModel(DesignEditor.ViewModel designEditor,
            Common3DViewModel common3d,
            Engine.Model engine,
            ModeViewModelBase mode,
            BrushHairStrandPath hairStrandPath) : base(designEditor.Resources, common3d)
        {
            _designEditor = designEditor;
            _engine = engine;
            _mode = mode;
            this.hairStrandPath = hairStrandPath;
            // The listener is registered before the first build, so updates that follow
            // construction also rebuild the collections.
            engine.AddTransferableContentUpdatedEventListener(this);
            UpdateHandleAndLinks();
        }

        public void OnTransferableContentUpdated(
            string transferableId,
            TransferableContentType type,
            ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Ignores updates for other transferables and content types that do not match
            // HairStrand. Only matching updates pay for the validity query and the rebuild.
            if (transferableId != hairStrandPath.TransferableId || !TransferableContentTypeExtension.Match(type, TransferableContentType.HairStrand))
            {
                return;
            }

            // CheckAlive also unregisters this listener when the path is invalid, so clearing the
            // collections here happens at most once.
            if (!CheckAlive())
            {
                Handles.Clear();
                Links.Clear();
                return;
            }

            UpdateHandleAndLinks();
        }

        private void UpdateHandleAndLinks()
        {
            UpdateHandles();
            UpdateLinks();
        }

        private void UpdateHandles()
        {
            var hairStrandControlPointCount = _engine.Context.ExecuteSyncQuery(new GetHairStrandControlPointCountQuery(hairStrandPath));

            // Apply receives the indices 0 to count-1, a match between an existing handle's
            // pointIndex and an index, and a factory that builds a handle for that index.
            Handles.Apply(Enumerable.Range(0, hairStrandControlPointCount), (t, s) => t.pointIndex == s, s => new HairStrandHandleViewModel(_designEditor, Common3D, _engine, _mode, hairStrandPath, s), true);
        }

        private void UpdateLinks()
        {
            var hairStrandControlPointCount = _engine.Context.ExecuteSyncQuery(new GetHairStrandControlPointCountQuery(hairStrandPath));

            // Without this early return, a count of 0 would call Enumerable.Range(0, -1), which
            // throws. A count of 1 gives Range(0, 0) and leaves no links.
            if (hairStrandControlPointCount == 0)
            {
                Links.Clear();
                return;
            }

            // Link indices stop one short of the point count, so 4 control points give link
            // indices 0, 1 and 2.
            Links.Apply(Enumerable.Range(0, hairStrandControlPointCount - 1), (t, s) => t.pointIndex == s, s => new HairStrandLinkViewModel(Resources, Common3D, _engine, hairStrandPath, s), true);
        }

        private bool CheckAlive()
        {
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(hairStrandPath)))
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return false;
            }

            return true;
        }
    }
}
