/*
 * Exposes shading shift and shading toony for one ShadingParameterSet, chosen from the engine's
 * Global by a constructor-supplied accessor. Each getter queries the Global synchronously and
 * reads through the accessor. Each setter ignores approximately equal values; otherwise it sends a
 * ModifyGlobalParametersCommand whose lambda writes through the accessor, then notifies. The
 * constructor registers for base-content events, and each event re-announces both values.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI;

namespace MilaBex.Studio.GeneralEditor.ShadingParameterEditor.ParameterSet.ViewModel
{
    public sealed class HairParameterSetViewModel : ViewModelBase, IBaseContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly string _discriminationKeyBase;

        /// <summary>
        /// Applied to the Global returned by each query and to the Global handed to each command
        /// lambda, so reads and writes address the same set.
        /// </summary>
        private readonly Func<Global, ShadingParameterSet> _accessor;

        public float ShadingShift
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return _accessor(global).ShadingShift;
            }
            set
            {
                if (Mathf.Approximately(ShadingShift, value))
                {
                    return;
                }

                // With key base "Hair", the key is "Hair.ShadingParameter.ShadingShift".
                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        _discriminationKeyBase + ".ShadingParameter.ShadingShift",
                        global =>
                        {
                            _accessor(global).ShadingShift = value;
                        }));

                OnPropertyChanged(nameof(ShadingShift));
            }
        }

        public float ShadingToony
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return _accessor(global).ShadingToony;
            }
            set
            {
                if (Mathf.Approximately(ShadingToony, value))
                {
                    return;
                }

                // This key uses an ".Outline." segment, so for "Hair" it reads
                // "Hair.Outline.ShadingToony".
                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        _discriminationKeyBase + ".Outline.ShadingToony",
                        global =>
                        {
                            _accessor(global).ShadingToony = value;
                        }));

                OnPropertyChanged(nameof(ShadingToony));
            }
        }

        internal HairParameterSetViewModel(
            BindableResources resources,
            Model model,
            Engine.Model engine,
            string discriminationKeyBase,
            Func<Global, ShadingParameterSet> accessor) :
            base(resources)
        {
            _engine = engine;
            _discriminationKeyBase = discriminationKeyBase;
            _accessor = accessor;
            // Registering last means the accessor and key base are already set when the engine
            // first calls back.
            _engine.AddBaseContentUpdatedEventListener(this);
        }

        /// <summary>
        /// Both notifications make bindings re-run the getters and read the updated set.
        /// </summary>
        public void OnBaseContentUpdated(Context context)
        {
            OnPropertyChanged(nameof(ShadingShift));
            OnPropertyChanged(nameof(ShadingToony));
        }
    }
}
