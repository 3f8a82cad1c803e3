/*
 * Exposes three face values: normal smoothing intensity from a FaceNormalSmoothingParameters
 * object, and shading shift and toony from a ShadingParameterSet. Two accessors supplied to the
 * constructor select these objects from the engine's Global. Each property uses one accessor both
 * on the queried Global and inside its command lambda. Setters skip approximately equal values;
 * otherwise they issue a ModifyGlobalParametersCommand keyed by the base string and notify.
 * Base-content events from the engine re-announce all three properties.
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
    public sealed class FaceParameterSetViewModel : ViewModelBase, IBaseContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly string _discriminationKeyBase;

        /// <summary>
        /// Used only by NormalSmoothing; the other two properties go through the shading set
        /// accessor below.
        /// </summary>
        private readonly Func<Global, FaceNormalSmoothingParameters> _accessorFaceNormalSmoothingParameters;
        private readonly Func<Global, ShadingParameterSet> _accessorShadingParameterSet;

        public float NormalSmoothing
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                // NormalSmoothing maps to the Intensity field, not to a field of the same name.
                return _accessorFaceNormalSmoothingParameters(global).Intensity;
            }
            set
            {
                if (Mathf.Approximately(NormalSmoothing, value))
                {
                    return;
                }

                // For key base "Face", this gives "Face.ShadingParameter.NormalSmoothing", built
                // from the property name rather than the Intensity field name.
                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        _discriminationKeyBase + ".ShadingParameter.NormalSmoothing",
                        global =>
                        {
                            _accessorFaceNormalSmoothingParameters(global).Intensity = value;
                        }));

                OnPropertyChanged(nameof(NormalSmoothing));
            }
        }

        public float ShadingShift
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return _accessorShadingParameterSet(global).ShadingShift;
            }
            set
            {
                if (Mathf.Approximately(ShadingShift, value))
                {
                    return;
                }

                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        _discriminationKeyBase + ".ShadingParameter.ShadingShift",
                        global =>
                        {
                            _accessorShadingParameterSet(global).ShadingShift = value;
                        }));

                OnPropertyChanged(nameof(ShadingShift));
            }
        }

        public float ShadingToony
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return _accessorShadingParameterSet(global).ShadingToony;
            }
            set
            {
                if (Mathf.Approximately(ShadingToony, value))
                {
                    return;
                }

                // Uses an ".Outline." segment, for example "Face.Outline.ShadingToony".
                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        _discriminationKeyBase + ".Outline.ShadingToony",
                        global =>
                        {
                            _accessorShadingParameterSet(global).ShadingToony = value;
                        }));

                OnPropertyChanged(nameof(ShadingToony));
            }
        }

        /// <summary>
        /// The shading set accessor comes before the normal smoothing accessor, the reverse of the
        /// field order. Both are Func over Global but return different types, so passing them
        /// swapped fails to compile.
        /// </summary>
        internal FaceParameterSetViewModel(
            BindableResources resources,
            Model model,
            Engine.Model engine,
            string discriminationKeyBase,
            Func<Global, ShadingParameterSet> accessorShadingParameterSet,
            Func<Global, FaceNormalSmoothingParameters> accessorFaceNormalSmoothingParameters) :
            base(resources)
        {
            _engine = engine;
            _discriminationKeyBase = discriminationKeyBase;
            _accessorShadingParameterSet = accessorShadingParameterSet;
            _accessorFaceNormalSmoothingParameters = accessorFaceNormalSmoothingParameters;
            // Registration comes last so both accessors and the key base are set before any
            // callback can read them.
            _engine.AddBaseContentUpdatedEventListener(this);
        }

        /// <summary>
        /// All three notifications are raised so bindings re-query each value through its accessor
        /// after the engine reports new base content.
        /// </summary>
        public void OnBaseContentUpdated(Context context)
        {
            OnPropertyChanged(nameof(NormalSmoothing));
            OnPropertyChanged(nameof(ShadingShift));
            OnPropertyChanged(nameof(ShadingToony));
        }
    }
}
