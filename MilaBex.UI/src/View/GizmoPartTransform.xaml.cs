/*
 * Holds the bindable state of one gizmo part (its constraint, meshes, four candidate materials,
 * interaction flags and camera settings) and derives a single read-only ActiveMaterial from them.
 * Changes to Interactable, IsHighlighted, IsMouseHovering or any of the four materials all go
 * through UpdateActiveMaterial. That method picks one material by a fixed priority and writes it
 * through the private property key. The constructor runs the same update once after
 * InitializeComponent, so ActiveMaterial is set even if no watched property changes afterwards.
 */
using System;
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
	public sealed partial class GizmoPartTransform
		: Mux.Markup.Transform
	{
		/// <summary>
		/// Which constraint this part stands for. It has no change callback, so updating it does
		/// not affect ActiveMaterial.
		/// </summary>
		public GizmoConstraint Constraint
		{
			get { return (GizmoConstraint)GetValue(ConstraintProperty); }
			set { SetValue(ConstraintProperty, value); }
		}
		public static readonly BindableProperty ConstraintProperty = BindableProperty.Create(
			nameof(Constraint),
			typeof(GizmoConstraint),
			typeof(GizmoPartTransform),
			GizmoConstraint.Unconstrained);
		
		/// <summary>
		/// Defaults to true. When false, it takes top priority in UpdateActiveMaterial, but only if
		/// DisabledMaterial is non-null.
		/// </summary>
		public bool Interactable
		{
			get { return (bool)GetValue(InteractableProperty); }
			set { SetValue(InteractableProperty, value); }
		}
		public static readonly BindableProperty InteractableProperty = BindableProperty.Create(
			nameof(Interactable),
			typeof(bool),
			typeof(GizmoPartTransform),
			true,
			propertyChanged: OnUIStatusChanged);
		
		/// <summary>
		/// Held through a WeakReference, so this property by itself does not keep the listener
		/// alive. Readers must handle a collected target as well as the null default.
		/// </summary>
		public WeakReference<IGizmoEventListener> WeakGizmoEventListener
		{
			get { return (WeakReference<IGizmoEventListener>)GetValue(WeakGizmoEventListenerProperty); }
			set { SetValue(WeakGizmoEventListenerProperty, value); }
		}
		public static readonly BindableProperty WeakGizmoEventListenerProperty = BindableProperty.Create(
			nameof(WeakGizmoEventListener),
			typeof(WeakReference<IGizmoEventListener>),
			typeof(GizmoPartTransform),
			null);
		
		public Mesh RendererMesh
		{
			get { return (Mesh)GetValue(RendererMeshProperty); }
			set { SetValue(RendererMeshProperty, value); }
		}
		public static readonly BindableProperty RendererMeshProperty = BindableProperty.Create(
			nameof(RendererMesh),
			typeof(Mesh),
			typeof(GizmoPartTransform),
			null);
		
		public Mesh ColliderMesh
		{
			get { return (Mesh)GetValue(ColliderMeshProperty); }
			set { SetValue(ColliderMeshProperty, value); }
		}
		public static readonly BindableProperty ColliderMeshProperty = BindableProperty.Create(
			nameof(ColliderMesh),
			typeof(Mesh),
			typeof(GizmoPartTransform),
			null);
		
		public Material NormalMaterial
		{
			get { return (Material)GetValue(NormalMaterialProperty); }
			set { SetValue(NormalMaterialProperty, value); }
		}
		public static readonly BindableProperty NormalMaterialProperty = BindableProperty.Create(
			nameof(NormalMaterial),
			typeof(Material),
			typeof(GizmoPartTransform),
			null,
			propertyChanged: OnMaterialChanged);
		
		public Material DisabledMaterial
		{
			get { return (Material)GetValue(DisabledMaterialProperty); }
			set { SetValue(DisabledMaterialProperty, value); }
		}
		public static readonly BindableProperty DisabledMaterialProperty = BindableProperty.Create(
			nameof(DisabledMaterial),
			typeof(Material),
			typeof(GizmoPartTransform),
			null,
			propertyChanged: OnMaterialChanged);
		
		public Material HoverMaterial
		{
			get { return (Material)GetValue(HoverMaterialProperty); }
			set { SetValue(HoverMaterialProperty, value); }
		}
		public static readonly BindableProperty HoverMaterialProperty = BindableProperty.Create(
			nameof(HoverMaterial),
			typeof(Material),
			typeof(GizmoPartTransform),
			null,
			propertyChanged: OnMaterialChanged);
		
		public Material HighlightMaterial
		{
			get { return (Material)GetValue(HighlightMaterialProperty); }
			set { SetValue(HighlightMaterialProperty, value); }
		}
		public static readonly BindableProperty HighlightMaterialProperty = BindableProperty.Create(
			nameof(HighlightMaterial),
			typeof(Material),
			typeof(GizmoPartTransform),
			null,
			propertyChanged: OnMaterialChanged);
		
		public bool IsHighlighted
		{
			get { return (bool)GetValue(IsHighlightedProperty); }
			set { SetValue(IsHighlightedProperty, value); }
		}
		public static readonly BindableProperty IsHighlightedProperty = BindableProperty.Create(
			nameof(IsHighlighted),
			typeof(bool),
			typeof(GizmoPartTransform),
			false,
			propertyChanged: OnUIStatusChanged);
		
		public bool IsMouseHovering
		{
			get { return (bool)GetValue(IsMouseHoveringProperty); }
			set { SetValue(IsMouseHoveringProperty, value); }
		}
		/// <summary>
		/// With OneWayToSource as the default mode, a binding pushes this part's hover state out to
		/// its source instead of reading it in. Each change still reruns UpdateActiveMaterial.
		/// </summary>
		public static readonly BindableProperty IsMouseHoveringProperty = BindableProperty.Create(
			nameof(IsMouseHovering),
			typeof(bool),
			typeof(GizmoPartTransform),
			false,
			BindingMode.OneWayToSource,
			propertyChanged: OnUIStatusChanged);
		
		public Material ActiveMaterial
		{
			get { return (Material)GetValue(ActiveMaterialProperty); }
		}
		/// <summary>
		/// Only this class holds the key, so ActiveMaterial can be written only through SetValue
		/// with this key. Outside code sees just the public ActiveMaterialProperty, which is
		/// read-only.
		/// </summary>
		private static readonly BindablePropertyKey s_ActiveMaterialPropertyKey = BindableProperty.CreateReadOnly(
			nameof(ActiveMaterial),
			typeof(Material),
			typeof(GizmoPartTransform),
			null);
		public static readonly BindableProperty ActiveMaterialProperty = s_ActiveMaterialPropertyKey.BindableProperty;
		
		public bool LookAtCamera
		{
			get { return (bool)GetValue(LookAtCameraProperty); }
			set { SetValue(LookAtCameraProperty, value); }
		}
		public static readonly BindableProperty LookAtCameraProperty = BindableProperty.Create(
			nameof(LookAtCamera),
			typeof(bool),
			typeof(GizmoPartTransform),
			false);

		/// <summary>
		/// Like LookAtCamera, it has no change callback here and plays no part in material
		/// selection.
		/// </summary>
		public MilaBex.UI.GenericCamera.IGenericCamera SourceCamera
		{
			get { return (MilaBex.UI.GenericCamera.IGenericCamera) GetValue(SourceCameraProperty); }
			set { SetValue(SourceCameraProperty, value); }
		}
		public static readonly BindableProperty SourceCameraProperty = BindableProperty.Create(
			propertyName: nameof(SourceCamera),
			returnType: typeof(MilaBex.UI.GenericCamera.IGenericCamera),
			declaringType: typeof(GizmoPartTransform),
			defaultValue: null);

		public GizmoPartTransform()
		{
			InitializeComponent();
			
			// 初期化
			UpdateActiveMaterial();
		}
		
		/// <summary>
		/// Shared handler for the four material properties. A replaced material may be the one
		/// currently active, so the choice is recomputed.
		/// </summary>
		private static void OnMaterialChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			((GizmoPartTransform)bindable).UpdateActiveMaterial();
		}
		
		/// <summary>
		/// Handler for Interactable, IsHighlighted and IsMouseHovering. The old and new values are
		/// ignored because UpdateActiveMaterial reads the current state directly.
		/// </summary>
		private static void OnUIStatusChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			((GizmoPartTransform)bindable).UpdateActiveMaterial();
		}

		/// <summary>
		/// Picks by priority: disabled, then highlighted, then hovering, then normal. A tier
		/// applies only when its flag holds and its material is non-null; otherwise the choice
		/// falls through. For example, Interactable false with no DisabledMaterial, plus
		/// IsHighlighted true with HighlightMaterial set, yields HighlightMaterial. The final
		/// fallback writes NormalMaterial, which may itself be null.
		/// </summary>
		private void UpdateActiveMaterial()
		{
			if (!Interactable && DisabledMaterial != null)
			{
				SetValue(s_ActiveMaterialPropertyKey, DisabledMaterial);
				return;
			}

			if (IsHighlighted && HighlightMaterial != null)
			{
				SetValue(s_ActiveMaterialPropertyKey, HighlightMaterial);
				return;
			}
			
			if (IsMouseHovering && HoverMaterial != null)
			{
				SetValue(s_ActiveMaterialPropertyKey, HoverMaterial);
				return;
			}

			SetValue(s_ActiveMaterialPropertyKey, NormalMaterial);
		}
	}
}
