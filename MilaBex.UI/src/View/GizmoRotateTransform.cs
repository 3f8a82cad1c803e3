/*
 * Drives a rotation gizmo made of four ring parts: a larger unconstrained ring and one ring each
 * for the X, Y and Z axes. Pointer down leaves only the ring whose constraint was hit interactable
 * and highlighted; pointer up or leave restores every ring. A drag fixes a plane when it begins.
 * On each move it intersects the pointer with that plane and measures the signed angle swept
 * around the gizmo center. It then previews the resulting rotation and raises OnRotationUpdate
 * with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.UI.View
{
	public sealed class GizmoRotateTransform
		: GizmoTransformBase
	{
		public sealed class RotationUpdatedEventArgs
		{
			public readonly Quaternion globalRotation;

			public RotationUpdatedEventArgs(Quaternion globalRotation)
			{
				this.globalRotation = globalRotation;
			}
		}

		/// <summary>
		/// Raised on every drag move with the rotation computed from the drag start. Handler
		/// exceptions are logged and do not escape the drag handler.
		/// </summary>
		public event Action<RotationUpdatedEventArgs> OnRotationUpdate;

		private const float unconstrainedRingSize = 1.2f;
		private const float constrainedRingSize = 1f;
		
		private readonly List<GizmoPartViewModel> _gizmoParts = new List<GizmoPartViewModel>();
		
		/// <summary>
		/// Captured in GenericBeginDrag3D and reused unchanged by every GenericDrag3D call of that
		/// drag. The start point is null when no intersection was found.
		/// </summary>
		private Quaternion _dragStartRotation;
		private Vector3 _dragStartCenterWorldPoint;
		private Vector3 _dragPlaneNormal;
		private Vector3? _dragStartMouseWorldPoint;
		
		public GizmoRotateTransform()
		{
			BaseSize = 0.07f;
		}

		protected override void InstantiateGizmoParts(
			BindableResources			resources,
			IList<GizmoPartViewModel>	gizmoParts)
		{
			// The unconstrained ring is scaled 1.2, against 1 for the axis rings. The Y ring keeps
			// identity orientation; the X and Z rings are turned 90 degrees about Z and X
			// respectively.
			GizmoPartViewModel unconstrainedPart = new GizmoPartViewModel(
				resources,
				GizmoConstraint.Unconstrained,
				new GizmoPartLocalTransform(
					Vector3.zero,
					Quaternion.Euler( 90f, 0f, 0f ),
					Vector3.one * unconstrainedRingSize,
					true),
				GetRingMeshSet(resources),
				GetUnconstrainedMaterialSet(resources,false));
			
			GizmoPartViewModel xPart = new GizmoPartViewModel(
				resources,
				GizmoConstraint.X,
				new GizmoPartLocalTransform(
					Vector3.zero,
					Quaternion.Euler( 0f, 0f, 90f ),
					Vector3.one * constrainedRingSize,
					false),
				GetRingMeshSet(resources),
				GetXMaterialSet(resources));
			
			GizmoPartViewModel yPart = new GizmoPartViewModel(
				resources,
				GizmoConstraint.Y,
				new GizmoPartLocalTransform(
					Vector3.zero,
					Quaternion.Euler( 0f, 0f, 0f ),
					Vector3.one * constrainedRingSize,
					false),
				GetRingMeshSet(resources),
				GetYMaterialSet(resources));
			
			GizmoPartViewModel zPart = new GizmoPartViewModel(
				resources,
				GizmoConstraint.Z,
				new GizmoPartLocalTransform(
					Vector3.zero,
					Quaternion.Euler( 90f, 0f, 0f ),
					Vector3.one * constrainedRingSize,
					false),
				GetRingMeshSet(resources),
				GetZMaterialSet(resources));
			
			_gizmoParts.Add(unconstrainedPart);
			_gizmoParts.Add(xPart);
			_gizmoParts.Add(yPart);
			_gizmoParts.Add(zPart);
			
			foreach (var part in _gizmoParts)
			{
				gizmoParts.Add(part);
			}
		}
		
		protected override void GenericPointerDown3D(
			GizmoConstraint		constraint,
			PointerInfo			pointerInfo)
		{
			foreach (var part in _gizmoParts)
			{
				// Only the part matching the pressed constraint stays interactable and
				// highlighted. The others become non-interactable, so they show DisabledMaterial
				// where one is set.
				part.Interactable = GetInteractableDuringDragging(constraint, part.Constraint);
				part.IsHighlighted = GetInteractableDuringDragging(constraint, part.Constraint);
			}
		}

		protected override void GenericPointerUp3D(
			GizmoConstraint		constraint,
			PointerInfo			pointerInfo)
		{
			foreach (var part in _gizmoParts)
			{
				part.Interactable = true;
				part.IsHighlighted = false;
			}
		}

		protected override void GenericBeginDrag3D(
			GizmoConstraint		constraint,
			PointerInfo			pointerInfo)
		{
			_dragStartRotation = GizmoRotationValue;
			_dragStartCenterWorldPoint = GizmoPositionValue;
			// The normal is fixed for the whole drag, so every later move intersects the same
			// plane through the starting center.
			_dragPlaneNormal = GetDragPlaneNormal(constraint);
			_dragStartMouseWorldPoint = IntersectScreenPointPlane(
				pointerInfo.cameraMatrix,
				pointerInfo.cameraPosition,
				pointerInfo.viewportSize,
				pointerInfo.mousePosition,
				_dragStartCenterWorldPoint,
				_dragPlaneNormal);
		}
		
		protected override void GenericDrag3D(
			GizmoConstraint		constraint,
			PointerInfo			pointerInfo)
		{
			Vector3? dragEndMouseWorldPoint = IntersectScreenPointPlane(
				pointerInfo.cameraMatrix,
				pointerInfo.cameraPosition,
				pointerInfo.viewportSize,
				pointerInfo.mousePosition,
				_dragStartCenterWorldPoint,
				_dragPlaneNormal);
			// A null intersection at either end leaves the preview unchanged for this move.
			if (_dragStartMouseWorldPoint == null || dragEndMouseWorldPoint == null)
			{
				return;
			}

			Vector3 startPoint = _dragStartMouseWorldPoint.Value - _dragStartCenterWorldPoint;
			Vector3 endPoint = dragEndMouseWorldPoint.Value - _dragStartCenterWorldPoint;
			// The angle is measured from the drag start, not from the last move. Left-multiplying
			// applies it about the world-space normal. For example, a quarter-turn sweep gives a
			// magnitude of 90, turning the start rotation 90 degrees about the normal.
			float angle = Vector3.SignedAngle(startPoint, endPoint, _dragPlaneNormal);
			Quaternion appliedRotation = Quaternion.AngleAxis(angle, _dragPlaneNormal) * _dragStartRotation;
			
			SetPreviewRotationValue(appliedRotation);
			
			// The preview is already set before the event fires, so a throwing handler is only
			// logged.
			try
			{
				OnRotationUpdate?.Invoke(new RotationUpdatedEventArgs(appliedRotation));
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
		
		protected override void GenericEndDrag3D(
			GizmoConstraint		constraint,
			PointerInfo			pointerInfo)
		{
		}

		protected override void GenericPointerEnter3D(
			GizmoConstraint		constraint,
			PointerInfo			pointerInfo)
		{
		}

		protected override void GenericPointerLeave3D(
			GizmoConstraint		constraint,
			PointerInfo			pointerInfo)
		{
			// Leaving the gizmo resets every part the same way as pointer up does.
			foreach (var part in _gizmoParts)
			{
				part.Interactable = true;
				part.IsHighlighted = false;
			}
		}
		
		private static bool GetInteractableDuringDragging(
			GizmoConstraint activeConstraint,
			GizmoConstraint	gizmoConstraint)
		{
			return activeConstraint == gizmoConstraint;
		}
		
		/// <summary>
		/// Unconstrained drags rotate about the camera's forward direction, falling back to world
		/// right when there is no camera. Axis drags use the gizmo's current local axis expressed
		/// in world space. Any other value throws.
		/// </summary>
		private Vector3 GetDragPlaneNormal(GizmoConstraint constraint)
		{
			switch (constraint)
			{
				case GizmoConstraint.Unconstrained:
				{
					Transform cameraTransform = SourceCamera?.Transform;
					return cameraTransform == null ? Vector3.right : cameraTransform.rotation * Vector3.forward;
				}
				case GizmoConstraint.X:
				{
					return GizmoRotationValue * Vector3.right;
				}
				case GizmoConstraint.Y:
				{
					return GizmoRotationValue * Vector3.up;
				}
				case GizmoConstraint.Z:
				{
					return GizmoRotationValue * Vector3.forward;
				}
				default:
					throw new ArgumentOutOfRangeException(nameof(constraint), constraint, null);
			}
		}
	}
}
