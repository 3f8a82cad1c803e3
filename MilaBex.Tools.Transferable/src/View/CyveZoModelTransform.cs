/*
 * Exposes a CyveZo model as a bindable transform element. The markup loaded in
 * __InitComponentRuntime supplies a View.CyveZoModelUpdater, which is stored in _updater; this
 * class forwards calls to it and republishes its notifications. Configuration such as the context,
 * shader library and transform values is held in ordinary bindable properties. State coming back
 * from the updater, namely the model origin transform and the updating flag, is written into
 * read-only properties through private keys, and each handler then raises a matching public C#
 * event. Each handler that reads _updater checks it for null first, so markup without that element
 * turns those calls into no-ops.
 */
using System.ComponentModel;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Mux.Markup;
using Mux.Markup.UI;
using Mux;
using System;
using MilaBex.Tools.Transferable;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Editing;
using CyveZo.ModelIR.Builder.Unity;
using MilaBex.Tools.Transferable.Component;
using CoreModelUpdater = MilaBex.Tools.Transferable.Component.CyveZoModelUpdater;

namespace MilaBex.Tools.Transferable.View
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public sealed partial class CyveZoModelTransform : Mux.Markup.Transform
    {
        #region Bindable Properties

        /// <summary>
        /// The four properties from here through ModelAnimatorController are created without a
        /// default value or change callback, and none of the methods here read them.
        /// </summary>
        public static readonly BindableProperty CyveZoContextProperty
                = BindableProperty.Create(
                    nameof(CyveZoContext),
                    typeof(Context),
                    typeof(CyveZoModelTransform)
                );

        public Context CyveZoContext
        {
            get => (Context)GetValue(CyveZoContextProperty);
            set => SetValue(CyveZoContextProperty, value);
        }

        public static readonly BindableProperty CyveZoShaderLibraryProperty
                = BindableProperty.Create(
                    nameof(CyveZoShaderLibrary),
                    typeof(ShaderLibrary),
                    typeof(CyveZoModelTransform)
                );

        public ShaderLibrary CyveZoShaderLibrary
        {
            get => (ShaderLibrary)GetValue(CyveZoShaderLibraryProperty);
            set => SetValue(CyveZoShaderLibraryProperty, value);
        }

        public static readonly BindableProperty BuildModifierProperty
                = BindableProperty.Create(
                    nameof(BuildModifier),
                    typeof(IBuildModifier),
                    typeof(CyveZoModelTransform)
                );

        public IBuildModifier BuildModifier
        {
            get => (IBuildModifier)GetValue(BuildModifierProperty);
            set => SetValue(BuildModifierProperty, value);
        }

        public static readonly BindableProperty ModelAnimatorControllerProperty
                = BindableProperty.Create(
                    nameof(ModelAnimatorController),
                    typeof(RuntimeAnimatorController),
                    typeof(CyveZoModelTransform)
                );

        public RuntimeAnimatorController ModelAnimatorController
        {
            get => (RuntimeAnimatorController)GetValue(ModelAnimatorControllerProperty);
            set => SetValue(ModelAnimatorControllerProperty, value);
        }

        /// <summary>
        /// Defaults to the string "ModelOrigin", the same default the updater element's property of
        /// that name uses.
        /// </summary>
        public static readonly BindableProperty ModelOriginTransformNameProperty
                = BindableProperty.Create(
                    nameof(ModelOriginTransformName),
                    typeof(string),
                    typeof(CyveZoModelTransform),
                    "ModelOrigin"
                );

        public string ModelOriginTransformName
        {
            get => (string)GetValue(ModelOriginTransformNameProperty);
            set => SetValue(ModelOriginTransformNameProperty, value);
        }

        /// <summary>
        /// Position, Rotation and Scale default to zero, identity and one, so leaving all three
        /// unset means no translation, no rotation and a scale of 1 on every axis.
        /// </summary>
        public static readonly BindableProperty PositionProperty
                = BindableProperty.Create(
                    nameof(Position),
                    typeof(Vector3),
                    typeof(CyveZoModelTransform),
                    Vector3.zero
                );

        public Vector3 Position
        {
            get => (Vector3)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public static readonly BindableProperty RotationProperty
                = BindableProperty.Create(
                    nameof(Rotation),
                    typeof(Quaternion),
                    typeof(CyveZoModelTransform),
                    Quaternion.identity
                );

        public Quaternion Rotation
        {
            get => (Quaternion)GetValue(RotationProperty);
            set => SetValue(RotationProperty, value);
        }

        public static readonly BindableProperty ScaleProperty
                = BindableProperty.Create(
                    nameof(Scale),
                    typeof(Vector3),
                    typeof(CyveZoModelTransform),
                    Vector3.one
                );

        public Vector3 Scale
        {
            get => (Vector3)GetValue(ScaleProperty);
            set => SetValue(ScaleProperty, value);
        }

        /// <summary>
        /// Callers can only read ModelOrigin: setting it requires this private key, which
        /// OnCreateModelHandler uses. OneWayToSource as the default binding mode makes a binding
        /// push the value from this element out to its source rather than the reverse.
        /// </summary>
        private static readonly BindablePropertyKey s_modelOriginPropertyKey
                = BindableProperty.CreateReadOnly(
                    nameof(ModelOrigin),
                    typeof(UnityEngine.Transform),
                    typeof(CyveZoModelTransform),
                    null,
                    BindingMode.OneWayToSource
                );

        public static readonly BindableProperty ModelOriginProperty
                = s_modelOriginPropertyKey.BindableProperty;

        public UnityEngine.Transform ModelOrigin
        {
            get
            {
                return (UnityEngine.Transform)GetValue(ModelOriginProperty);
            }
        }

        /// <summary>
        /// Unlike ModelOrigin, this one has a public setter, but it still defaults to
        /// OneWayToSource, so bindings carry its value outward.
        /// </summary>
        public static readonly BindableProperty ModelUpdaterProperty
                = BindableProperty.Create(
                    nameof(ModelUpdater),
                    typeof(CoreModelUpdater),
                    typeof(CyveZoModelTransform),
                    null,
                    BindingMode.OneWayToSource
                );

        public CoreModelUpdater ModelUpdater
        {
            get
            {
                return (CoreModelUpdater)GetValue(ModelUpdaterProperty);
            }
            set
            {
                SetValue(ModelUpdaterProperty, value);
            }
        }

        /// <summary>
        /// Uses the same private-key pattern as ModelOrigin: IsUpdatingModel starts false and
        /// changes only when OnModelUpdateStatusUpdateHandler copies the updater's flag.
        /// </summary>
        private static readonly BindablePropertyKey s_isUpdatingModelKey
                = BindableProperty.CreateReadOnly(
                    nameof(IsUpdatingModel),
                    typeof(bool),
                    typeof(CyveZoModelTransform),
                    false,
                    BindingMode.OneWayToSource
                );

        public static readonly BindableProperty IsUpdatingModelProperty
                = s_isUpdatingModelKey.BindableProperty;

        public bool IsUpdatingModel
        {
            get
            {
                return (bool)GetValue(IsUpdatingModelProperty);
            }
        }

        /// <summary>
        /// default(bool) == false evaluates to true, so periodic auto-update is on unless a caller
        /// sets it to false.
        /// </summary>
        public static readonly BindableProperty EnablePeriodicalAutoUpdateProperty
                = BindableProperty.Create(
                    nameof(EnablePeriodicalAutoUpdate),
                    typeof(bool),
                    typeof(CyveZoModelTransform),
                    default(bool) == false
                );

        public bool EnablePeriodicalAutoUpdate
        {
            get
            {
                return (bool)GetValue(EnablePeriodicalAutoUpdateProperty);
            }
            set
            {
                SetValue(EnablePeriodicalAutoUpdateProperty, value);
            }
        }

        #endregion Bindable Properties

        #region Updater Events

        /// <summary>
        /// Each event is raised by the private method of the same name plus "Handler". That method
        /// first copies any updater state, so subscribers already see the updated bindable
        /// properties.
        /// </summary>
        public event Action<CoreModelUpdater.SkeletonUpdateEventArgs> OnUpdateSkeleton;

        public event Action OnCreateModel;

        public event Action OnModelUpdateStatusUpdate;

        public event Action OnModelUpdateComplete;

        public event Action<Exception> OnModelUpdateFail;

        #endregion Updater Events

        public CyveZoModelTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards the skeleton arguments unchanged; with no subscriber, the ?. makes this a
        /// no-op.
        /// </summary>
        private void OnUpdateSkeletonHandler(CoreModelUpdater.SkeletonUpdateEventArgs skeleton)
        {
            this.OnUpdateSkeleton?.Invoke(skeleton);
        }

        private void OnCreateModelHandler()
        {
            // _updater stays null when the markup has no element with that name, and then neither
            // the property nor the event is touched.
            if (_updater == null)
            {
                return;
            }

            // This must run before the event so OnCreateModel subscribers read the new
            // ModelOrigin. Setting it through the key also notifies bindings, which with
            // OneWayToSource push the transform out to their source.
            this.SetValue(s_modelOriginPropertyKey, _updater.ModelOrigin);

            this.OnCreateModel?.Invoke();

            return;
        }

        private void OnModelUpdateStatusUpdateHandler()
        {
            if (_updater == null)
            {
                return;
            }

            // Copies the updater's current flag rather than toggling, so a repeated notification
            // in the same state leaves the property as it was.
            this.SetValue(s_isUpdatingModelKey, _updater.IsUpdatingModel);

            this.OnModelUpdateStatusUpdate?.Invoke();
        }

        /// <summary>
        /// Completion and failure carry no updater state to copy, so unlike the two handlers above
        /// they need no _updater check.
        /// </summary>
        private void OnModelUpdateCompleteHandler()
        {
            this.OnModelUpdateComplete?.Invoke();
        }

        private void OnModelUpdateFailHandler(Exception e)
        {
            this.OnModelUpdateFail?.Invoke(e);
        }

        /// <summary>
        /// To trigger animation by trigger name.
        /// </summary>
        public void AnimatorTrigger(string triggerName)
        {
            // The trigger is silently dropped when no updater was loaded. The updater element
            // itself logs a warning only when its own Body is missing.
            if (_updater == null)
            {
                return;
            }

            _updater.AnimatorTrigger(triggerName);
        }


        #region InitializeComponent

        /// <summary>
        /// The cast throws if the markup's element named "_updater" is not a CyveZoModelUpdater;
        /// if no element has that name, _updater ends up null.
        /// </summary>
        private void __InitComponentRuntime()
        {
            // LoadFromXaml applies this class's markup to the instance and returns it. The named
            // _updater element is then looked up in the name scope built during that load.
            var __nameScopeTarget = NameScope.GetNameScope(Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(CyveZoModelTransform)));
            _updater = (CyveZoModelUpdater)__nameScopeTarget.FindByName("_updater");
        }

        #endregion InitializeComponent
    }
}
