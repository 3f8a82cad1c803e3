/*
 * Builds a translate gizmo from seven draggable parts (a center sphere, three axis arrows and
 * three two-axis planes) and turns pointer drags on them into new world positions.
 * InstantiateGizmoParts must run first, since it fills the private part list that the pointer
 * handlers later walk. On pointer down the parts that share an axis with the pressed one stay lit
 * and usable; pointer up or leave resets every part. GenericBeginDrag3D records the starting
 * mouse, screen and world points, and each GenericDrag3D call works from those to get the new
 * position. It then shows that position as a preview and raises OnTranslationUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI.Component;
using static MilaBex.UI.Component.EventSystem3D;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
	public sealed class GizmoTranslateTransform : GizmoTransformBase
	{
		/// <summary>
		/// Uniform scale of the center sphere, which carries the Unconstrained drag.
		/// </summary>
		private const float centerSize = 0.05f;
		private const float arrowSize = 1.0f;
		/// <summary>
		/// Uniform scale of each plane handle; the plane offsets below use 0.075, half of this
		/// value.
		/// </summary>
		private const float planeSize = 0.15f;

		/// <summary>
		/// Holds the same part objects handed to the base class, so the pointer handlers can change
		/// their state later.
		/// </summary>
		private readonly List<GizmoPartViewModel> _gizmoParts = new List<GizmoPartViewModel>();
		/// <summary>
		/// Mouse position when the drag began; later mouse positions are measured against it.
		/// </summary>
		private Vector2 _dragStartMouseScreenPoint;
		/// <summary>
		/// The gizmo center projected to the screen when the drag began; each drag's mouse delta is
		/// added to this point.
		/// </summary>
		private Vector2 _dragStartCenterScreenPoint;
		/// <summary>
		/// Gizmo world position when the drag began; every constraint intersects or projects
		/// relative to this point, not the preview position.
		/// </summary>
		private Vector3 _dragStartCenterWorldPoint;

		public GizmoTranslateTransform() =>
			BaseSize = 0.07f;

		/// <summary>
		/// Parts are added to the private list first and then to the caller's list in the same
		/// order: center, X, Y, Z, XY, YZ, ZX.
		/// </summary>
		protected override void InstantiateGizmoParts(BindableResources resources, IList<GizmoPartViewModel> gizmoParts)
		{
			var centerPart = new GizmoPartViewModel(resources
				                                      , GizmoConstraint.Unconstrained
				                                      , new GizmoPartLocalTransform(Vector3.zero
				                                                                  , Quaternion.identity
				                                                                  , Vector3.one * centerSize
				                                                                  , false)
				                                      , GetSphereMeshSet(resources)
				                                      , GetCenterMaterialSet(resources));

			// Each arrow is the same mesh, rotated to point along its axis; the Z arrow keeps the
			// identity rotation.
			var xAxisPart = new GizmoPartViewModel(resources
				                                     , GizmoConstraint.X
				                                     , new GizmoPartLocalTransform(Vector3.zero
				                                                                 , Quaternion.Euler(0f, 90f, 0f)
				                                                                 , Vector3.one * arrowSize
				                                                                 , false)
				                                     , GetArrowMeshSet(resources)
				                                     , GetXMaterialSet(resources));

			var yAxisPart = new GizmoPartViewModel(resources
				                                     , GizmoConstraint.Y
				                                     , new GizmoPartLocalTransform(Vector3.zero
				                                                                 , Quaternion.Euler(-90f, 0f, 0f)
				                                                                 , Vector3.one * arrowSize
				                                                                 , false)
				                                     , GetArrowMeshSet(resources)
				                                     , GetYMaterialSet(resources));

			var zAxisPart = new GizmoPartViewModel(resources
				                                     , GizmoConstraint.Z
				                                     , new GizmoPartLocalTransform(Vector3.zero
				                                                                 , Quaternion.Euler(0f, 0f, 0f)
				                                                                 , Vector3.one * arrowSize
				                                                                 , false)
				                                     , GetArrowMeshSet(resources)
				                                     , GetZMaterialSet(resources));

			// Each plane is moved 0.075 along its two axes, away from the center and the arrows.
			var yzPlanePart = new GizmoPartViewModel(resources
				                                       , GizmoConstraint.YZ
				                                       , new GizmoPartLocalTransform(new Vector3(0.0f, 0.075f, 0.075f)
				                                                                   , Quaternion.Euler(0f, 0f, 90f)
				                                                                   , Vector3.one * planeSize
				                                                                   , false)
				                                       , GetPlaneMeshSet(resources)
				                                       , GetYZMaterialSet(resources));

			var zxPlanePart = new GizmoPartViewModel(resources
				                                       , GizmoConstraint.ZX
				                                       , new GizmoPartLocalTransform(new Vector3(0.075f, 0.0f, 0.075f)
				                                                                   , Quaternion.Euler(0f, 0f, 0f)
				                                                                   , Vector3.one * planeSize
				                                                                   , false)
				                                       , GetPlaneMeshSet(resources)
				                                       , GetZXMaterialSet(resources));

			var xyPlanePart = new GizmoPartViewModel(resources
				                                       , GizmoConstraint.XY
				                                       , new GizmoPartLocalTransform(new Vector3(0.075f, 0.075f, 0f)
				                                                                   , Quaternion.Euler(90f, 0f, 0f)
				                                                                   , Vector3.one * planeSize
				                                                                   , false)
				                                       , GetPlaneMeshSet(resources)
				                                       , GetXYMaterialSet(resources));

			_gizmoParts.Add(centerPart);
			_gizmoParts.Add(xAxisPart);
			_gizmoParts.Add(yAxisPart);
			_gizmoParts.Add(zAxisPart);
			_gizmoParts.Add(xyPlanePart);
			_gizmoParts.Add(yzPlanePart);
			_gizmoParts.Add(zxPlanePart);

			foreach (var gizmoPart in _gizmoParts)
				gizmoParts.Add(gizmoPart);
		}

		/// <summary>
		/// Both flags come from the same test. Pressing the YZ plane leaves Y, Z and YZ on and
		/// turns X, ZX, XY and the center off. Pressing the center leaves every part on.
		/// </summary>
		protected override void GenericPointerDown3D(GizmoConstraint constraint, PointerInfo pointerInfo)
		{
			foreach (var part in _gizmoParts)
			{
				part.Interactable = GetInteractableDuringDragging(constraint, part.Constraint);
				part.IsHighlighted = GetInteractableDuringDragging(constraint, part.Constraint);
			}
		}
		
		/// <summary>
		/// Clears whatever GenericPointerDown3D set, so every part can be picked again and none
		/// stays lit.
		/// </summary>
		protected override void GenericPointerUp3D(GizmoConstraint constraint, PointerInfo pointerInfo)
		{
			foreach (var part in _gizmoParts)
			{
				part.Interactable = true;
				part.IsHighlighted = false;
			}
		}

		/// <summary>
		/// All three values are read by GenericDrag3D, which assumes this ran when the drag began.
		/// </summary>
		protected override void GenericBeginDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
		{
			_dragStartMouseScreenPoint = pointerInfo.mousePosition;
			_dragStartCenterScreenPoint =
				WorldToScreenPoint(pointerInfo.cameraMatrix, pointerInfo.viewportSize, GizmoPositionValue);

			_dragStartCenterWorldPoint = GizmoPositionValue;
		}

		/// <summary>
		/// Carries the world position computed by one drag step.
		/// </summary>
		public sealed class TranslationUpdatedEventArgs
		{
			public readonly Vector3 globalPosition;

			public TranslationUpdatedEventArgs(Vector3 globalPosition)
			{
				this.globalPosition = globalPosition;
			}
		}

		public event Action<TranslationUpdatedEventArgs> OnTranslationUpdate;

		/// <summary>
		/// The cursor's offset from the gizmo center at the start of the drag is dropped. For
		/// example, mouse at (100,100) and center at (90,95) at the start, mouse now at (130,100):
		/// delta is (30,0), so the ray goes through (120,95).
		/// </summary>
		protected override void GenericDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
		{
			var delta = pointerInfo.mousePosition - _dragStartMouseScreenPoint;
			var point = _dragStartCenterScreenPoint + delta;

			var ray = ScreenPointToRay(pointerInfo.cameraMatrix
				                         , pointerInfo.cameraPosition
				                         , pointerInfo.viewportSize
				                         , point);

			// Camera forward in world space; free movement uses it as the plane normal, and
			// single-axis movement uses it to choose a plane.
			var cameraDirection = pointerInfo.cameraRotation * Vector3.forward;

			Vector3? newPosition;
			switch (constraint)
			{
				// A constraint value not listed below is thrown here and stops the drag step.
				default:
					throw new ArgumentOutOfRangeException(nameof(constraint)
						                                    , constraint
						                                    , $"Unknown constraint: {constraint}");

				// The center moves on the plane through its starting point that faces along the
				// camera's forward axis.
				case GizmoConstraint.Unconstrained:
					newPosition = MoveAlongPlane(_dragStartCenterWorldPoint, cameraDirection, ray);
					break;

				case GizmoConstraint.X:
					newPosition = MoveAlongAxis(_dragStartCenterWorldPoint, Vector3.right, cameraDirection, ray);
					break;

				case GizmoConstraint.Y:
					newPosition = MoveAlongAxis(_dragStartCenterWorldPoint, Vector3.up, cameraDirection, ray);
					break;

				case GizmoConstraint.Z:
					newPosition = MoveAlongAxis(_dragStartCenterWorldPoint, Vector3.forward, cameraDirection, ray);
					break;

				// Each two-axis plane uses the world axis it leaves out as its normal, e.g. YZ
				// uses right (X).
				case GizmoConstraint.YZ:
					newPosition = MoveAlongPlane(_dragStartCenterWorldPoint, Vector3.right, ray);
					break;

				case GizmoConstraint.ZX:
					newPosition = MoveAlongPlane(_dragStartCenterWorldPoint, Vector3.up, ray);
					break;

				case GizmoConstraint.XY:
					newPosition = MoveAlongPlane(_dragStartCenterWorldPoint, Vector3.forward, ray);
					break;
			}

			// A null result leaves the preview where it is and raises no event for this step.
			if (newPosition != null)
			{
				SetPreviewPositionValue(newPosition.Value);

				// A subscriber that throws is logged, and the drag carries on with the next
				// pointer event.
				try
				{
					OnTranslationUpdate?.Invoke(new TranslationUpdatedEventArgs(newPosition.Value));
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}

		protected override void GenericEndDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
		{
		}

		/// <summary>
		/// Hover changes nothing; state is set only on pointer down, up and leave.
		/// </summary>
		protected override void GenericPointerEnter3D(GizmoConstraint constraint, PointerInfo pointerInfo)
		{
		}

		/// <summary>
		/// Same reset as pointer up, so parts do not stay disabled or lit when the pointer leaves
		/// mid-press.
		/// </summary>
		protected override void GenericPointerLeave3D(GizmoConstraint constraint, PointerInfo pointerInfo)
		{
			foreach (var part in _gizmoParts)
			{
				part.Interactable = true;
				part.IsHighlighted = false;
			}
		}

		/// <summary>
		/// Unknown active constraints throw, as in GenericDrag3D.
		/// </summary>
		private static bool GetInteractableDuringDragging(GizmoConstraint activeConstraint, GizmoConstraint gizmoConstraint)
		{
			switch (activeConstraint)
			{
				default:
					throw new ArgumentOutOfRangeException(nameof(activeConstraint), activeConstraint, null);

				case GizmoConstraint.Unconstrained:
					return true;

				case GizmoConstraint.X:
				case GizmoConstraint.Y:
				case GizmoConstraint.Z:
					return activeConstraint == gizmoConstraint;

				case GizmoConstraint.YZ:
					return gizmoConstraint == GizmoConstraint.Y
					    || gizmoConstraint == GizmoConstraint.Z
					    || gizmoConstraint == GizmoConstraint.YZ;

				case GizmoConstraint.ZX:
					return gizmoConstraint == GizmoConstraint.Z
					    || gizmoConstraint == GizmoConstraint.X
					    || gizmoConstraint == GizmoConstraint.ZX;

				case GizmoConstraint.XY:
					return gizmoConstraint == GizmoConstraint.X
					    || gizmoConstraint == GizmoConstraint.Y
					    || gizmoConstraint == GizmoConstraint.XY;
			}
		}

		/// <summary>
		/// Only a wrapper: the plane passes through planeOrigin with normal planeNormal, and a null
		/// intersection is returned unchanged.
		/// </summary>
		private static Vector3? MoveAlongPlane(Vector3 planeOrigin, Vector3 planeNormal, Ray ray)
		{
			return IntersectRayPlane(ray, planeOrigin, planeNormal);
		}

		/// <summary>
		/// The axis must be unit length, because the final projection multiplies by the axis
		/// without dividing by its squared length; the callers pass right, up or forward.
		/// </summary>
		private static Vector3? MoveAlongAxis(Vector3 origin, Vector3 axis, Vector3 cameraDirection, Ray ray)
		{
			// ax = normalize(axis × cameraDirection)  (can't be exactly parallel)
			var ax = Vector3.Cross(axis, cameraDirection);
			// Only an axis that lines up with the view gives a cross product this small; null then
			// means no move for this step.
			if (ax.magnitude < Mathf.Epsilon)
				return null;

			// pn is perpendicular to both the axis and ax, so its plane contains the axis and
			// faces the camera as closely as a plane through that axis can.
			ax = ax.normalized;

			// pn = axis × ax  (är ortogonal mot axis)
			var pn = Vector3.Cross(axis, ax);
			
			// Exact ray–plane hit point
			var hit = IntersectRayPlane(ray, origin, pn);
			// When the ray has no hit on that plane, the step gives no position.
			if (hit == null)
				return null;

			// Projicera till linjen (säkerställer exakt constraint även vid numerikdrift)
			return origin + Vector3.Dot(hit.Value - origin, axis) * axis;
		}
	}
}
