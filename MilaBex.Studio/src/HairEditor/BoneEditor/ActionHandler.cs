/*
 * Routes bone-editor actions to three places. Renames go to CommonAction together with the bus and
 * the engine. Visibility of a bone group, and of a hair group inside a bone group, is flipped
 * directly on the bone-grouped model. Removals, bone group deletion, and strand or hair-group
 * visibility are sent as synchronous commands and queries through the engine context. Each toggle
 * reads the current state first and then writes its negation.
 */
using MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.BoneEditor
{
    public sealed class ActionHandler : IActionHandler
    {
        /// <summary>
        /// Used only to pass through to the CommonAction rename helpers.
        /// </summary>
        private readonly GlobalBus _globalBus;

        private readonly Engine.Model _engine;

        private readonly BoneGroupedModel _boneGrouped;

        public ActionHandler(GlobalBus globalBus, Engine.Model engine, BoneGroupedModel boneGrouped)
        {
            _globalBus = globalBus;
            _engine = engine;
            _boneGrouped = boneGrouped;
        }

        public void RenameBoneGroup(HairBoneGroupPath path)
        {
            CommonAction.RenameBoneGroup(_globalBus, _engine, path);
        }

        public void RenameHairStrand(IHairStrandPath path)
        {
            CommonAction.RenameHairStrand(_globalBus, _engine, path);
        }

        internal void ToggleHairGroupInBoneGroupVisibility(HairBoneGroupPath boneGroupPath, IHairGroupPath hairGroupPath)
        {
            // This visibility is stored per bone group in _boneGrouped and set without a command,
            // unlike ToggleHairGroupVisibility below, which asks the engine. For example, a stored
            // true becomes false.
            var isVisible = _boneGrouped.GetHairGroupIsVisible(boneGroupPath, hairGroupPath);
            _boneGrouped.SetHairGroupIsVisible(boneGroupPath, hairGroupPath, !isVisible);
        }

        internal void RemoveHairStrandFromBoneGroup(HairBoneGroupPath boneGroupPath, IHairStrandPath hairStrandPath)
        {
            // The command takes a collection of strands, so the single path is wrapped in a
            // one-element array. Hair-group removal below uses the same command.
            _engine.Context.ExecuteSyncCommand(new RemoveHairStrandsFromBoneGroupCommand(boneGroupPath,new []{hairStrandPath}));
        }

        internal void RemoveHairGroupFromBoneGroup(HairBoneGroupPath boneGroupPath, IHairGroupPath hairGroupPath)
        {
           // Removing a hair group means removing the strands the model lists for it within this
           // bone group, so the command receives whatever set the model returns.
           var hairStrandPaths = _boneGrouped.GetHairStrandsInHairGroup(boneGroupPath,hairGroupPath);
            _engine.Context.ExecuteSyncCommand(new RemoveHairStrandsFromBoneGroupCommand(boneGroupPath,hairStrandPaths));
        }

        internal void DeleteBoneGroup(HairBoneGroupPath boneGroupPath)
        {
            _engine.Context.ExecuteSyncCommand(new DeleteHairBoneGroupCommand(boneGroupPath));
        }

        internal void ToggleBoneGroupVisibility(HairBoneGroupPath boneGroupPath)
        {
            var isVisible = _boneGrouped.GetBoneGroupIsVisible(boneGroupPath);
            _boneGrouped.SetBoneGroupIsVisible(boneGroupPath,!isVisible);
        }

        internal void ToggleHairStrandVisibility(IHairStrandPath hairStrandPath)
        {
            // The current state comes from an engine query. The set command takes an array, so one
            // strand is passed as a one-element array.
            var isVisible = _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(hairStrandPath));
            _engine.Context.ExecuteSyncCommand(new SetHairStrandIsVisibleCommand(new []{hairStrandPath}, !isVisible));
        }

        internal void ToggleHairGroupVisibility(IHairGroupPath hairGroupPath)
        {
            var isVisible = _engine.Context.ExecuteSyncQuery(new GetHairGroupIsVisibleQuery(hairGroupPath));
            // Unlike the strand command, this set command takes a single hair group path.
            _engine.Context.ExecuteSyncCommand(new SetHairGroupIsVisibleCommand(hairGroupPath, !isVisible));
        }

        public void RenameHairGroup(IHairGroupPath path)
        {
            CommonAction.RenameHairGroup(_globalBus, _engine, path);
        }
    }
}
