/*
 * Wraps the core CyveZo model updater component, held as the generic Behaviour's Body, as a
 * bindable element. It turns bindable property values into calls on Body and exposes Body's
 * notifications as events. AwakeInMainThread does the first full push: setup inputs, then the
 * animator controller, then the origin values together with the bone ids, and finally the event
 * objects. After that, each property's change callback re-runs only the push step that covers it.
 * Each step either does nothing or logs a warning while Body is null.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Mux.Markup;
using Mux;
using CyveZo.ModelIR.Builder.Unity;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Editing;
using MilaBex.Tools.Transferable.Component;
using UnityEngine;
using UnityEngine.Events;
using CoreModelUpdater = MilaBex.Tools.Transferable.Component.CyveZoModelUpdater;

namespace MilaBex.Tools.Transferable.View
{
    /// <summary>
    /// Body is the CoreModelUpdater instance managed by the generic base; every member here reaches
    /// the model only through it.
    /// </summary>
    public sealed class CyveZoModelUpdater : Behaviour<CoreModelUpdater>
    {
        #region Updater Events

        /// <summary>
        /// Each event has a private event object created with the instance, so listeners can be
        /// added or removed before Body exists. SetEventListener later hands these same objects to
        /// Body.
        /// </summary>
        private CoreModelUpdater.SkeletonUpdateEvent _onUpdateSkeleton 
            = new CoreModelUpdater.SkeletonUpdateEvent();

        /// <summary>
        /// add and remove map directly onto AddListener and RemoveListener, so C# += and -=
        /// register and unregister a UnityAction on the backing object.
        /// </summary>
        public event UnityAction<CoreModelUpdater.SkeletonUpdateEventArgs> OnUpdateSkeleton
        {
            add
            {
                _onUpdateSkeleton.AddListener(value);
            }
            remove
            {
                _onUpdateSkeleton.RemoveListener(value);
            }
        }

        private CoreModelUpdater.ModelCreateEvent _onCreateModel
            = new CoreModelUpdater.ModelCreateEvent();

        public event UnityAction OnCreateModel
        {
            add
            {
                _onCreateModel.AddListener(value);
            }
            remove
            {
                _onCreateModel.RemoveListener(value);
            }
        }

        private CoreModelUpdater.ModelUpdateStatusUpdateEvent _onModelUpdateStatusUpdate
            = new CoreModelUpdater.ModelUpdateStatusUpdateEvent();

        public event UnityAction OnModelUpdateStatusUpdate
        {
            add
            {
                _onModelUpdateStatusUpdate.AddListener(value);
            }
            remove
            {
                _onModelUpdateStatusUpdate.RemoveListener(value);
            }
        }

        private CoreModelUpdater.ModelUpdateCompleteEvent _onModelUpdateComplete
            = new CoreModelUpdater.ModelUpdateCompleteEvent();

        public event UnityAction OnModelUpdateComplete
        {
            add
            {
                _onModelUpdateComplete.AddListener(value);
            }
            remove
            {
                _onModelUpdateComplete.RemoveListener(value);
            }
        }

        private CoreModelUpdater.ModelUpdateFailEvent _onModelUpdateFail
            = new CoreModelUpdater.ModelUpdateFailEvent();

        public event UnityAction<Exception> OnModelUpdateFail
        {
            add
            {
                _onModelUpdateFail.AddListener(value);
            }
            remove
            {
                _onModelUpdateFail.RemoveListener(value);
            }
        }

        #endregion Updater Events

        /// <summary>
        /// These pass Body's state through; the transform element reads them when it receives the
        /// create and status notifications.
        /// </summary>
        public UnityEngine.Transform ModelOrigin
        {
            get { return this.Body.ModelOrigin; }
        }
        public bool IsUpdatingModel
        {
            get { return this.Body.IsUpdatingModel; }
        }
        /// <summary>
        /// Pushes every bindable value to Body once at awake, because change callbacks that fired
        /// earlier skip their work while Body is null. The event objects are handed over last.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            SetupUpdater();
            SetAnimatorController();
            SetModelOriginTransformProperty();
            SetEventListener();
        }
        /// <summary>
        /// Reads all four setup inputs fresh on each call, so Body.Setup always gets the full
        /// current set. For example, flipping EnablePeriodicalAutoUpdate to false calls
        /// Setup(context, library, modifier, false), with the other three unchanged. The ?. skips
        /// setup while Body is null.
        /// </summary>
        private void SetupUpdater()
        {
            var context = (Context)GetValue(CyveZoContextProperty);
            var shaferLibrary
                = (ShaderLibrary)GetValue(CyveZoShaderLibraryProperty);
            var buildModifier = (IBuildModifier)GetValue(BuildModifierProperty);
            var enablePeriodicalAutoUpdate = (bool)
                        GetValue(EnablePeriodicalAutoUpdateProperty);
            Body?.Setup(context, shaferLibrary, buildModifier, enablePeriodicalAutoUpdate);
        }

        /// <summary>
        /// Runs at awake and whenever ModelAnimatorController changes; the controller value is
        /// passed to Body as read, including null.
        /// </summary>
        private void SetAnimatorController()
        {
            var animatorController
                = (RuntimeAnimatorController)GetValue(ModelAnimatorControllerProperty);
            Body?.SetAnimatorController(animatorController);
        }

        /// <summary>
        /// When Body is missing, this logs a warning with the trigger name instead of throwing, so
        /// a trigger fired then is dropped, not queued.
        /// </summary>
        public void AnimatorTrigger(string triggerName)
        {
            if (this.Body == null)
            {
                Debug.LogWarningFormat(
                    "Animation trigger \'{0}\' triggered." +
                    " However CyveZoModelUpdater is not initialized",
                    triggerName);
                return;
            }

            this.Body.AnimatorTrigger(triggerName);
        }

        /// <summary>
        /// Uses the same guard as AnimatorTrigger: with no Body, the bool value is not stored
        /// anywhere and is lost.
        /// </summary>
        public void AnimatorSetBool(string propertyName, bool value)
        {
            if (this.Body == null)
            {
                Debug.LogWarningFormat(
                    "Animation property \'{0}\' set." +
                    " However CyveZoModelUpdater is not initialized",
                    propertyName);
                return;
            }

            this.Body.AnimatorSetBool(propertyName, value);
        }

        /// <summary>
        /// Assigns rather than adds, so Body's five notification fields are replaced by this
        /// element's event objects. Listeners attached through the public events, before or after
        /// this call, live on those same objects.
        /// </summary>
        private void SetEventListener()
        {
            if (this.Body != null)
            {
                this.Body.OnUpdateSkeleton = _onUpdateSkeleton;
                this.Body.OnCreateModel = _onCreateModel;
                this.Body.OnModelUpdateStatusUpdate = _onModelUpdateStatusUpdate;
                this.Body.OnModelUpdateComplete = _onModelUpdateComplete;
                this.Body.OnModelUpdateFail = _onModelUpdateFail;
            }
        }

        /// <summary>
        /// Builds a fresh HashSet from the bound collection on each change, so Body never holds the
        /// caller's collection and duplicate ids collapse. For example, ["Hips", "Hips", "Head"]
        /// becomes a set of two. A null value would make the HashSet constructor throw.
        /// </summary>
        private void SetBoneIdsToObserve()
        {
            if (this.Body != null)
            {
                this.Body.BoneIdsToObserve
                    = new System.Collections.Generic.HashSet<string>(
                        (IReadOnlyCollection<string>)
                            GetValue(BoneIdsToObserveProperty)
                        );
            }
        }

        #region Bindable Properties

        #region BindableProperties

        /// <summary>
        /// The context, shader library, build modifier and auto-update flag all route to
        /// SetupUpdater, so a change to any one of them re-runs the whole Setup.
        /// </summary>
        public static readonly BindableProperty CyveZoContextProperty
                = BindableProperty.Create(
                    "CyveZoContext",
                    typeof(Context),
                    typeof(CyveZoModelUpdater),
                    propertyChanged: OnCyveZoContextPropertyChanged
                );

        public static readonly BindableProperty CyveZoShaderLibraryProperty
                = BindableProperty.Create(
                    "CyveZoShaderLibrary",
                    typeof(ShaderLibrary),
                    typeof(CyveZoModelUpdater),
                    propertyChanged: OnCyveZoShaderLibraryPropertyChanged
                );

        public static readonly BindableProperty BuildModifierProperty
                = BindableProperty.Create(
                    "BuildModifier",
                    typeof(IBuildModifier),
                    typeof(CyveZoModelUpdater),
                    propertyChanged: OnBuildModifierPropertyChanged
                );

        public static readonly BindableProperty ModelAnimatorControllerProperty
                = BindableProperty.Create(
                    "ModelAnimatorController",
                    typeof(RuntimeAnimatorController),
                    typeof(CyveZoModelUpdater),
                    propertyChanged: OnModelAnimatorControllerPropertyChanged
                );

        /// <summary>
        /// The origin name, Position, Rotation and Scale share one callback. It re-pushes all four
        /// plus the bone ids, not just the value that changed.
        /// </summary>
        public static readonly BindableProperty ModelOriginTransformNameProperty
                = BindableProperty.Create(
                    "ModelOriginTransformName",
                    typeof(string),
                    typeof(CyveZoModelUpdater),
                    defaultValue: "ModelOrigin",
                    propertyChanged: OnModelOriginTransformPropertyChanged
                );

        public static readonly BindableProperty PositionProperty
                = BindableProperty.Create(
                    "Position",
                    typeof(Vector3),
                    typeof(CyveZoModelUpdater),
                    Vector3.zero,
                    propertyChanged: OnModelOriginTransformPropertyChanged
                );

        public static readonly BindableProperty RotationProperty
                = BindableProperty.Create(
                    "Rotation",
                    typeof(Quaternion),
                    typeof(CyveZoModelUpdater),
                    Quaternion.identity,
                    propertyChanged: OnModelOriginTransformPropertyChanged
                );

        public static readonly BindableProperty ScaleProperty
                = BindableProperty.Create(
                    "Scale",
                    typeof(Vector3),
                    typeof(CyveZoModelUpdater),
                    Vector3.one,
                    propertyChanged: OnModelOriginTransformPropertyChanged
                );

        /// <summary>
        /// The default List is created once in this static initializer, so every updater that never
        /// sets the property shares that instance. Here it is only copied into a new HashSet, never
        /// modified.
        /// </summary>
        public static readonly BindableProperty BoneIdsToObserveProperty
                = BindableProperty.Create(
                    "BoneIdsToObserve",
                    typeof(IReadOnlyCollection<string>),
                    typeof(CyveZoModelUpdater),
                    new List<string>(),
                    propertyChanged: OnBoneIdsToObservePropertyChanged
                );

        /// <summary>
        /// default(bool) == false is true, so auto-update defaults to on, matching the transform
        /// element's property.
        /// </summary>
        public static readonly BindableProperty EnablePeriodicalAutoUpdateProperty
                = BindableProperty.Create(
                    "EnablePeriodicalAutoUpdate",
                    typeof(bool),
                    typeof(CyveZoModelUpdater),
                    default(bool) == false,
                    propertyChanged: OnEnablePeriodicalAutoUpdatePropertyChanged
                );

        #endregion BindableProperties

        #region PropertyChanged Events

        /// <summary>
        /// Being static, each callback casts the sender back to this class to reach the instance's
        /// push method.
        /// </summary>
        private static void OnCyveZoContextPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((CyveZoModelUpdater)sender).SetupUpdater();
        }

        private static void OnCyveZoShaderLibraryPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((CyveZoModelUpdater)sender).SetupUpdater();
        }

        private static void OnBuildModifierPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((CyveZoModelUpdater)sender).SetupUpdater();
        }

        private static void OnModelAnimatorControllerPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((CyveZoModelUpdater)sender).SetAnimatorController();
        }

        private static void OnModelOriginTransformPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((CyveZoModelUpdater)sender).SetModelOriginTransformProperty();
        }

        private static void OnBoneIdsToObservePropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((CyveZoModelUpdater)sender).SetBoneIdsToObserve();
        }

        private static void OnEnablePeriodicalAutoUpdatePropertyChanged(
            BindableObject sender,
            object oldValue,
            object newValue)
        {
            ((CyveZoModelUpdater)sender).SetupUpdater();
        }

        #endregion PropertyChanged Events

        /// <summary>
        /// Does nothing while Body is null and leaves the awake-time call to supply the values. It
        /// also re-copies BoneIdsToObserve, so even a Position change replaces Body's bone id set
        /// with a fresh copy.
        /// </summary>
        private void SetModelOriginTransformProperty()
        {
            if (this.Body == null)
            {
                return;
            }

            Body.Position = (Vector3)GetValue(PositionProperty);
            Body.Rotation = (Quaternion)GetValue(RotationProperty);
            Body.Scale = (Vector3)GetValue(ScaleProperty);
            Body.ModelOriginTransformName = (string)GetValue(ModelOriginTransformNameProperty);
            Body.BoneIdsToObserve
                = new System.Collections.Generic.HashSet<string>(
                    (IReadOnlyCollection<string>)
                    GetValue(BoneIdsToObserveProperty));
        }

        #endregion Bindable Properties
    }
}
