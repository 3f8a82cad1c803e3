/*
 * Exposes one outline width for a single part of the shading parameters, chosen by a
 * constructor-supplied accessor that picks a ShadingParameterSet out of the engine's Global. Each
 * read queries the engine. A write skips near-equal values, otherwise sends a
 * ModifyGlobalParametersCommand keyed by the part's base string, then notifies. Base-content
 * events from the engine re-announce the width.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.Studio.UICulture;
using MilaBex.UI;

namespace MilaBex.Studio.GeneralEditor.OutlineParameterEditor.ParameterSet.ViewModel
{
    public sealed class ParameterSetViewModel : ViewModelBase, IBaseContentUpdatedEventListener
    {
        private readonly Model _model;
        private readonly Engine.Model _engine;
        private readonly string _discriminationKeyBase;

        /// <summary>
        /// Selects which ShadingParameterSet inside a Global this instance edits. It is applied
        /// both to the queried Global in the getter and to the Global passed into the command
        /// lambda.
        /// </summary>
        private readonly Func<Global, ShadingParameterSet> _accessor;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(Dictionary));
        }

        public float OutlineWidth
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return _accessor(global).OutlineWidth;
            }
            set
            {
                if (Mathf.Approximately(OutlineWidth, value))
                {
                    return;
                }

                // With discrimination key base "Hair", the key becomes
                // "Hair.Outline.OutlineWidth".
                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        _discriminationKeyBase + ".Outline.OutlineWidth",
                        global =>
                        {
                            _accessor(global).OutlineWidth = value;
                        }));

                OnPropertyChanged(nameof(OutlineWidth));
            }
        }

        public SuffixDictionary Dictionary { get; } =
            new SuffixDictionary("GUI.AvatarEditor.GeneralEditor.OutlineParameter");

        internal ParameterSetViewModel(
            BindableResources resources,
            Model model,
            Engine.Model engine,
            string discriminationKeyBase,
            Func<Global, ShadingParameterSet> accessor) :
            base(resources)
        {
            _model = model;
            _engine = engine;
            _discriminationKeyBase = discriminationKeyBase;
            _accessor = accessor;

            _engine.AddBaseContentUpdatedEventListener(this);
        }

        /// <summary>
        /// The notification alone makes bindings re-run the getter and query the new width.
        /// </summary>
        public void OnBaseContentUpdated(Context context)
        {
            OnPropertyChanged(nameof(OutlineWidth));
        }
    }
}
