/*
 * Groups three rim light parameter sets (hair, face and body) under one sub-editor. Each set
 * shares the resources, model and engine, but gets its own key base and an accessor selecting its
 * ShadingParameterSet from the Global. Each set also registers itself for base-content events.
 * Language changes re-announce the translated display name and the dictionary.
 */
using System.Collections.Generic;
using MilaBex.Studio.Engine;
using MilaBex.Studio.GeneralEditor.SubEditor.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using MilaBex.UI.Messages;
using ParameterSetViewModel = MilaBex.Studio.GeneralEditor.RimLightEditor.ParameterSet.ViewModel.ParameterSetViewModel;

namespace MilaBex.Studio.GeneralEditor.RimLightEditor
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

        public override string TranslatedDisplayName => Messages.Current.GUI.AvatarEditor.GeneralEditor.RimLightMode;

        public ParameterSetViewModel HairParameterSet { get; }

        public ParameterSetViewModel FaceParameterSet { get; }

        public ParameterSetViewModel BodyParameterSet { get; }

        public SuffixDictionary Dictionary { get; } =
            new SuffixDictionary("GUI.AvatarEditor.GeneralEditor.RimLight");

        internal ViewModel(BindableResources resources, GlobalBus globalBus, Model model, Engine.Model engine) :
            base(resources, globalBus)
        {
            _model = model;
            _engine = engine;

            // The key base prefixes every command key of the set, for example
            // "Hair.Outline.RimLightingStrength" for the hair set's strength.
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

            // No accessory set is built here, so this view model exposes no accessory rim light
            // values.
            BodyParameterSet = new ParameterSetViewModel(
                resources,
                model,
                engine,
                "Body",
                global => global.ShadingParameters.BodyParameterSet);
        }

        internal override void OnEnterFeature()
        {
        }

        internal override void OnLeaveFeature()
        {
        }


    }
}
