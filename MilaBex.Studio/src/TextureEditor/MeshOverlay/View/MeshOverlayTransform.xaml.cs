/*
 * Draws a brush pointer overlay on a mesh and turns 3D pointer drags into texture stroke commands
 * on the bound Context. Every pointer handler does nothing unless the context has a draw target
 * set. A drag first updates the cursor and overlay, then sends a command: a begin-stroke command
 * from the view model, then dependent continue and finish commands, and finally a history flush.
 * Pointer geometry, radius and color go into a private copy of the resource overlay material. That
 * copy is recreated when the binding context changes and destroyed on teardown.
 */
using System;
using Mux;
using UnityEngine;
using Xamarin.Forms;
using MilaBex.Studio.TextureEditor.MeshOverlay.ViewModel;
using MilaBex.Studio.View;
using MilaBex.UI;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Draw.Brush;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.Studio.TextureEditor.MeshOverlay.View
{
    public sealed partial class MeshOverlayTransform : VRoidMeshTransformBase
    {
        public static readonly BindableProperty IsColliderEnabledProperty = BindableProperty.Create("IsColliderEnabled", typeof(bool), typeof(MeshOverlayTransform), true);
        public static readonly BindableProperty IsRendererEnabledProperty = BindableProperty.Create("IsRendererEnabled", typeof(bool), typeof(MeshOverlayTransform), false);
        /// <summary>
        /// OneWayToSource pushes the value from this view out to the bound source, not the other
        /// way.
        /// </summary>
        public static readonly BindableProperty ColliderProperty = BindableProperty.Create("Collider", typeof(Collider), typeof(MeshOverlayTransform), null, defaultBindingMode: BindingMode.OneWayToSource);
        public static readonly BindableProperty PointerOverlayMaterialProperty = BindableProperty.Create("PointerOverlayMaterial", typeof(Material), typeof(MeshOverlayTransform), null, defaultBindingMode: BindingMode.OneWayToSource);
        public static readonly BindableProperty CyveZoContextProperty = BindableProperty.Create("CyveZoContext", typeof(Context), typeof(MeshOverlayTransform));

        /// <summary>
        /// Defaults that apply until the first GetPointerParameter3D call overwrites them along
        /// with the color.
        /// </summary>
        private float _pointerRadius = 0.05f;
        private UnityEngine.Color _pointerColor = UnityEngine.Color.green;
        /// <summary>
        /// Line width scales with radius: with the default radius 0.05 it is 0.125 * 0.05 =
        /// 0.00625.
        /// </summary>
        private const float _pointerLineWidthRatio = 0.125f;

        private Material _cachedPointerOverlayMaterial;
        /// <summary>
        /// Stays null until a pointer event carries a hit, and UpdatePointerOverlayMaterial does
        /// nothing while it is null.
        /// </summary>
        private HitInfo? _lastHitInfo;

        private MilaBex.UI.TextureSource.ITextureSource _textureSource;

        public bool IsColliderEnabled
        {
            get { return (bool)GetValue(IsColliderEnabledProperty); }
            set { SetValue(IsColliderEnabledProperty, value); }
        }
        public bool IsRendererEnabled
        {
            get { return (bool)GetValue(IsRendererEnabledProperty); }
            set { SetValue(IsRendererEnabledProperty, value); }
        }
        private bool IsInteractable
        {
            get
            {
                var context = CyveZoContext;
                return context != null && context.DrawContext.IsTargetSet;
            }
        }
        public Collider Collider
        {
            get { return (Collider)GetValue(ColliderProperty); }
            set { SetValue(ColliderProperty, value); }
        }
        public Material PointerOverlayMaterial
        {
            get { return (Material)GetValue(PointerOverlayMaterialProperty); }
            set { SetValue(PointerOverlayMaterialProperty, value); }
        }
        public Context CyveZoContext
        {
            get { return (Context)GetValue(CyveZoContextProperty); }
            set { SetValue(CyveZoContextProperty, value); }
        }

        public MeshOverlayTransform()
        {
            InitializeComponent();
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            RefreshPointerOverlayMaterial();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            RefreshPointerOverlayMaterial();
        }

        /// <summary>
        /// Instantiates a copy of the shared resource material so per-pointer SetVector and
        /// SetColor calls do not alter the shared asset. The previous copy is destroyed first. If
        /// the binding context is not a ViewModelBase or the resource material is null, the old
        /// copy is kept.
        /// </summary>
        private void RefreshPointerOverlayMaterial()
        {
            if (BindingContext is ViewModelBase viewModel)
            {
                var material = viewModel.Resources.PointerOverlayMaterial;
                if (material != null)
                {
                    if (_cachedPointerOverlayMaterial != null)
                    {
                        UnityEngine.Object.Destroy(_cachedPointerOverlayMaterial);
                    }
                    _cachedPointerOverlayMaterial = UnityEngine.Object.Instantiate(material);
                    PointerOverlayMaterial = _cachedPointerOverlayMaterial;
                }
            }
        }

        protected override void DestroyMuxInMainThread()
        {
            // The bound property is cleared before the copy is destroyed, so the binding source is
            // not left holding a destroyed material.
            PointerOverlayMaterial = null;
            if (_cachedPointerOverlayMaterial != null)
            {
                UnityEngine.Object.Destroy(_cachedPointerOverlayMaterial);
            }
            base.DestroyMuxInMainThread();
        }

        /// <summary>
        /// The direct cast to MeshOverlayViewModel throws InvalidCastException if the binding
        /// context is of another type.
        /// </summary>
        public void OnPointerClick3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }
            ((MeshOverlayViewModel)BindingContext).SetActive();
        }

        public void OnBeginDrag3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }
            // During a drag, the overlay renderer is enabled and the system cursor hidden only
            // while the pointer actually hits the mesh.
            SetCursorOverride(pointerInfo.hitInfo != null);
            UpdatePointerOverlayMaterialWithPointerInfo(pointerInfo);
            // The overlay is updated before the command is sent, so the pointer display follows
            // the same event the stroke uses.
            SendCommandForBeginDrag3D(pointerInfo);
        }

        public void OnDrag3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }
            SetCursorOverride(pointerInfo.hitInfo != null);
            UpdatePointerOverlayMaterialWithPointerInfo(pointerInfo);
            SendCommandForDrag3D(pointerInfo);
        }

        public void OnEndDrag3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }
            SetCursorOverride(pointerInfo.hitInfo != null);
            UpdatePointerOverlayMaterialWithPointerInfo(pointerInfo);
            SendCommandForEndDrag3D(pointerInfo);
        }

        public void OnPointerHover3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }
            // Hover and enter always enable the override, unlike drags, which depend on a hit.
            SetCursorOverride(true);
            UpdatePointerOverlayMaterialWithPointerInfo(pointerInfo);
        }

        public void OnPointerEnter3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }
            SetCursorOverride(true);
            UpdatePointerOverlayMaterialWithPointerInfo(pointerInfo);
        }

        public void OnPointerExit3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }
            // Leaving the mesh turns the overlay renderer off and shows the system cursor again.
            SetCursorOverride(false);
        }

        private static void OnPointerPropertyChange(BindableObject bindable, object oldValue, object newValue)
        {
            ((MeshOverlayTransform)bindable).UpdatePointerOverlayMaterial();
        }

        private void UpdatePointerOverlayMaterialWithPointerInfo(PointerInfo pointerInfo)
        {
            // A miss stores null here, so UpdatePointerOverlayMaterial returns early and the
            // material keeps its last pointer state.
            _lastHitInfo = pointerInfo.hitInfo;
            var viewModel = (MeshOverlayViewModel)BindingContext;
            // CreatePointerEvent throws InvalidOperationException if the target has no
            // Info3dGenerated or the binding context is not a MeshOverlayViewModel; IsInteractable
            // checks neither.
            viewModel.GetPointerParameter3D(CreatePointerEvent(pointerInfo), out _pointerRadius, out _pointerColor, out _textureSource);
            UpdatePointerOverlayMaterial();
        }

        private void UpdatePointerOverlayMaterial()
        {
            if (_lastHitInfo == null || _cachedPointerOverlayMaterial == null)
            {
                return;
            }
            // Builds a tangent frame around the hit, with the direction pointing into the surface.
            // For a normal of (0,0,1), the direction is (0,0,-1), U = up × direction = (-1,0,0)
            // and V = U × direction = (0,-1,0). If the normal is parallel to up, the cross product
            // is zero and both U and V come out as zero vectors.
            var pointerDirection = -_lastHitInfo.Value.normal;
            var pointerPosition = _lastHitInfo.Value.position;
            var pointerBasisU = Vector3.Cross(Vector3.up, pointerDirection).normalized;
            var pointerBasisV = Vector3.Cross(pointerBasisU, pointerDirection).normalized;
            _cachedPointerOverlayMaterial.SetVector("_PointerPosition", pointerPosition);
            _cachedPointerOverlayMaterial.SetVector("_PointerDirection", pointerDirection);
            _cachedPointerOverlayMaterial.SetVector("_PointerTangentBasisU", pointerBasisU);
            _cachedPointerOverlayMaterial.SetVector("_PointerTangentBasisV", pointerBasisV);
            _cachedPointerOverlayMaterial.SetColor("_PointerColor", _pointerColor);
            _cachedPointerOverlayMaterial.SetFloat("_PointerRadius", _pointerRadius);
            _cachedPointerOverlayMaterial.SetFloat("_PointerLineWidth", _pointerLineWidthRatio * _pointerRadius);
        }

        /// <summary>
        /// Renderer visibility and cursor visibility are always opposite: the overlay replaces the
        /// system cursor.
        /// </summary>
        private void SetCursorOverride(bool overrideEnabled)
        {
            IsRendererEnabled = overrideEnabled;
            Cursor.visible = !overrideEnabled;
        }

        private void SendCommandForBeginDrag3D(PointerInfo pointerInfo)
        {
            Context context = CyveZoContext;
            var viewModel = BindingContext as MeshOverlayViewModel;
            if (context == null || viewModel == null)
            {
                return;
            }
            var pointerEvent = CreatePointerEvent(pointerInfo);
            var command = viewModel.GetBeginStrokeCommand3D(pointerEvent);
            // The view model may return no command, in which case no stroke is started.
            if (command == null)
            {
                return;
            }
            context.ExecuteSyncCommand(command);
        }

        private void SendCommandForDrag3D(PointerInfo pointerInfo)
        {
            var context = CyveZoContext;
            if (context == null)
            {
                return;
            }
            var command = new TextureStrokeContinueCommand(CreatePointerEvent(pointerInfo));
            // Continue and finish commands run only when the context reports they can run as
            // dependents, so drags without a started stroke send nothing.
            if (context.CanExecuteDependentSyncCommand(command))
            {
                context.ExecuteDependentSyncCommand(command);
            }
        }

        private void SendCommandForEndDrag3D(PointerInfo pointerInfo)
        {
            var context = CyveZoContext;
            if (context == null)
            {
                return;
            }
            var command = new TextureStrokeFinishCommand(CreatePointerEvent(pointerInfo));
            if (context.CanExecuteDependentSyncCommand(command))
            {
                context.ExecuteDependentSyncCommand(command);
            }
            // Pending history is flushed whether or not the finish command ran.
            context.FlushPendingHistory(false);
        }

        private PointerEvent CreatePointerEvent(PointerInfo pointerInfo)
        {
            var context = CyveZoContext;
            if (context == null || !context.DrawContext.IsTargetSet)
            {
                throw new InvalidOperationException();
            }
            var targetInfo = context.DrawContext.Target.Info3dGenerated;
            if (targetInfo == null)
            {
                throw new InvalidOperationException();
            }
            var viewModel = BindingContext as MeshOverlayViewModel;
            if (viewModel == null)
            {
                throw new InvalidOperationException();
            }
            // The Y coordinate is flipped against the viewport height: with a height of 1080, a
            // mouse y of 100 becomes 980. Time is unscaled, and pressure is read from the tablet
            // plugin.
            return new PointerEvent(
                new Vector2(pointerInfo.mousePosition.x, targetInfo.ViewportSize.y - pointerInfo.mousePosition.y),
                Time.unscaledTime,
                viewModel.UnityTabletPlugin.CurrentPressure
            );
        }
    }
}
