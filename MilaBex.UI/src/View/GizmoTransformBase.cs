/*
 * Provides the base for a 3D transform gizmo drawn as a Mux.Markup transform whose inputs and
 * outputs are Xamarin.Forms bindable properties. The first ViewModelBase binding context triggers
 * the subclass's InstantiateGizmoParts, which fills a part collection that is exposed only as a
 * read-only observable collection. Each part pairs a constraint, a local placement, meshes and
 * materials. Pointer callbacks from the IGizmoEventListener interface go to abstract Generic*
 * hooks. The bound GizmoPositionValue and GizmoRotationValue are mirrored into the read-only
 * preview values except while a drag is running; during a drag, subclasses write the preview
 * themselves, and ending the drag raises OnUpdateEnded and then resyncs the preview. Static
 * helpers convert between screen and world space for drag math and build common mesh and material
 * sets from the resources.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Mux.Markup;
using UnityEngine;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.GenericCamera;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public abstract partial class GizmoTransformBase : Mux.Markup.Transform, IGizmoEventListener
    {
        /// <summary>
        /// Immutable placement of one part relative to the gizmo; LookAtCamera defaults to false
        /// when it is not passed.
        /// </summary>
        public sealed class GizmoPartLocalTransform
        {
            public Vector3 LocalPosition { get; }
            public Quaternion LocalRotation { get; }
            public Vector3 LocalScale { get; }
            public bool LookAtCamera { get; }

            public GizmoPartLocalTransform(Vector3 localPosition, Quaternion localRotation, Vector3 localScale,
                bool lookAtCamera = false)
            {
                LocalPosition = localPosition;
                LocalRotation = localRotation;
                LocalScale = localScale;
                LookAtCamera = lookAtCamera;
            }
        }

        /// <summary>
        /// Pairs the collider mesh, fixed at construction, with a renderer mesh that each subclass
        /// supplies; DestroyMuxInMainThread calls Dispose once for each part.
        /// </summary>
        public abstract class GizmoPartMeshSetBase : ViewModelBase, IDisposable
        {
            public Mesh ColliderMesh { get; }

            public abstract Mesh RendererMesh { get; }

            protected GizmoPartMeshSetBase(BindableResources resources, Mesh colliderMesh) : base(resources)
            {
                ColliderMesh = colliderMesh;
            }

            public abstract void Dispose();
        }

        /// <summary>
        /// Both meshes are fixed at construction and Dispose does nothing, so meshes taken from the
        /// shared resources are left untouched when a part is torn down.
        /// </summary>
        public sealed class ConstantGizmoPartMeshSet : GizmoPartMeshSetBase
        {
            public override Mesh RendererMesh { get; }

            public ConstantGizmoPartMeshSet(BindableResources resources, Mesh rendererMesh, Mesh colliderMesh) :
                base(resources, colliderMesh)
            {
                RendererMesh = rendererMesh;
            }

            public override void Dispose()
            {
            }
        }

        /// <summary>
        /// Holds the four materials a part can show: normal, disabled, hover and highlighted.
        /// </summary>
        public sealed class GizmoPartMaterialSet
        {
            public Material NormalMaterial { get; }
            public Material DisabledMaterial { get; }
            public Material HoverMaterial { get; }
            public Material HighlightMaterial { get; }

            public GizmoPartMaterialSet(Material normalMaterial, Material disabledMaterial, Material hoverMaterial,
                Material highlightMaterial)
            {
                NormalMaterial = normalMaterial;
                DisabledMaterial = disabledMaterial;
                HoverMaterial = hoverMaterial;
                HighlightMaterial = highlightMaterial;
            }
        }

        /// <summary>
        /// Every set of Interactable or IsHighlighted raises a property change, even when the new
        /// value equals the old one.
        /// </summary>
        public sealed class GizmoPartViewModel : ViewModelBase
        {
            public GizmoConstraint Constraint { get; }
            public GizmoPartLocalTransform LocalTransform { get; }
            public GizmoPartMeshSetBase MeshSet { get; }
            public GizmoPartMaterialSet MaterialSet { get; }

            /// <summary>
            /// A new part starts interactable and not highlighted.
            /// </summary>
            private bool _interactable = true;

            public bool Interactable
            {
                get => _interactable;
                set
                {
                    _interactable = value;
                    OnPropertyChanged();
                }
            }

            private bool _isHighlighted = false;

            public bool IsHighlighted
            {
                get => _isHighlighted;
                set
                {
                    _isHighlighted = value;
                    OnPropertyChanged();
                }
            }

            public GizmoPartViewModel(BindableResources resources, GizmoConstraint constraint,
                GizmoPartLocalTransform localTransform, GizmoPartMeshSetBase meshSet, GizmoPartMaterialSet materialSet)
                : base(resources)
            {
                Constraint = constraint;
                LocalTransform = localTransform;
                MeshSet = meshSet;
                MaterialSet = materialSet;
            }
        }

        /// <summary>
        /// Has no members; raising the event is the whole signal that a drag has finished.
        /// </summary>
        public sealed class UpdateEndedEventArgs
        {
        }

        public Vector3 GizmoPositionValue
        {
            get => (Vector3) GetValue(GizmoPositionValueProperty);
            set => SetValue(GizmoPositionValueProperty, value);
        }

        /// <summary>
        /// The position and rotation properties both use OnGizmoTransformChanged, so a change to
        /// either one copies both gizmo values into the preview when no drag is running.
        /// </summary>
        public static readonly BindableProperty GizmoPositionValueProperty =
            BindableProperty.Create(nameof(GizmoPositionValue), typeof(Vector3), typeof(GizmoTransformBase),
                Vector3.zero, BindingMode.OneWay, propertyChanged: OnGizmoTransformChanged);

        public Quaternion GizmoRotationValue
        {
            get => (Quaternion) GetValue(GizmoRotationValueProperty);
            set => SetValue(GizmoRotationValueProperty, value);
        }

        public static readonly BindableProperty GizmoRotationValueProperty =
            BindableProperty.Create(nameof(GizmoRotationValue), typeof(Quaternion), typeof(GizmoTransformBase),
                Quaternion.identity, BindingMode.OneWay, propertyChanged: OnGizmoTransformChanged);

        /// <summary>
        /// The key is private, so outside code sees only the read-only
        /// PreviewPositionValueProperty; subclasses write through SetPreviewPositionValue.
        /// </summary>
        private static readonly BindablePropertyKey s_PreviewPositionValuePropertyKey =
            BindableProperty.CreateReadOnly(nameof(PreviewPositionValue), typeof(Vector3), typeof(GizmoTransformBase),
                Vector3.zero);

        public static readonly BindableProperty PreviewPositionValueProperty =
            s_PreviewPositionValuePropertyKey.BindableProperty;

        public Vector3 PreviewPositionValue => (Vector3) GetValue(PreviewPositionValueProperty);

        /// <summary>
        /// Uses the same key pattern as the preview position; writes go through
        /// SetPreviewRotationValue.
        /// </summary>
        private static readonly BindablePropertyKey s_PreviewRotationValuePropertyKey =
            BindableProperty.CreateReadOnly(nameof(PreviewRotationValue), typeof(Quaternion),
                typeof(GizmoTransformBase), Quaternion.identity);

        public static readonly BindableProperty PreviewRotationValueProperty =
            s_PreviewRotationValuePropertyKey.BindableProperty;

        public Quaternion PreviewRotationValue => (Quaternion) GetValue(PreviewRotationValueProperty);

        public IGenericCamera SourceCamera
        {
            get => (IGenericCamera) GetValue(SourceCameraProperty);
            set => SetValue(SourceCameraProperty, value);
        }

        /// <summary>
        /// No default value is given, so this reads null until something sets or binds it.
        /// </summary>
        public static readonly BindableProperty SourceCameraProperty =
            BindableProperty.Create(nameof(SourceCamera), typeof(IGenericCamera), typeof(GizmoTransformBase));

        public float BaseSize
        {
            get => (float) GetValue(BaseSizeProperty);
            set => SetValue(BaseSizeProperty, value);
        }

        /// <summary>
        /// A change scales _baseTransform uniformly; for example, a BaseSize of 2 gives a
        /// LocalScale of (2, 2, 2).
        /// </summary>
        public static readonly BindableProperty BaseSizeProperty =
            BindableProperty.Create(nameof(BaseSize), typeof(float), typeof(GizmoTransformBase), 1f,
                propertyChanged: (bindable, oldValue, newValue) => ((GizmoTransformBase) bindable)._baseTransform.LocalScale = Vector3.one * (float) newValue);

        public WeakReference<IGizmoEventListener> WeakGizmoEventListener =>
            (WeakReference<IGizmoEventListener>) GetValue(WeakGizmoEventListenerProperty);

        /// <summary>
        /// On first read, defaultValueCreator wraps the gizmo itself in a weak reference, so a
        /// holder of this value can reach the listener without keeping the gizmo alive.
        /// </summary>
        private static readonly BindablePropertyKey s_WeakGizmoEventListenerPropertyKey =
            BindableProperty.CreateReadOnly(nameof(WeakGizmoEventListener),
                typeof(WeakReference<IGizmoEventListener>), typeof(GizmoTransformBase), null,
                propertyChanged: null, coerceValue: null,
                defaultValueCreator: sender => new WeakReference<IGizmoEventListener>((GizmoTransformBase) sender));

        public static readonly BindableProperty WeakGizmoEventListenerProperty =
            s_WeakGizmoEventListenerPropertyKey.BindableProperty;

        public ReadOnlyObservableCollection<GizmoPartViewModel> ReadOnlyGizmoParts =>
            (ReadOnlyObservableCollection<GizmoPartViewModel>) GetValue(ReadOnlyGizmoPartsProperty);

        /// <summary>
        /// The default value is this instance's read-only wrapper over _gizmoParts, so consumers
        /// see parts as InstantiateGizmoParts adds them but cannot change the list.
        /// </summary>
        private static readonly BindablePropertyKey s_ReadOnlyGizmoPartsPropertyKey =
            BindableProperty.CreateReadOnly(nameof(ReadOnlyGizmoParts),
                typeof(ReadOnlyObservableCollection<GizmoPartViewModel>), typeof(GizmoTransformBase), null,
                propertyChanged: null, coerceValue: null,
                defaultValueCreator: sender => ((GizmoTransformBase) sender)._readOnlyGizmoParts);

        public static readonly BindableProperty ReadOnlyGizmoPartsProperty = s_ReadOnlyGizmoPartsPropertyKey.BindableProperty;

        /// <summary>
        /// Raised once per finished drag in OnEndDrag3D, after GenericEndDrag3D and before the
        /// preview resync.
        /// </summary>
        public event Action<UpdateEndedEventArgs> OnUpdateEnded;

        /// <summary>
        /// Set once parts are built, so a later binding context change does not add a second set of
        /// parts.
        /// </summary>
        private bool _gizmoPartsInstantiated = false;
        private readonly ObservableCollection<GizmoPartViewModel> _gizmoParts;
        private readonly ReadOnlyObservableCollection<GizmoPartViewModel> _readOnlyGizmoParts;
        /// <summary>
        /// True between OnBeginDrag3D and OnEndDrag3D; while it is set, changes to the gizmo values
        /// leave the preview alone.
        /// </summary>
        private bool _isDragging = false;

        /// <summary>
        /// The part collection and its read-only wrapper are created before InitializeComponent
        /// runs.
        /// </summary>
        protected GizmoTransformBase()
        {
            _gizmoParts = new ObservableCollection<GizmoPartViewModel>();
            _readOnlyGizmoParts = new ReadOnlyObservableCollection<GizmoPartViewModel>(_gizmoParts);

            InitializeComponent();
        }

        /// <summary>
        /// Builds the parts on the first non-null binding context that is a ViewModelBase, using
        /// that view model's Resources.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext == null)
            {
                return;
            }

            // A context of any other type logs a warning and leaves the flag unset, so a later
            // valid context can still build the parts.
            if (!(BindingContext is ViewModelBase viewModelBase))
            {
                Debug.LogWarning($"BindingContext is not a ViewModelBase ({BindingContext.GetType()})\n" + "Gizmo not instantiated");
                return;
            }

            if (_gizmoPartsInstantiated)
            { 
                return;
            }

            // The flag is set before the call, so an exception thrown inside InstantiateGizmoParts
            // is not retried on the next context change.
            _gizmoPartsInstantiated = true;

            InstantiateGizmoParts(viewModelBase.Resources, _gizmoParts);
        }

        public void OnPointerDown3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            GenericPointerDown3D(constraint, pointerInfo);
        }

        public void OnPointerUp3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            GenericPointerUp3D(constraint, pointerInfo);
        }

        /// <summary>
        /// Overrides must call base; without it, _isDragging stays false and bound value changes
        /// would overwrite the preview in the middle of a drag.
        /// </summary>
        public virtual void OnBeginDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            _isDragging = true;

            GenericBeginDrag3D(constraint, pointerInfo);
        }

        public virtual void OnDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            GenericDrag3D(constraint, pointerInfo);
        }

        /// <summary>
        /// The order is: clear the drag flag, run the subclass hook, raise the event, then resync.
        /// When handlers run, the preview still holds the values the drag produced.
        /// </summary>
        public virtual void OnEndDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            _isDragging = false;

            GenericEndDrag3D(constraint, pointerInfo);

            // An exception from a handler is logged and not rethrown, so the preview resync below
            // still runs.
            try
            {
                OnUpdateEnded?.Invoke(new UpdateEndedEventArgs());
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }

            // If handlers wrote new gizmo values, OnGizmoTransformChanged has already synced the
            // preview because the flag is clear. This call covers the case where they did not, and
            // drops any preview that was not written back.
            UpdatePreviewValueWithGizmoValue();
        }

        public void OnPointerEnter3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            GenericPointerEnter3D(constraint, pointerInfo);
        }

        /// <summary>
        /// The preview is reset to the gizmo values before the subclass hook runs, so the hook sees
        /// the synced values.
        /// </summary>
        public void OnPointerLeave3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            UpdatePreviewValueWithGizmoValue();

            GenericPointerLeave3D(constraint, pointerInfo);
        }

        /// <summary>
        /// Disposes each part's mesh set, then clears the collection so bound views see the parts
        /// removed, before the base teardown runs.
        /// </summary>
        protected override void DestroyMuxInMainThread()
        {
            foreach (var gizmoPartViewModel in _gizmoParts)
            {
                gizmoPartViewModel.MeshSet.Dispose();
            }

            _gizmoParts.Clear();

            base.DestroyMuxInMainThread();
        }

        /// <summary>
        /// Static adapter with the signature that BindableProperty.Create expects for
        /// propertyChanged.
        /// </summary>
        private static void OnGizmoTransformChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((GizmoTransformBase) bindable).OnGizmoTransformChanged();
        }

        /// <summary>
        /// Returns early during a drag so the preview keeps the value the drag is producing.
        /// </summary>
        private void OnGizmoTransformChanged()
        {
            if (_isDragging)
            {
                return;
            }

            UpdatePreviewValueWithGizmoValue();
        }

        private void UpdatePreviewValueWithGizmoValue()
        {
            SetPreviewPositionValue(GizmoPositionValue);
            SetPreviewRotationValue(GizmoRotationValue);
        }

        protected void SetPreviewPositionValue(Vector3 position)
        {
            SetValue(s_PreviewPositionValuePropertyKey, position);
        }

        protected void SetPreviewRotationValue(Quaternion rotation)
        {
            SetValue(s_PreviewRotationValuePropertyKey, rotation);
        }

        /// <summary>
        /// Turns the base transform's scale into one factor: the length of localScale divided by
        /// √3. For example, (2, 2, 2) has length 2√3 and gives 2, while (1, 2, 2) has length 3 and
        /// gives about 1.73. Returns null when _baseTransform or its Body is null.
        /// </summary>
        protected float? GetBaseTransformScale()
        {
            if (_baseTransform == null)
            {
                return null;
            }

            var baseTransform = _baseTransform.Body;

            return (
                baseTransform == null
                    ? (float?) null
                    : baseTransform.localScale.magnitude / Mathf.Sqrt(3f)
            );
        }

        protected abstract void InstantiateGizmoParts(BindableResources resources,
            IList<GizmoPartViewModel> gizmoParts);

        protected abstract void GenericPointerDown3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        protected abstract void GenericPointerUp3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        protected abstract void GenericBeginDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        protected abstract void GenericDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        protected abstract void GenericEndDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo);

        protected abstract void GenericPointerEnter3D(GizmoConstraint constraint, PointerInfo pointerInfo);
        protected abstract void GenericPointerLeave3D(GizmoConstraint constraint, PointerInfo pointerInfo);

        /// <summary>
        /// Solves dot(origin + s·direction − planeOrigin, normal) = 0 for s. It returns null when
        /// the ray is nearly parallel to the plane. A negative s is still returned, which gives a
        /// point behind the ray origin. Example: origin (0, 5, 0), direction (0, −1, 0), plane
        /// through zero with normal up: dotNV is −1, s = −5 / −1 = 5, and the result is (0, 0, 0).
        /// </summary>
        protected static Vector3? IntersectRayPlane(Ray ray, Vector3 planeOrigin, Vector3 planeNormal)
        {
            var dotNV = Vector3.Dot(ray.direction, planeNormal);

            if (Mathf.Approximately(dotNV, 0f))
            {
                return null;
            }

            var s = Vector3.Dot(planeOrigin - ray.origin, planeNormal) / dotNV;

            return ray.origin + s * ray.direction;
        }

        /// <summary>
        /// MultiplyPoint divides by w, giving normalized device coordinates in −1..1, which are
        /// then mapped to pixels and z is dropped. For example, NDC (0, 0) in an 800×600 viewport
        /// gives (400, 300), and NDC (1, 1) gives (800, 600).
        /// </summary>
        protected static Vector2 WorldToScreenPoint(Matrix4x4 cameraMatrix, Vector2 viewportSize,
            Vector3 worldPosition)
        {
            var point = cameraMatrix.MultiplyPoint(worldPosition);

            return (new Vector2(point.x, point.y) + Vector2.one) * 0.5f * viewportSize;
        }

        /// <summary>
        /// Reverses WorldToScreenPoint: pixels go to NDC, then the point at NDC z = 0 is
        /// unprojected through the inverse matrix, and the ray runs from cameraPosition toward it.
        /// For example, (400, 300) in 800×600 gives NDC (0, 0). The inverse matrix is computed
        /// again on each call.
        /// </summary>
        protected static Ray ScreenPointToRay(Matrix4x4 cameraMatrix, Vector3 cameraPosition, Vector2 viewportSize,
            Vector2 screenPosition)
        {
            var point = screenPosition / viewportSize * 2f - Vector2.one;

            var direction =
                (cameraMatrix.inverse.MultiplyPoint(new Vector3(point.x, point.y, 0f)) - cameraPosition).normalized;

            return new Ray(cameraPosition, direction);
        }

        /// <summary>
        /// Combines ScreenPointToRay and IntersectRayPlane, so it returns null when the view ray is
        /// nearly parallel to the plane.
        /// </summary>
        protected static Vector3? IntersectScreenPointPlane(Matrix4x4 cameraMatrix, Vector3 cameraPosition,
            Vector2 viewportSize,
            Vector2 screenPosition, Vector3 planeOrigin, Vector3 planeNormal)
        {
            return IntersectRayPlane(
                ScreenPointToRay(cameraMatrix, cameraPosition, viewportSize, screenPosition),
                planeOrigin,
                planeNormal
            );
        }

        /// <summary>
        /// The sphere and scale-center sets use one mesh for both drawing and hit testing; the
        /// arrow, plane and ring sets use separate hit meshes.
        /// </summary>
        protected static GizmoPartMeshSetBase GetSphereMeshSet(BindableResources resources)
        {
            return new ConstantGizmoPartMeshSet(
                resources,
                resources.SphereMesh,
                resources.SphereMesh
            );
        }

        protected static GizmoPartMeshSetBase GetArrowMeshSet(BindableResources resources)
        {
            return new ConstantGizmoPartMeshSet(
                resources,
                resources.ArrowMesh,
                resources.ArrowHitMesh
            );
        }

        protected static GizmoPartMeshSetBase GetPlaneMeshSet(BindableResources resources)
        {
            return new ConstantGizmoPartMeshSet(
                resources,
                resources.UnitPlaneMesh,
                resources.UnitPlaneHitMesh
            );
        }

        protected static GizmoPartMeshSetBase GetRingMeshSet(BindableResources resources)
        {
            return new ConstantGizmoPartMeshSet(
                resources,
                resources.RotateMesh,
                resources.RotateHitMesh
            );
        }

        protected static GizmoPartMeshSetBase GetScaleCenterMeshSet(BindableResources resources)
        {
            return new ConstantGizmoPartMeshSet(
                resources,
                resources.ScaleCenterMesh,
                resources.ScaleCenterMesh
            );
        }

        /// <summary>
        /// Every material factory uses the same highlighted material, and all except a
        /// discard-enabled unconstrained set use the same disabled material; only the normal and
        /// hover materials differ between center, axis and plane parts.
        /// </summary>
        protected static GizmoPartMaterialSet GetCenterMaterialSet(BindableResources resources)
        {
            return new GizmoPartMaterialSet(
                resources.CenterMaterial,
                resources.DisabledGizmoMaterial,
                resources.CenterHoverMaterial,
                resources.HighlightedGizmoMaterial
            );
        }

        /// <summary>
        /// When useDiscardMaterial is true, DiscardGizmoMaterial takes the disabled slot in place
        /// of DisabledGizmoMaterial.
        /// </summary>
        protected static GizmoPartMaterialSet GetUnconstrainedMaterialSet(BindableResources resources,
            bool useDiscardMaterial = false)
        {
            return new GizmoPartMaterialSet(
                resources.UnconstrainedMaterial,
                useDiscardMaterial ? resources.DiscardGizmoMaterial : resources.DisabledGizmoMaterial,
                resources.UnconstrainedHoverMaterial,
                resources.HighlightedGizmoMaterial
            );
        }

        protected static GizmoPartMaterialSet GetXMaterialSet(BindableResources resources)
        {
            return new GizmoPartMaterialSet(
                resources.XMaterial,
                resources.DisabledGizmoMaterial,
                resources.XHoverMaterial,
                resources.HighlightedGizmoMaterial
            );
        }

        protected static GizmoPartMaterialSet GetYMaterialSet(BindableResources resources)
        {
            return new GizmoPartMaterialSet(
                resources.YMaterial,
                resources.DisabledGizmoMaterial,
                resources.YHoverMaterial,
                resources.HighlightedGizmoMaterial
            );
        }

        protected static GizmoPartMaterialSet GetZMaterialSet(BindableResources resources)
        {
            return new GizmoPartMaterialSet(
                resources.ZMaterial,
                resources.DisabledGizmoMaterial,
                resources.ZHoverMaterial,
                resources.HighlightedGizmoMaterial
            );
        }

        protected static GizmoPartMaterialSet GetYZMaterialSet(BindableResources resources)
        {
            return new GizmoPartMaterialSet(
                resources.YZMaterial,
                resources.DisabledGizmoMaterial,
                resources.YZHoverMaterial,
                resources.HighlightedGizmoMaterial
            );
        }

        protected static GizmoPartMaterialSet GetZXMaterialSet(BindableResources resources)
        {
            return new GizmoPartMaterialSet(
                resources.ZXMaterial,
                resources.DisabledGizmoMaterial,
                resources.ZXHoverMaterial,
                resources.HighlightedGizmoMaterial
            );
        }

        protected static GizmoPartMaterialSet GetXYMaterialSet(BindableResources resources)
        {
            return new GizmoPartMaterialSet(
                resources.XYMaterial,
                resources.DisabledGizmoMaterial,
                resources.XYHoverMaterial,
                resources.HighlightedGizmoMaterial
            );
        }
    }
}
