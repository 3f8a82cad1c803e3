/*
 * Sub-editor for spring-bone settings. It owns the whole-body ErrorReduction flag and three
 * ParameterSetViewModel instances labelled Clothing, Accessory and Body. Reads query the engine's
 * global parameters each time, and changes go through ModifyGlobalParametersCommand. This view
 * model and each parameter set register separately with the engine, so a base-content update
 * re-notifies ErrorReduction here and Amplitude in each set.
 */
using UnityEngine;
using MilaBex.Studio.GeneralEditor.SubEditor.ViewModel;
using MilaBex.Studio.GeneralEditor.SpringBonePropertyEditor.ParameterSet.ViewModel;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.GeneralEditor.SpringBonePropertyEditor
{
    public sealed class ViewModel : SubEditorViewModelBase, MilaBex.Studio.Engine.IBaseContentUpdatedEventListener
    {
        private readonly Model _model;
        private readonly MilaBex.Studio.Engine.Model _engine;
        /// <summary>
        /// Uses the same key prefix as the parameter-set dictionary, so both resolve spring-bone
        /// strings from one group.
        /// </summary>
        private readonly MilaBex.Studio.UICulture.SuffixDictionary _dictionary = new MilaBex.Studio.UICulture.SuffixDictionary(
            "GUI.AvatarEditor.GeneralEditor.SpringBone");

        public MilaBex.Studio.UICulture.SuffixDictionary Dictionary => _dictionary;

        protected override void OnUpdateLanguage()
        {
            // The base handler runs first, then Dictionary and TranslatedDisplayName are
            // re-notified so bindings fetch the new language's text.
            base.OnUpdateLanguage();

            OnPropertyChanged(nameof(Dictionary));
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public override string TranslatedDisplayName => MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.GeneralEditor.SpringBoneMode;

        public ParameterSetViewModel ClothingParameterSet { get; }
        public ParameterSetViewModel AccessoryParameterSet { get; }
        public ParameterSetViewModel BodyParameterSet { get; }

        public bool ErrorReduction
        {
            // Queried fresh on each read; there is no cached flag.
            get => _engine.Context.ExecuteSyncQuery(new GetGlobalParametersQuery()).SpringBoneParameters.ErrorReduction;
            set
            {
                // Assigning the current value returns early, so no command is issued and no
                // notification is raised.
                if (ErrorReduction == value)
                {
                    return;
                }

                // Uses one fixed key and not a per-set prefix, since the flag lives directly on
                // SpringBoneParameters and not inside a parameter set.
                _engine.Context.ExecuteSyncCommand(new ModifyGlobalParametersCommand(
                    "WholeBody.SpringBone.ErrorReduction",
                    global => global.SpringBoneParameters.ErrorReduction = value));
                OnPropertyChanged();
            }
        }

        internal ViewModel(
            MilaBex.UI.BindableResources resources, GlobalBus globalBus, Model model, MilaBex.Studio.Engine.Model engine) : base(resources, globalBus)
        {
            _model = model;
            _engine = engine;

            // Each label becomes the set's command key base; for example, the set labelled "Body"
            // writes under "Body.SpringBone.Amplitude".
            ClothingParameterSet = new ParameterSetViewModel(
                resources, model, engine,
                "Clothing",
                global => global.SpringBoneParameters.ClothingParameterSet);
            AccessoryParameterSet = new ParameterSetViewModel(
                resources, model, engine,
                "Accessory",
                global => global.SpringBoneParameters.ClothingParameterSet);
            BodyParameterSet = new ParameterSetViewModel(
                resources, model, engine,
                "Body",
                global => global.SpringBoneParameters.BodyParameterSet);

            // Registered after the parameter sets are built; each set registers itself in its own
            // constructor.
            _engine.AddBaseContentUpdatedEventListener(this);
        }

        /// <summary>
        /// Only ErrorReduction is re-notified here; each parameter set re-notifies its own
        /// Amplitude.
        /// </summary>
        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            OnPropertyChanged(nameof(ErrorReduction));
        }

        internal override void OnEnterFeature()
        {
        }

        internal override void OnLeaveFeature()
        {
        }
    }
}
