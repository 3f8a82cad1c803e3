/*
 * Groups four outline parameter sets (hair, face, body and accessory) under one sub-editor. Each
 * set is a ParameterSetViewModel that shares the same resources, model and engine, but gets its
 * own key base and an accessor lambda selecting its ShadingParameterSet from the Global. Each set
 * registers itself with the engine in its own constructor, and this class registers no listener
 * itself. Language changes re-announce the display name and the dictionary.
 */
using System.Collections.Generic;
using MilaBex.Studio.Engine;
using MilaBex.Studio.GeneralEditor.SubEditor.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using MilaBex.UI.Messages;
using ParameterSetViewModel = MilaBex.Studio.GeneralEditor.OutlineParameterEditor.ParameterSet.ViewModel.ParameterSetViewModel;

namespace MilaBex.Studio.GeneralEditor.OutlineParameterEditor
{
    public sealed class ViewModel : SubEditorViewModelBase
    {
        private readonly Model _model;
        private readonly Engine.Model _engine;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(Dictionary));
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public override string TranslatedDisplayName => Messages.Current.GUI.AvatarEditor.GeneralEditor.OutlineParameterMode;

        public ParameterSetViewModel HairParameterSet { get; }

        public ParameterSetViewModel FaceParameterSet { get; }

        public ParameterSetViewModel BodyParameterSet { get; }

        public ParameterSetViewModel AccessoryParameterSet { get; }

        public SuffixDictionary Dictionary { get; } =
            new SuffixDictionary("GUI.AvatarEditor.GeneralEditor.OutlineParameter");

        internal ViewModel(BindableResources resources, GlobalBus globalBus, Model model, Engine.Model engine) :
            base(resources, globalBus)
        {
            _model = model;
            _engine = engine;

            // The key base string prefixes every command key the set issues, for example
            // "Hair.Outline.OutlineWidth". The lambda is evaluated against each queried or
            // modified Global rather than resolved once here.
            HairParameterSet = new ParameterSetViewModel(
                resources,
                model,
                engine,
                "Hair",
                global => global.ShadingParameters.HairParameterSet);

            FaceParameterSet = new ParameterSetViewModel(
                resources,
                model,
                engine,
                "Face",
                global => global.ShadingParameters.FaceParameterSet);

            BodyParameterSet = new ParameterSetViewModel(
                resources,
                model,
                engine,
                "Body",
                global => global.ShadingParameters.BodyParameterSet);

            AccessoryParameterSet = new ParameterSetViewModel(
                resources,
                model,
                engine,
                "Accessory",
                global => global.ShadingParameters.AccessoryParameterSet);
        }

        internal override void OnEnterFeature()
        {
        }

        internal override void OnLeaveFeature()
        {
        }
    }
}
