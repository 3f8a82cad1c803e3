/*
 * Base view model for a hair guide in the 3D design editor. It tracks the skeleton's head bone as
 * root, holds the generated guide mesh, and maps pointer hits and gizmo edits into the guide's
 * local space. The constructor registers for skeleton and transferable-content updates, reads the
 * head bone, and generates the mesh only when the group path is valid. Each listener removes
 * itself once the path is found invalid. The gizmo handlers each read the current origin
 * transform, replace one component and issue a SetGuideOriginTransformCommand. OnGizmoUpdateEnded
 * must end each drag, because it clears the cached start values and flushes pending history.
 */
#nullable enable
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using MilaBex.Studio.Engine;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.View;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Model = MilaBex.Studio.Engine.Model;
using Transform = CyveZo.Common.Types.Transform;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel
{
	public abstract class HairGuideViewModel : ViewModel3DBase, ISkeletonUpdatedEventListener, ITransferableContentUpdatedEventListener
	{
		public MilaBex.Studio.HairEditor.DesignEditor.ViewModel DesignEditor { get; }
		public IHairGroupPath HairGroupPath { get; private set; }

		public Matrix4x4 RootBone { get; private set; }
		public UnresolvedMesh GuideMesh { get; private set; }
		public Collider? Collider { get; set; }

		public Vector3 PartOriginGlobalPosition => GetPartOriginPosition();

		protected readonly Engine.Model engine;

		public abstract bool IsBodyInteractable { get; }
		public abstract ReadOnlyObservableCollection<HandleViewModelBase> Handles { get; }

		internal HairGuideViewModel(MilaBex.Studio.HairEditor.DesignEditor.ViewModel designEditor, Common3DViewModel common3d, Engine.Model engine, IHairGroupPath hairGroupPath) : base(designEditor.Resources, common3d)
		{
			this.engine = engine;
			this.DesignEditor = designEditor;
			this.HairGroupPath = hairGroupPath;

			engine.AddSkeletonUpdatedEventListener(this);
			engine.AddTransferableContentUpdatedEventListener(this);

			this.UpdateGuideOrigin();

			// When the path is invalid, GuideMesh is left unset rather than generated.
			var isPathValid =
				engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(hairGroupPath));

			if (isPathValid)
			{
				this.GuideMesh = engine.Context.GenerateHairGroupGuideMesh(hairGroupPath);
			}
		}

		public void OnSkeletonUpdated(IReadOnlyDictionary<string, TransformMatrix> skeleton)
		{
			var isPathValid =
				engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(HairGroupPath));

			// Only the skeleton listener is removed here; the transferable listener removes itself
			// in its own handler.
			if (!isPathValid)
			{
				engine.RemoveSkeletonUpdatedEventListener(this);
				return;
			}

			this.UpdateGuideOrigin();
		}

		public virtual void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
		{
			var isPathValid =
				engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(HairGroupPath));

			if (!isPathValid)
			{
				engine.RemoveTransferableContentUpdatedEventListener(this);
				return;
			}

			// Only HairGuide updates for this transferable pass. Arguments of another type pass
			// too, but HairGuideUpdatedEventArgs must name this exact group path.
			if (transferableId != HairGroupPath.TransferableId) return;
			if (!type.Match(TransferableContentType.HairGuide)) return;
			if (!(
				!(eventArgs is HairGuideUpdatedEventArgs hairGuideType) ||
				Equals(hairGuideType.hairGroupPath, HairGroupPath))) return;

			// The mesh is taken from the event when one was supplied, and regenerated from the
			// engine otherwise.
			this.GuideMesh = (eventArgs as HairGuideUpdatedEventArgs)?.generatedMesh
				       ?? engine.Context.GenerateHairGroupGuideMesh(HairGroupPath);
			this.OnPropertyChanged(nameof(this.GuideMesh));

			// Raised as well because the origin position is computed on read and may have changed
			// with the update.
			this.OnPropertyChanged(nameof(this.PartOriginGlobalPosition));
		}

		/// <summary>
		/// Guide space is RootBone times the guide origin. Its inverse maps the world hit into
		/// guide-local space. MultiplyVector ignores translation, so the normal is only rotated and
		/// scaled. The UV passes through unchanged.
		/// </summary>
		protected HairGuidePoint ConvertHitInfoToHairGuidePoint(HitInfo hitInfo)
		{
			var guide = RootBone * engine.Context.GetHairGuideOrigin(this.HairGroupPath);
			var guideInverse = guide.inverse;
			var position = guideInverse.MultiplyPoint(hitInfo.position);
			var normal = guideInverse.MultiplyVector(hitInfo.normal);
			return new HairGuidePoint(position, normal, hitInfo.uv);
		}

		/// <summary>
		/// Casts the ray mirrored across the guide's local X = 0 plane against the collider that
		/// was hit, with no distance limit. It returns null on a miss, otherwise the mirrored hit
		/// in guide-local space.
		/// </summary>
		protected HairGuidePoint? GetMirroredHairGuidePoint(Ray ray, HitInfo hitInfo)
		{
			var guide = RootBone * engine.Context.GetHairGuideOrigin(this.HairGroupPath);
			var guideInverse = guide.inverse;
			var isHit = hitInfo.collider.Raycast(MirrorRayXByGuide(guide, guideInverse, ray), out var raycastHit, float.PositiveInfinity);
			if (!isHit) return null;
			var position = guideInverse.MultiplyPoint(raycastHit.point);
			var normal = guideInverse.MultiplyVector(raycastHit.normal);
			return new HairGuidePoint(position, normal, raycastHit.textureCoord);
		}

		/// <summary>
		/// For example, a local origin (2, 1, 0) with direction (-1, 0, 0) becomes (-2, 1, 0) with
		/// (1, 0, 0), and both are then mapped back to world space.
		/// </summary>
		private static Ray MirrorRayXByGuide(Matrix4x4 guide, Matrix4x4 guideInverse, Ray ray)
		{
			var position = guideInverse.MultiplyPoint(ray.origin);
			var direction = guideInverse.MultiplyVector(ray.direction);
			var mirroredPosition = guide.MultiplyPoint(new Vector3(-position.x, position.y, position.z));
			var mirrorDirection = guide.MultiplyVector(new Vector3(-direction.x, direction.y, direction.z));
			return new Ray(mirroredPosition, mirrorDirection);
		}

		private void UpdateGuideOrigin()
		{
			this.RootBone = HairBaseTransformUtil.GetHeadBone(engine.Skeleton);
			this.OnPropertyChanged(nameof(this.RootBone));
		}

		private Transform GetGuideOriginTransform()
		{
			return engine.Context.ExecuteSyncQuery(new GetGuideOriginTransformQuery(this.HairGroupPath));
		}

		private Vector3 GetPartOriginPosition()
		{
			var transform = engine.Context.ExecuteSyncQuery(new GetGuideOriginTransformQuery(this.HairGroupPath));
			// The world matrix is the root bone times the origin's local-to-world; only the
			// translation part is kept.
			MatrixUtil.DecomposeTRS(this.RootBone * transform.GetLocalToWorld(), out var position, out _, out _);
			return position;
		}

		private Quaternion GetPartOriginRotation()
		{
			var transform = engine.Context.ExecuteSyncQuery(new GetGuideOriginTransformQuery(this.HairGroupPath));
			MatrixUtil.DecomposeTRS(this.RootBone * transform.GetLocalToWorld(), out _, out var rotation, out _);
			return rotation;
		}

		/// <summary>
		/// Start-of-drag values, captured on a drag's first update and cleared in
		/// OnGizmoUpdateEnded.
		/// </summary>
		private Quaternion? _initialRotation;
		private Matrix4x4? _initialLocalToWorld;

		/// <summary>
		/// The gizmo's world position is converted into root-bone space, and the current rotation
		/// and scale are kept.
		/// </summary>
		public void OnTranslationUpdate(GizmoTranslateTransform.TranslationUpdatedEventArgs eventArgs)
		{
			var transform = this.GetGuideOriginTransform();
			var position = this.RootBone.inverse.MultiplyPoint(eventArgs.globalPosition);
			var rotation = transform.Rotation;
			var scale = transform.Scale;
			var setTransform = new Transform(position, rotation, scale);
			engine.Context.ExecuteSyncCommand(new SetGuideOriginTransformCommand(this.HairGroupPath, setTransform));
		}

		/// <summary>
		/// The first update caches the origin's world rotation. Each update applies the gizmo
		/// rotation to that start value rather than to the latest one, then removes the root bone's
		/// rotation to get the local rotation.
		/// </summary>
		public void OnRotationUpdate(GizmoRotateTransform.RotationUpdatedEventArgs eventArgs)
		{
			var transform = this.GetGuideOriginTransform();

			if (this._initialRotation == null)
			{
				this._initialRotation = this.GetPartOriginRotation();
			}

			var position = transform.Position;
			var rotation = this.RootBone.inverse.rotation * eventArgs.globalRotation * this._initialRotation.Value;
			var scale = transform.Scale;
			var setTransform = new Transform(position, rotation, scale);
			engine.Context.ExecuteSyncCommand(new SetGuideOriginTransformCommand(this.HairGroupPath, setTransform));
		}

		/// <summary>
		/// The cached start world matrix is scaled on the left, along world axes, and then brought
		/// back into root-bone space. Only the scale from that decomposition is used; position and
		/// rotation stay as currently stored.
		/// </summary>
		public void OnScaleUpdate(GizmoScaleTransform.ScaleUpdatedEventArgs eventArgs)
		{
			var transform = this.GetGuideOriginTransform();

			if (this._initialLocalToWorld == null)
			{
				this._initialLocalToWorld = this.RootBone * transform.GetLocalToWorld();
			}

			var position = transform.Position;
			var rotation = transform.Rotation;
			var globalLocalToWorld = Matrix4x4.Scale(eventArgs.scale) * this._initialLocalToWorld.Value;
			MatrixUtil.DecomposeTRS(this.RootBone.inverse * globalLocalToWorld, out _, out _, out var scale);
			var setTransform = new Transform(position, rotation, scale);
			engine.Context.ExecuteSyncCommand(new SetGuideOriginTransformCommand(this.HairGroupPath, setTransform));
		}

		/// <summary>
		/// Without this reset, the next drag would start from the previous drag's cached rotation
		/// or matrix.
		/// </summary>
		public void OnGizmoUpdateEnded(GizmoTransformBase.UpdateEndedEventArgs eventArgs)
		{
			this._initialRotation = null;
			this._initialLocalToWorld = null;
			engine.Context.FlushPendingHistory();
		}

		/// <summary>
		/// Body pointer events from the 3D view, handled by each subclass.
		/// </summary>
		internal abstract void OnBodyPointerClick3D(PointerInfo pointerInfo);
		internal abstract void OnBodyBeginDrag3D(PointerInfo pointerInfo);
		internal abstract void OnBodyDrag3D(PointerInfo pointerInfo);
		internal abstract void OnBodyEndDrag3D(PointerInfo pointerInfo);
	}
}
