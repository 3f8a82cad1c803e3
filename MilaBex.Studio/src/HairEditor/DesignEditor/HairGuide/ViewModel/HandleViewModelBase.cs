/*
 * Drives one draggable handle for hull point hullIndex of cylinder control point cylinderIndex on
 * a hair guide. Its world Position is that hull point mapped by _guideOrigin, the head bone matrix
 * times the guide origin. Position is refreshed when the engine reports a skeleton change or a
 * hair guide change for the same transferable. A drag meets the pointer ray with a plane through
 * the handle, takes the hit back into guide space and moves the hull point there. It then issues a
 * command through the abstract methods, whose types derived classes choose. Points are stored as
 * raw plus offset, and a drag rewrites only the offset.
 */
#nullable enable


using System.Linq;
using UnityEngine;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.Component;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.View;
using MilaBex.Studio.Util;
using MilaBex.Studio.View;
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Guide;
using CyveZo.Common.Types;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

using TransformMatrix = CyveZo.Common.Types.TransformMatrix;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel
{
    public abstract class HandleViewModelBase : ViewModel3DBase, Engine.ISkeletonUpdatedEventListener
        , Engine.ITransferableContentUpdatedEventListener
    {
        /// <summary>
        /// Issued once at drag start with the whole new point set. Raw is passed through unchanged
        /// and the offset carries the edit.
        /// </summary>
        protected abstract void IssueMoveHairGuideControlPointCommand(CylinderPointSet cylinderPointSet);

        /// <summary>
        /// Issued for each drag step after the start, with a point set built the same way.
        /// </summary>
        protected abstract void IssueMoveHairGuideControlPointContinueCommand(CylinderPointSet cylinderPointSet);

        public Vector3 Position
        {
            get => _position;
            private set
            {
                _position = value;
                OnPropertyChanged(nameof(Position));
            }
        }

        public bool IsMouseHovering
        {
            get => _isMouseHovering;
            // HandleMaterial is derived from this flag, so both property names are raised.
            private set
            {
                _isMouseHovering = value;
                OnPropertyChanged(nameof(IsMouseHovering));
                OnPropertyChanged(nameof(HandleMaterial));
            }
        }

        public UnityEngine.Material HandleMaterial
        {
            get
            {
                if (!IsMouseHovering)
                {
                    return Resources.GuideHandleNormalMaterial;
                }

                return Resources.GuideHandleHoverMaterial;
            }
        }

        /// <summary>
        /// Registers with the engine for skeleton and hair guide updates. It stays registered until
        /// an update handler finds the path invalid or the cylinder index out of range. Position
        /// starts at zero and UpdateGuideOrigin then sets the real handle location.
        /// </summary>
        public HandleViewModelBase(DesignEditor.ViewModel designEditor
                                   , Common3DViewModel common3d
                                   , Engine.Model engine
                                   , IHairGroupPath hairGroupPath
                                   , int cylinderIndex
                                   , int hullIndex) : base(designEditor.Resources, common3d)
        {
            _designEditor = designEditor;
            this.cylinderIndex = cylinderIndex;
            this.hullIndex = hullIndex;
            this.hairGroupPath = hairGroupPath;

            this.engine = engine;
            this.engine.AddSkeletonUpdatedEventListener(this);
            this.engine.AddTransferableContentUpdatedEventListener(this);

            _cylinderPointSet = this.engine.Context.GetHairGuideCylinderPoint(hairGroupPath, cylinderIndex);
            Position = Vector3.zero;
            UpdateGuideOrigin();
        }

        public void OnPointerEnter3D(PointerInfo pointerInfo)
        {
            IsMouseHovering = true;
        }

        public void OnPointerExit3D(PointerInfo pointerInfo)
        {
            IsMouseHovering = false;
        }

        public void OnBeginDrag3D(PointerInfo pointerInfo)
        {
            var offsettedCylinderPoint = GetOffsettedCylinderPoint(_cylinderPointSet, cylinderIndex);

            Vector3 planeOrigin = _guideOrigin.MultiplyPoint(offsettedCylinderPoint.AngleRadiusInWorld(Vector3.down
                , hullIndex));
            Vector3 planeNormal =
                    _guideOrigin.MultiplyVector(offsettedCylinderPoint.GetPlaneNormal(Vector3.down, hullIndex));

            // Ignores the drag when the plane is nearly edge-on to the view. |dot| < 0.1 means the
            // normal is more than about 84 degrees from the view direction, where the ray meets
            // the plane at a grazing angle.
            if (Mathf.Abs(Vector3.Dot(planeNormal, pointerInfo.cameraRotation * Vector3.forward)) < 0.1f)
            {
                return;
            }

            Vector3? intersection = IntersectRayPlane(pointerInfo.ray, planeOrigin, planeNormal);
            if (intersection != null)
            {
                // The hit goes back into guide space, where the cylinder point is stored, before
                // MoveHullPosition. The mirroring setting is passed to it.
                var intersectionInLocal = _guideOrigin.inverse.MultiplyPoint((Vector3) intersection);
                var movedOffsettedCylinderPoint = offsettedCylinderPoint.MoveHullPosition(Vector3.down
                    , hullIndex, intersectionInLocal, _designEditor.IsMirroring);

                // Keeps raw as read and stores only the moved point minus raw as the new offset.
                // _cylinderPointSet is not changed here; it is reread when the engine reports the
                // hair guide update.
                var cylinderPointSet =
                        new CylinderPointSet
                        {
                                raw = _cylinderPointSet.raw,
                                offset = GetCylinderPointOffset(movedOffsettedCylinderPoint, _cylinderPointSet.raw)
                        };
                IssueMoveHairGuideControlPointCommand(cylinderPointSet);
                Position = (Vector3) intersection;
            }

            return;
        }

        /// <summary>
        /// Same projection as OnBeginDrag3D, but issues the continue command. The plane comes from
        /// _cylinderPointSet, so it follows the handle only as far as engine updates have refreshed
        /// that field.
        /// </summary>
        public void OnDrag3D(PointerInfo pointerInfo)
        {
            var offsettedCylinderPoint = GetOffsettedCylinderPoint(_cylinderPointSet, cylinderIndex);
            Vector3 planeOrigin = _guideOrigin.MultiplyPoint(offsettedCylinderPoint.AngleRadiusInWorld(Vector3.down
                , hullIndex));
            Vector3 planeNormal =
                    _guideOrigin.MultiplyVector(offsettedCylinderPoint.GetPlaneNormal(Vector3.down, hullIndex));

            if (Mathf.Abs(Vector3.Dot(planeNormal, pointerInfo.cameraRotation * Vector3.forward)) < 0.1f)
            {
                return;
            }

            Vector3? intersection = IntersectRayPlane(pointerInfo.ray, planeOrigin, planeNormal);
            if (intersection != null)
            {
                var intersectionInLocal = _guideOrigin.inverse.MultiplyPoint((Vector3) intersection);
                var movedOffsettedCylinderPoint = offsettedCylinderPoint.MoveHullPosition(Vector3.down
                    , hullIndex, intersectionInLocal, _designEditor.IsMirroring);

                var cylinderPointSet =
                        new CylinderPointSet
                        {
                                raw = _cylinderPointSet.raw,
                                offset = GetCylinderPointOffset(movedOffsettedCylinderPoint, _cylinderPointSet.raw)
                        };
                IssueMoveHairGuideControlPointContinueCommand(cylinderPointSet);
                Position = (Vector3) intersection;
            }

            return;
        }

        /// <summary>
        /// If the path no longer resolves, this stops listening to skeleton updates only; the
        /// content handler removes its own listener on the same check. Otherwise the head bone may
        /// have moved, so the origin and Position are recomputed.
        /// </summary>
        public void OnSkeletonUpdated(System.Collections.Generic.IReadOnlyDictionary<string, CyveZo.Common.Types.TransformMatrix> skeleton)
        {
            if (!engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(hairGroupPath)))
            {
                engine.RemoveSkeletonUpdatedEventListener(this);
                return;
            }

            UpdateGuideOrigin();
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (!engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(hairGroupPath)))
            {
                engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            // Skips changes to other transferables and to content types other than the hair guide.
            if (transferableId != hairGroupPath.TransferableId ||
                !type.Match(TransferableContentType.HairGuide))
            {
                return;
            }

            var pointCount = engine.Context.GetCountOfHairGuideCylinderPoint(hairGroupPath);
            // With 3 cylinder points, indices 0 to 2 exist. An index of 3 or more means this
            // handle's point is gone, so it unsubscribes from both sources and keeps its last
            // Position.
            if (cylinderIndex >= pointCount)
            {
                engine.RemoveSkeletonUpdatedEventListener(this);
                engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            _cylinderPointSet = engine.Context.GetHairGuideCylinderPoint(hairGroupPath, cylinderIndex);
            var offsettedCylinderPoint = GetOffsettedCylinderPoint(_cylinderPointSet, cylinderIndex);

            Position = _guideOrigin.MultiplyPoint(offsettedCylinderPoint.AngleRadiusInWorld(Vector3.down, hullIndex));

            // Reads the same point again and sets Position against the current head bone.
            UpdateGuideOrigin();
        }

        /// <summary>
        /// Combines raw and offset into the shown point. Positions add, the quaternion is the raw
        /// one, and hull entries add angle and radius pairwise: raw (0.5, 0.2) plus offset (0.1,
        /// 0.05) gives (0.6, 0.25). For cylinder index 0 the radius is forced to 0. Zip stops at
        /// the shorter hull list.
        /// </summary>
        private static CylinderPoint GetOffsettedCylinderPoint(
                CylinderPointSet cylinderPointSet
                , int cylinderIndex)
        {
            return new CylinderPoint
            {
                    position = cylinderPointSet.raw.position + 1f * cylinderPointSet.offset.position
                    , quaternion = cylinderPointSet.raw.quaternion
                    , hull =  cylinderPointSet.raw.hull.Zip(cylinderPointSet.offset.hull, (arg1, arg2) => new CyveZo.Common.SpecificTypes.AngleRadius
                                                   {
                                                           angle = arg1.angle + arg2.angle,
                                                           radius = cylinderIndex == 0 ? 0.0f : (arg1.radius + arg2.radius),
                                                   }).ToList()
            };
        }

        /// <summary>
        /// Inverse of GetOffsettedCylinderPoint: subtracting raw gives the offset. A moved hull
        /// entry (0.7, 0.3) over raw (0.5, 0.2) gives offset (0.2, 0.1). The factor 1 matches the
        /// one used when adding, so position round-trips exactly.
        /// </summary>
        private static CylinderPoint GetCylinderPointOffset(
                CylinderPoint offsetted
                , CylinderPoint raw)
        {
            return new CylinderPoint
            {
                    position = (offsetted.position - raw.position) / 1f,
                    quaternion = offsetted.quaternion,
                    hull = offsetted.hull.Zip(raw.hull, (arg1, arg2) => new CyveZo.Common.SpecificTypes.AngleRadius
                    {
                            angle = arg1.angle - arg2.angle,
                            radius = arg1.radius - arg2.radius,
                    }).ToList()
            };
        }

        /// <summary>
        /// Recomputes the guide-to-world matrix as head bone times guide origin, so guide-space
        /// points follow the head. It then rereads this handle's point set and sets Position from
        /// it.
        /// </summary>
        private void UpdateGuideOrigin()
        {
            _rootBone = HairBaseTransformUtil.GetHeadBone(engine.Skeleton);
            _guideOrigin = _rootBone * engine.Context.GetHairGuideOrigin(hairGroupPath);

            _cylinderPointSet = engine.Context.GetHairGuideCylinderPoint(hairGroupPath, cylinderIndex);
            var offsettedCylinderPoint = GetOffsettedCylinderPoint(_cylinderPointSet, cylinderIndex);

            Position = _guideOrigin.MultiplyPoint(offsettedCylinderPoint.AngleRadiusInWorld(Vector3.down, hullIndex));
        }

        /// <summary>
        /// Solves origin + t·direction on the plane, with t = dot(planeOrigin − origin, normal) /
        /// dot(direction, normal), and returns null when the ray is parallel. A negative t is kept.
        /// Example: origin (0,0,0), direction (0,0,1) and plane point (0,0,5) with normal (0,0,1)
        /// give t = 5 and (0,0,5).
        /// </summary>
        private static Vector3? IntersectRayPlane(Ray ray, Vector3 planeOrigin, Vector3 planeNormal)
        {
            var cosTheta = Vector3.Dot(ray.direction, planeNormal);
            if (Mathf.Approximately(cosTheta, 0.0f))
            {
                return null;
            }

            var length = Vector3.Dot(planeOrigin - ray.origin, planeNormal) / cosTheta;
            return ray.origin + length * ray.direction;
        }

        protected readonly DesignEditor.ViewModel _designEditor;
        protected readonly Engine.Model engine;

        public readonly IHairGroupPath hairGroupPath;
        public readonly int cylinderIndex;
        public readonly int hullIndex;

        private Matrix4x4 _rootBone;
        /// <summary>
        /// Maps guide space to world space; its inverse takes drag hits back.
        /// </summary>
        private Matrix4x4 _guideOrigin;
        /// <summary>
        /// Last raw and offset read from the engine for cylinderIndex.
        /// </summary>
        private CylinderPointSet _cylinderPointSet;
        private Vector3 _position;
        private bool _isMouseHovering;
    }
}
