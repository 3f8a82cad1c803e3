/*
 * Binds four eye excursion floats (horizontal inner and outer, vertical upper and lower) to the
 * engine's global parameters. Each getter runs a synchronous query for the current Global, so no
 * copy of the value is held here. Each setter skips near-equal values. Otherwise it sends a
 * ModifyGlobalParametersCommand whose lambda writes the new value into the Global it is handed,
 * then raises a change notification. The constructor registers the instance for base-content
 * events, and each event re-announces all four properties. Language changes re-announce the
 * display name and the localized dictionary.
 */
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.Studio.GeneralEditor.SubEditor.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using MilaBex.UI.Messages;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.GeneralEditor.EyeExcursionEditor
{
    public sealed class ViewModel : SubEditorViewModelBase, IBaseContentUpdatedEventListener
    {
        private readonly Model _model;
        private readonly Engine.Model _engine;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // Raising changes for Dictionary and TranslatedDisplayName makes bindings re-read
            // localized text after the base class has handled the language switch.
            OnPropertyChanged(nameof(Dictionary));
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public override string TranslatedDisplayName => Messages.Current.GUI.AvatarEditor.GeneralEditor.EyeExcursionMode;

        public float HorizontalInner
        {
            get
            {
                // A fresh query on every read keeps the value in step with the engine after a
                // command or any other change to the Global.
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return global.EyeExcursionParameters.HorizontalInner;
            }
            set
            {
                // Mathf.Approximately uses a tolerance scaled to the operands, so moving 0.5 to
                // 0.5000001 issues no command and no notification.
                if (Mathf.Approximately(HorizontalInner, value))
                {
                    return;
                }

                // The key string joins the group name and the property name. The lambda captures
                // value and writes it into the Global the command supplies, so the engine performs
                // the mutation, not this view model.
                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        "EyeExcursion.HorizontalInner",
                        global =>
                        {
                            global.EyeExcursionParameters.HorizontalInner = value;
                        }));

                // Raised after the synchronous command call returns, so a binding that re-reads
                // HorizontalInner gets the updated engine value.
                OnPropertyChanged(nameof(HorizontalInner));
            }
        }

        public float HorizontalOuter
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return global.EyeExcursionParameters.HorizontalOuter;
            }
            set
            {
                if (Mathf.Approximately(HorizontalOuter, value))
                {
                    return;
                }

                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        "EyeExcursion.HorizontalOuter",
                        global =>
                        {
                            global.EyeExcursionParameters.HorizontalOuter = value;
                        }));

                OnPropertyChanged(nameof(HorizontalOuter));
            }
        }

        public float VerticalUpper
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return global.EyeExcursionParameters.VerticalUpper;
            }
            set
            {
                if (Mathf.Approximately(VerticalUpper, value))
                {
                    return;
                }

                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        "EyeExcursion.VerticalUpper",
                        global =>
                        {
                            global.EyeExcursionParameters.VerticalUpper = value;
                        }));

                OnPropertyChanged(nameof(VerticalUpper));
            }
        }

        public float VerticalLower
        {
            get
            {
                var global = _engine.Context.ExecuteSyncQuery<Global>(new GetGlobalParametersQuery());

                return global.EyeExcursionParameters.VerticalLower;
            }
            set
            {
                if (Mathf.Approximately(VerticalLower, value))
                {
                    return;
                }

                _engine.Context.ExecuteSyncCommand(
                    new ModifyGlobalParametersCommand(
                        "EyeExcursion.VerticalLower",
                        global =>
                        {
                            global.EyeExcursionParameters.VerticalLower = value;
                        }));

                OnPropertyChanged(nameof(VerticalLower));
            }
        }

        public SuffixDictionary Dictionary { get; } =
            new SuffixDictionary("GUI.AvatarEditor.GeneralEditor.EyeExcursion");

        internal ViewModel(BindableResources resources, GlobalBus globalBus, Model model, Engine.Model engine) :
            base(resources, globalBus)
        {
            _model = model;
            _engine = engine;

            // Registers this instance so the engine calls OnBaseContentUpdated when base content
            // changes.
            _engine.AddBaseContentUpdatedEventListener(this);
        }

        /// <summary>
        /// The four notifications make bindings call the getters again, and each getter queries the
        /// engine for the new value.
        /// </summary>
        public void OnBaseContentUpdated(Context context)
        {
            OnPropertyChanged(nameof(HorizontalInner));
            OnPropertyChanged(nameof(HorizontalOuter));
            OnPropertyChanged(nameof(VerticalUpper));
            OnPropertyChanged(nameof(VerticalLower));
        }

        internal override void OnEnterFeature()
        {
        }

        internal override void OnLeaveFeature()
        {
        }
    }
}
