/*
 * Turns design-editor menu actions on hair strands, hair groups and shared materials into engine
 * commands, each run synchronously through _engine.Context.ExecuteSyncCommand. Actions that depend
 * on current state first read it with ExecuteSyncQuery and then build the command from the answer,
 * as toggling visibility and smoothing a whole group do. Strand and group renaming are handed to
 * CommonAction with the same bus and engine. Material renaming drives a rename dialog itself and
 * waits for its result before issuing a command. The class keeps no state of its own beyond the
 * two references passed to its constructor.
 */
using System;
using System.Threading.Tasks;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.UI.Messages;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using static MilaBex.Studio.Dialog.ViewModel.RenameDialogViewModel;

namespace MilaBex.Studio.HairEditor.DesignEditor
{
    public sealed class ActionHandler : IActionHandler
    {
        /// <summary>
        /// Supplies the resources and dialog provider for material renaming, and is passed through
        /// to CommonAction for strand and group renames.
        /// </summary>
        private readonly GlobalBus _globalBus;
        /// <summary>
        /// Engine whose Context runs every query and command issued here.
        /// </summary>
        private readonly Engine.Model _engine;

        public ActionHandler(GlobalBus globalBus, Engine.Model engine)
        {
            _globalBus = globalBus;
            _engine = engine;
        }

        public void RenameHairStrand(IHairStrandPath path)
        {
            CommonAction.RenameHairStrand(_globalBus, _engine, path);
        }

        /// <summary>
        /// Wraps the single path in a one-element array because the smoothing command takes a set
        /// of strands.
        /// </summary>
        internal void SmoothBrushHairStrand(BrushHairStrandPath brushHairStrandPath)
        {
            _engine.Context.ExecuteSyncCommand(
                new SmoothBrushHairStrandsCommand(new[] {brushHairStrandPath})
            );
        }

        /// <summary>
        /// Smooths a strand together with its mirror partner when its grouplet is paired, so both
        /// sides change in one command.
        /// </summary>
        internal void SmoothMirroredBrushHairStrand(BrushHairStrandPath brushHairStrandPath)
        {
            var grouplet = _engine.Context.ActiveModel.GetBrushHairGrouplet(brushHairStrandPath.HairGroupletPath);
            // Grouplet types other than the two cases below fall through the switch, and nothing
            // is smoothed.
            switch (grouplet.GroupletType)
            {
                case BrushHairGroupletType.UnpairedGrouplet:
                    SmoothBrushHairStrand(brushHairStrandPath);
                    break;
                case BrushHairGroupletType.PairedGrouplet:
                    // Rebuilds the grouplet path from the strand's hair group path and the
                    // grouplet's own Id, which the opposite strand path needs.
                    var groupletPath = new BrushHairGroupletPath(brushHairStrandPath.HairGroupPath, grouplet.Id);
                    // Looks up the mirrored strand by the clicked strand's id; the result's Id
                    // then completes the opposite strand path.
                    var brushHair = grouplet.PairedGrouplet.FindOppositeHairStrand(brushHairStrandPath.HairStrandId);
                    var oppositeBrushHairStrandPath = new BrushHairStrandPath(groupletPath, brushHair.Id);
                    // Both paths go into one command, so the strand and its partner are smoothed
                    // together rather than by two separate commands.
                    _engine.Context.ExecuteSyncCommand(
                        new SmoothBrushHairStrandsCommand(new[] {brushHairStrandPath, oppositeBrushHairStrandPath})
                    );
                    break;
            }
        }

        internal void ToggleHairStrandVisibility(IHairStrandPath path)
        {
            // Reads the current flag and sends its negation: a strand that is visible now (true)
            // gets a command setting false.
            var visibility = _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(path));

            _engine.Context.ExecuteSyncCommand(
                new SetHairStrandIsVisibleCommand(new[] {path}, !visibility));
        }

        internal void CloneBrushHairStrand(BrushHairStrandPath brushHairStrandPath)
        {
            _engine.Context.ExecuteSyncCommand(new CloneBrushHairStrandCommand(brushHairStrandPath));
        }

        internal void FlipBrushHairStrand(BrushHairStrandPath brushHairStrandPath)
        {
            _engine.Context.ExecuteSyncCommand(new FlipBrushHairStrandCommand(brushHairStrandPath));
        }

        internal void DeleteBrushHairStrand(BrushHairStrandPath brushHairStrandPath)
        {
            _engine.Context.ExecuteSyncCommand(new DeleteBrushHairStrandCommand(brushHairStrandPath));
        }

        public void RenameHairGroup(IHairGroupPath path)
        {
            CommonAction.RenameHairGroup(_globalBus, _engine, path);
        }

        internal void FlipBrushHairGroup(BrushHairGroupPath brushHairGroupPath)
        {
            _engine.Context.ExecuteSyncCommand(new FlipBrushHairGroupCommand(brushHairGroupPath));
        }

        internal void DeleteBrushHairGroup(BrushHairGroupPath brushHairGroupPath)
        {
            _engine.Context.ExecuteSyncCommand(new DeleteBrushHairGroupCommand(brushHairGroupPath));
        }

        internal void CloneBrushHairGroup(BrushHairGroupPath brushHairGroupPath)
        {
            _engine.Context.ExecuteSyncCommand(new CloneBrushHairGroupCommand(brushHairGroupPath));
        }

        internal void SmoothBrushHairGroup(BrushHairGroupPath brushHairGroupPath)
        {
            // Collects the group's strand paths first, so the whole group is smoothed by one
            // command over all of them.
            var brushHairStrandPaths =
                _engine.Context.ExecuteSyncQuery(new GetBrushHairGroupChildrenQuery(brushHairGroupPath));
            _engine.Context.ExecuteSyncCommand(new SmoothBrushHairStrandsCommand(brushHairStrandPaths));
        }

        internal void CloneProceduralHairGroup(ProceduralHairGroupPath proceduralHairGroupPath)
        {
            _engine.Context.ExecuteSyncCommand(new CloneProceduralHairGroupCommand(proceduralHairGroupPath));
        }

        internal void ConvertToBrushHair(ProceduralHairGroupPath proceduralHairGroupPath)
        {
            _engine.Context.ExecuteSyncCommand(
                new ConvertProceduralHairGroupToBrushHairGroupCommand(proceduralHairGroupPath));
        }

        internal void ToggleHairGroupVisibility(IHairGroupPath path)
        {
            // Same read-then-negate pattern as strand visibility, applied to the group path.
            var visibility = _engine.Context.ExecuteSyncQuery(new GetHairGroupIsVisibleQuery(path));

            _engine.Context.ExecuteSyncCommand(
                new SetHairGroupIsVisibleCommand(path, !visibility));
        }

        internal void DeleteProceduralHairGroup(ProceduralHairGroupPath proceduralHairGroupPath)
        {
            _engine.Context.ExecuteSyncCommand(new DeleteProceduralHairGroupCommand(proceduralHairGroupPath));
        }

        internal void DuplicateMaterial(SharedHairMaterialPath path)
        {
            _engine.Context.ExecuteSyncCommand(new DuplicateMaterialCommand(path));
        }

        internal void DeleteMaterial(SharedHairMaterialPath path)
        {
            _engine.Context.ExecuteSyncCommand(new DeleteMaterialCommand(path));
        }

        /// <summary>
        /// Shows a rename dialog seeded with the current material name and waits for the user's
        /// answer before changing anything.
        /// </summary>
        internal async void RenameHairMaterial(SharedHairMaterialPath path)
        {
            var name = _engine.Context.ExecuteSyncQuery(new GetMaterialNameQuery(path));
            // Both dialog callbacks complete this source, so the await below resumes with
            // whichever result the dialog reports.
            var tcs = new TaskCompletionSource<Result>();
            var dialog = new RenameDialogViewModel(
                _globalBus.Resources,
                Messages.Current.Studio.HairEditor.DesignEditor.ActionHandler.RenameMaterial.Title,
                name,
                r => { tcs.SetResult(r); },
                r => { tcs.SetResult(r); }
            );
            _globalBus.DialogProvider.Show(dialog);
            dialog.InitEditingName();

            var result = await tcs.Task;
            // A rename issues SetHairMaterialNameCommand with the new name, a cancel leaves the
            // material unchanged, and any other result type throws InvalidOperationException.
            switch (result)
            {
                case ResultRenamed c:
                    _engine.Context.ExecuteSyncCommand(
                        new SetHairMaterialNameCommand(path, c.NewName)
                    );
                    break;
                case ResultCancelled _:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
