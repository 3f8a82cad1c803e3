/*
 * Exposes the rim lighting strength and compression of one ShadingParameterSet, picked out of the
 * engine's Global by a constructor-supplied accessor. Both properties follow one pattern. The
 * getter queries the Global synchronously and reads through the accessor. The setter returns early
 * for approximately equal values; otherwise it sends a ModifyGlobalParametersCommand whose lambda
 * writes through the same accessor, then notifies. The constructor registers for base-content
 * events, and each event re-announces both values.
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

namespace MilaBex.Studio.GeneralEditor.RimLightEditor.ParameterSet.ViewModel
{
    public sealed class ParameterSetViewModel : ViewModelBase, IBaseContentUpdatedEventListener
    {
        private readonly Model _model;
        private readonly Engine.Model _engine;
        private readonly string _discriminationKeyBase;

        /// <summary>
        /// Applied to each Global the getters query and to each Global the command lambdas receive,
        /// so reads and writes address the same part.
        /// </summary>
        private readonly Func<Global, ShadingParameterSet> _accessor;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(Dictionary));
        }

        public float Strength
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return _accessor(global).RimLightingStrength;
            }
            set
            {
                if (Mathf.Approximately(Strength, value))
                {
                    return;
                }

                // For key base "Face", this builds "Face.Outline.RimLightingStrength". The middle
                // segment here is ".Outline.".
                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        _discriminationKeyBase + ".Outline.RimLightingStrength",
                        global =>
                        {
                            _accessor(global).RimLightingStrength = value;
                        }));

                OnPropertyChanged(nameof(Strength));
            }
        }

        public float Compression
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return _accessor(global).RimLightingCompression;
            }
            set
            {
                // The same near-equal guard applies: setting 1.0 when the stored value is
                // 1.0000001 returns without a command or notification.
                if (Mathf.Approximately(Compression, value))
                {
                    return;
                }

                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        _discriminationKeyBase + ".Outline.RimLightingCompression",
                        global =>
                        {
                            _accessor(global).RimLightingCompression = value;
                        }));

                OnPropertyChanged(nameof(Compression));
            }
        }

        public SuffixDictionary Dictionary { get; } =
            new SuffixDictionary("GUI.AvatarEditor.GeneralEditor.RimLight");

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
        /// Both notifications are raised so bindings re-query each value after the engine reports
        /// new base content.
        /// </summary>
        public void OnBaseContentUpdated(Context context)
        {
            OnPropertyChanged(nameof(Strength));
            OnPropertyChanged(nameof(Compression));
        }
    }
}
