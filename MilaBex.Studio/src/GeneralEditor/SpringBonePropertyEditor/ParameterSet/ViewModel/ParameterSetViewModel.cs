/*
 * Exposes the Amplitude of one spring-bone parameter set, chosen by the accessor lambda, for
 * binding. Every read runs a fresh synchronous GetGlobalParametersQuery, so no value is cached.
 * Every real change is applied through a ModifyGlobalParametersCommand. The instance registers
 * itself with the engine at construction, and content updates then re-raise Amplitude so views
 * re-query it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Studio.GeneralEditor.OutlineParameterEditor;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.GeneralEditor.SpringBonePropertyEditor.ParameterSet.ViewModel
{
    public sealed class ParameterSetViewModel : MilaBex.UI.ViewModelBase, MilaBex.Studio.Engine.IBaseContentUpdatedEventListener
    {
        private readonly Model _model;
        private readonly MilaBex.Studio.Engine.Model _engine;
        /// <summary>
        /// Becomes the prefix of command keys: a base of "Clothing" yields
        /// "Clothing.SpringBone.Amplitude".
        /// </summary>
        private readonly string _discriminationKeyBase;
        /// <summary>
        /// The same lambda is used for reading and inside the command, so both reach the same set
        /// within the global parameters.
        /// </summary>
        private readonly Func<Global, SpringBoneParameterSet> _accessor;

        private readonly MilaBex.Studio.UICulture.SuffixDictionary _dictionary = new MilaBex.Studio.UICulture.SuffixDictionary(
            "GUI.AvatarEditor.GeneralEditor.SpringBone");

        public MilaBex.Studio.UICulture.SuffixDictionary Dictionary => _dictionary;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            OnPropertyChanged(nameof(Dictionary));
        }

        public float Amplitude
        {
            get => _accessor(_engine.Context.ExecuteSyncQuery(new GetGlobalParametersQuery())).Amplitude;
            set
            {
                // A value within Mathf.Approximately's tolerance of the current one issues no
                // command and raises no notification.
                if (Mathf.Approximately(Amplitude, value))
                {
                    return;
                }

                // The lambda captures value and runs against the global object the command
                // supplies, so the change goes through the engine context rather than being
                // written directly.
                _engine.Context.ExecuteSyncCommand(new ModifyGlobalParametersCommand(
                    _discriminationKeyBase + ".SpringBone.Amplitude",
                    global => _accessor(global).Amplitude = value));
                // Raised only after the command has run, so the getter's fresh query returns the
                // new value.
                OnPropertyChanged();
            }
        }

        internal ParameterSetViewModel(
            MilaBex.UI.BindableResources resources, Model model, MilaBex.Studio.Engine.Model engine, string discriminationKeyBase,
            Func<Global, SpringBoneParameterSet> accessor) : base(resources)
        {
            _model = model;
            _engine = engine;
            _discriminationKeyBase = discriminationKeyBase;
            _accessor = accessor;

            // Registering in the constructor means content updates reach this instance from the
            // moment it exists.
            _engine.AddBaseContentUpdatedEventListener(this);
        }

        /// <summary>
        /// Re-raises Amplitude when the engine reports updated base content, so views re-query it
        /// even when the change did not come through this setter.
        /// </summary>
        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            OnPropertyChanged(nameof(Amplitude));
        }
    }
}
