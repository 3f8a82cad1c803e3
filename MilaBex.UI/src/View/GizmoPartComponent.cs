/*
 * Attaches a GizmoEventEmitter and a LookAtCamera to the GameObject it is added to, and feeds them
 * through bindings set once in the constructor. The material choice depends on six state
 * properties plus the emitter's hover flag. A change to any of them calls UpdateMaterial, which
 * writes to the GameObject's MeshRenderer. That renderer is known only between AddToInMainThread
 * and DestroyMuxInMainThread, so state set before attachment is applied by the UpdateMaterial call
 * at the end of AddToInMainThread.
 */
using System;
using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    /// <summary>
    /// The behaviour of one gizmo part on the GameObject that holds its mesh: its pointer events go to
    /// Listener with its Constraint, it turns to SourceCamera when LookAtCamera, and the GameObject's
    /// renderer draws with the material of its state (disabled, highlighted, hovered, else normal).
    /// </summary>
    public sealed class GizmoPartComponent : Mux.Markup.Node
    {
        public static readonly BindableProperty ConstraintProperty = BindableProperty.Create(
            nameof(Constraint), typeof(GizmoConstraint), typeof(GizmoPartComponent), GizmoConstraint.Unconstrained);
        public static readonly BindableProperty LookAtCameraProperty = BindableProperty.Create(
            nameof(LookAtCamera), typeof(bool), typeof(GizmoPartComponent), false);
        /// <summary>
        /// Interactable defaults to true, so the disabled material is used only after it is set to
        /// false.
        /// </summary>
        public static readonly BindableProperty InteractableProperty = CreateStateProperty(nameof(Interactable), typeof(bool), true);
        public static readonly BindableProperty IsHighlightedProperty = CreateStateProperty(nameof(IsHighlighted), typeof(bool), false);
        public static readonly BindableProperty NormalMaterialProperty = CreateStateProperty(nameof(NormalMaterial), typeof(Material), null);
        public static readonly BindableProperty DisabledMaterialProperty = CreateStateProperty(nameof(DisabledMaterial), typeof(Material), null);
        public static readonly BindableProperty HoverMaterialProperty = CreateStateProperty(nameof(HoverMaterial), typeof(Material), null);
        public static readonly BindableProperty HighlightMaterialProperty = CreateStateProperty(nameof(HighlightMaterial), typeof(Material), null);
        /// <summary>
        /// Held as a WeakReference, so this component does not keep the listener alive. The emitter
        /// receives the reference itself.
        /// </summary>
        public static readonly BindableProperty ListenerProperty = BindableProperty.Create(
            nameof(Listener), typeof(WeakReference<IGizmoEventListener>), typeof(GizmoPartComponent), null);
        public static readonly BindableProperty SourceCameraProperty = BindableProperty.Create(
            nameof(SourceCamera), typeof(GenericCamera.IGenericCamera), typeof(GizmoPartComponent), null);

        public GizmoConstraint Constraint { get => (GizmoConstraint)GetValue(ConstraintProperty); set => SetValue(ConstraintProperty, value); }
        public bool LookAtCamera { get => (bool)GetValue(LookAtCameraProperty); set => SetValue(LookAtCameraProperty, value); }
        public bool Interactable { get => (bool)GetValue(InteractableProperty); set => SetValue(InteractableProperty, value); }
        public bool IsHighlighted { get => (bool)GetValue(IsHighlightedProperty); set => SetValue(IsHighlightedProperty, value); }
        public Material NormalMaterial { get => (Material)GetValue(NormalMaterialProperty); set => SetValue(NormalMaterialProperty, value); }
        public Material DisabledMaterial { get => (Material)GetValue(DisabledMaterialProperty); set => SetValue(DisabledMaterialProperty, value); }
        public Material HoverMaterial { get => (Material)GetValue(HoverMaterialProperty); set => SetValue(HoverMaterialProperty, value); }
        public Material HighlightMaterial { get => (Material)GetValue(HighlightMaterialProperty); set => SetValue(HighlightMaterialProperty, value); }
        public WeakReference<IGizmoEventListener> Listener { get => (WeakReference<IGizmoEventListener>)GetValue(ListenerProperty); set => SetValue(ListenerProperty, value); }
        public GenericCamera.IGenericCamera SourceCamera { get => (GenericCamera.IGenericCamera)GetValue(SourceCameraProperty); set => SetValue(SourceCameraProperty, value); }

        /// <summary>
        /// Created with the component and bound once in the constructor, then attached in
        /// AddToInMainThread and destroyed in DestroyMuxInMainThread. Both helper fields are
        /// readonly and never replaced.
        /// </summary>
        private readonly GizmoEventEmitter _emitter = new GizmoEventEmitter();
        private readonly LookAtCamera _lookAt = new LookAtCamera();
        /// <summary>
        /// Null until AddToInMainThread and again after DestroyMuxInMainThread. Also null when the
        /// GameObject has no MeshRenderer.
        /// </summary>
        private UnityEngine.MeshRenderer _renderer;

        public GizmoPartComponent()
        {
            _emitter.SetBinding(GizmoEventEmitter.ConstraintProperty, new Binding(nameof(Constraint), source: this));
            _emitter.SetBinding(GizmoEventEmitter.WeakGizmoEventListenerProperty, new Binding(nameof(Listener), source: this));
            // Only IsMouseHovering changes re-pick the material; other emitter property changes
            // are ignored.
            _emitter.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(GizmoEventEmitter.IsMouseHovering)) UpdateMaterial(); };
            // LookAtCamera drives the behaviour's Enabled flag, so the behaviour stays attached
            // and is only switched on or off.
            _lookAt.SetBinding(Mux.Markup.Behaviour<Component.LookAtCamera>.EnabledProperty, new Binding(nameof(LookAtCamera), source: this));
            _lookAt.SetBinding(View.LookAtCamera.SourceCameraProperty, new Binding(nameof(SourceCamera), source: this));
        }

        /// <summary>
        /// Shared factory for the state properties. Each is declared on this type and calls
        /// UpdateMaterial on change, which does nothing before attachment.
        /// </summary>
        private static BindableProperty CreateStateProperty(string name, Type type, object defaultValue) => BindableProperty.Create(
            name, type, typeof(GizmoPartComponent), defaultValue,
            propertyChanged: (bindable, oldValue, newValue) => ((GizmoPartComponent)bindable).UpdateMaterial());

        private void UpdateMaterial()
        {
            if (_renderer == null) return;
            // Each state yields only when its material is set. For example, Interactable false
            // with DisabledMaterial null, and IsHighlighted true with HighlightMaterial set, gives
            // HighlightMaterial. With every optional material null, the last branch assigns
            // NormalMaterial, even when that is null too.
            if (!Interactable && DisabledMaterial != null) _renderer.sharedMaterial = DisabledMaterial;
            else if (IsHighlighted && HighlightMaterial != null) _renderer.sharedMaterial = HighlightMaterial;
            else if (_emitter.IsMouseHovering && HoverMaterial != null) _renderer.sharedMaterial = HoverMaterial;
            else _renderer.sharedMaterial = NormalMaterial;
        }

        protected override void AddToInMainThread(GameObject gameObject)
        {
            // Read before the UpdateMaterial call below, so the initial state is applied. Unity
            // returns null here when the GameObject has no MeshRenderer.
            _renderer = gameObject.GetComponent<UnityEngine.MeshRenderer>();
            _emitter.AddTo(gameObject);
            _lookAt.AddTo(gameObject);
            UpdateMaterial();
        }

        protected override void DestroyMuxInMainThread()
        {
            // Detaches both helpers and drops the renderer, so later state changes no longer touch
            // a renderer.
            _emitter.Destroy();
            _lookAt.Destroy();
            _renderer = null;
        }
    }
}
