/*
 * Sub-editor for shading parameters, split into face, hair and body parameter-set view models.
 * Each set receives the shared resources, model and engine, a label, and lambdas that select its
 * own part of the global parameters. The face set also gets a second lambda for the face
 * normal-smoothing parameters. Localized text comes from a dictionary with a fixed key prefix, and
 * a language change re-notifies the dictionary and the display name so bindings re-read them.
 */
using UnityEngine;
using UnityEngine.Rendering;
using MilaBex.Studio.GeneralEditor.ShadingParameterEditor.ParameterSet.ViewModel;
using MilaBex.Studio.GeneralEditor.SubEditor.ViewModel;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.GeneralEditor.ShadingParameterEditor
{
    public sealed class ViewModel : SubEditorViewModelBase
    {
        private readonly Model _model;
        private readonly MilaBex.Studio.Engine.Model _engine;

        /// <summary>
        /// Created once per instance under a fixed key prefix. A language change re-notifies this
        /// same object rather than replacing it.
        /// </summary>
        private readonly MilaBex.Studio.UICulture.SuffixDictionary _dictionary = new MilaBex.Studio.UICulture.SuffixDictionary(
            "GUI.AvatarEditor.GeneralEditor.ShadingParameter");

        public MilaBex.Studio.UICulture.SuffixDictionary Dictionary => _dictionary;

        protected override void OnUpdateLanguage()
        {
            // The base handler runs first, so its own updates are in place before this class's
            // bindings are told to refresh.
            base.OnUpdateLanguage();

            OnPropertyChanged(nameof(Dictionary));
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public override string TranslatedDisplayName => MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.GeneralEditor.ShadingParameterMode;

        public FaceParameterSetViewModel FaceParameterSet { get; }
        public HairParameterSetViewModel HairParameterSet { get; }
        public BodyParameterSetViewModel BodyParameterSet { get; }

        internal ViewModel(
            MilaBex.UI.BindableResources resources, GlobalBus globalBus, Model model, MilaBex.Studio.Engine.Model engine) : base(resources, globalBus)
        {
            _model = model;
            _engine = engine;

            // The lambdas pick a path inside the global parameter object instead of holding a copy
            // of it, so each read can start from whatever global object it is handed.
            FaceParameterSet = new FaceParameterSetViewModel(
                resources, model, engine,
                "Face",
                global => global.ShadingParameters.FaceParameterSet,
                global => global.FaceNormalSmoothingParameters);
            HairParameterSet = new HairParameterSetViewModel(
                resources, model, engine,
                "Hair",
                global => global.ShadingParameters.HairParameterSet);
            BodyParameterSet = new BodyParameterSetViewModel(
                resources, model, engine,
                "Body",
                global => global.ShadingParameters.BodyParameterSet);
        }

        /// <summary>
        /// Entering or leaving the feature does no work in this sub-editor.
        /// </summary>
        internal override void OnEnterFeature()
        {
        }

        internal override void OnLeaveFeature()
        {
        }
    }
}
