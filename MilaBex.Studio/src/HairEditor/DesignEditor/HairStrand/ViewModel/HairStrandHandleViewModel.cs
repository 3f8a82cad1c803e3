/*
 * Represents one control point of a brush hair strand as a draggable sphere handle in 3D and keeps
 * its world position in step with the engine. On skeleton and strand-content updates it rebuilds
 * the guide frame (head bone times the hair group's guide origin) and maps the stored guide-local
 * point through it. Dragging casts the pointer ray against the mode's hair guide colliders and
 * turns the nearest hit into a guide-local control point. Drag start sends a move command, and
 * each later drag step sends a continue command. With mirroring on, a ray reflected across the
 * guide-local X axis moves the opposite point in the same command.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.Mode.ViewModel;
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Model = MilaBex.Studio.Engine.Model;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel
{
    public sealed class HairStrandHandleViewModel : ViewModel3DBase, ISkeletonUpdatedEventListener, ITransferableContentUpdatedEventListener
    {
        private readonly DesignEditor.ViewModel _designEditor;
        private readonly Engine.Model _engine;
        private readonly ModeViewModelBase _mode;
        public readonly BrushHairStrandPath hairStrandPath;
        public readonly int pointIndex;

        /// <summary>
        /// Head bone matrix cached from the skeleton. It is combined with the group's guide origin
        /// to map between world and guide-local space, and it is refreshed only while the point is
        /// still alive.
        /// </summary>
        private Matrix4x4 _rootBone;
        
        private Vector3 _position;
        public Vector3 Position
        {
            get { return _position; }
            private set { _position = value; OnPropertyChanged("Position"); }
        }

        private bool _isMouseHovering;
        public bool IsMouseHovering
        {
            get { return _isMouseHovering; }
            private set { _isMouseHovering = value; OnPropertyChanged("IsMouseHovering"); OnPropertyChanged("HandleMaterial"); }
        }
        
        /// <summary>
        /// IsMouseHovering's setter also raises a change notification for this property, so the
        /// view swaps the material whenever hover state changes.
        /// </summary>
        public UnityEngine.Material HandleMaterial
        {
            get
            {
                if (!IsMouseHovering)
                {
                    return Resources.AxisSphereNormalMaterial;
                }
                else
                {
                    return Resources.AxisSphereHoverMaterial;                    
                }
            }
        }

        /// <summary>
        /// Listeners are registered before the first position is computed. If the path or index is
        /// already invalid, UpdateGuideOrigin unregisters both listeners and Position stays at
        /// zero.
        /// </summary>
        public HairStrandHandleViewModel(DesignEditor.ViewModel designEditor, Common3DViewModel common3d, Engine.Model engine, ModeViewModelBase mode, BrushHairStrandPath hairStrandPath, int pointIndex)
            : base(designEditor.Resources, common3d)
        {
            _designEditor = designEditor;
            _engine = engine;
            _engine.AddSkeletonUpdatedEventListener(this);
            _engine.AddTransferableContentUpdatedEventListener(this);
            _mode = mode;
            this.hairStrandPath = hairStrandPath;
            this.pointIndex = pointIndex;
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
        
        /// <summary>
        /// Captured at drag start and reused by every OnDrag3D call of the same gesture, so
        /// toggling mirroring mid-drag only takes effect on the next drag.
        /// </summary>
        private bool _isMirroring;
        private bool _isIgnoring;
        
        /// <summary>
        /// Only the start command carries the strand path and point index; continue commands carry
        /// points alone. Ignoring is set when there is no guide hit, no executable context, or the
        /// mirrored ray misses, so no continue command follows a start that was never sent.
        /// </summary>
        public void OnBeginDrag3D(PointerInfo pointerInfo)
        {
            var hitInfo = pointerInfo.hitInfo;
            var controlPoint = PointerInfoToControlPoint(pointerInfo);
            if (!controlPoint.HasValue || !_engine.Context.IsCommandExecutable || !hitInfo.HasValue)
            {
                _isIgnoring = true;
                return;
            }
            _isMirroring = _designEditor.IsMirroring;
            if (_isMirroring)
            {
                var mirroredControlPoint = PointerInfoToMirroredControlPoint(pointerInfo);
                if (mirroredControlPoint.HasValue)
                {
                    _engine.Context.ExecuteSyncCommand(new MoveMirroredBrushHairStrandControlPointCommand(hairStrandPath, pointIndex, controlPoint.Value, mirroredControlPoint.Value));
                    _isIgnoring = false;
                    return;
                }
            }
            else
            {
                _engine.Context.ExecuteSyncCommand(new MoveBrushHairStrandControlPointCommand(hairStrandPath, pointIndex, controlPoint.Value));
                _isIgnoring = false;
                return;
            }
            // Reached only when mirroring is on and the mirrored ray hit no guide collider.
            _isIgnoring = true;
        }

        /// <summary>
        /// A pointer move that misses every guide collider is skipped, which leaves the point where
        /// it was last placed without ending the drag.
        /// </summary>
        public void OnDrag3D(PointerInfo pointerInfo)
        {
            if (_isIgnoring)
            {
                return;
            }
            var controlPoint = PointerInfoToControlPoint(pointerInfo);
            if (!controlPoint.HasValue)
            {
                return;
            }
            if (_isMirroring)
            {
                var mirroredControlPoint = PointerInfoToMirroredControlPoint(pointerInfo);
                if (mirroredControlPoint.HasValue)
                {
                    _engine.Context.ExecuteSyncCommand(new MoveMirroredBrushHairStrandControlPointContinueCommand(controlPoint.Value, mirroredControlPoint.Value));
                }
            }
            else
            {
                _engine.Context.ExecuteSyncCommand(new MoveBrushHairStrandControlPointContinueCommand(controlPoint.Value));
            }
        }
        
        private ControlPoint? PointerInfoToControlPoint(PointerInfo pointerInfo)
        {
            return RayToControlPoint(pointerInfo.ray);
        }

        /// <summary>
        /// The pointer ray is reflected in guide space and then cast like a normal ray, so the
        /// mirrored point lands on the other side of the guide-local X=0 plane.
        /// </summary>
        private ControlPoint? PointerInfoToMirroredControlPoint(PointerInfo pointerInfo)
        {
            var guide = _rootBone * _engine.Context.GetHairGuideOrigin(hairStrandPath.HairGroupPath);
            var guideInverse = guide.inverse;
            return RayToControlPoint(MirrorRayXByGuide(guide, guideInverse, pointerInfo.ray));
        }

        /// <summary>
        /// Point and normal are stored in guide-local space so they follow the head when the
        /// skeleton moves. The UV is copied from the hit unchanged.
        /// </summary>
        private ControlPoint? RayToControlPoint(Ray ray)
        {
            var raycastResult = RaycastToGuide(ray);
            if (!raycastResult.HasValue)
            {
                return null;
            }
            var hit = raycastResult.Value;
            var guide = _rootBone * _engine.Context.GetHairGuideOrigin(hairStrandPath.HairGroupPath);
            var guideInverse = guide.inverse;

            var point = guideInverse.MultiplyPoint(hit.point);
            var normal = guideInverse.MultiplyVector(hit.normal);
            var controlPoint = new ControlPoint
            {
                Point = point,
                Normal = normal,
                Uv = hit.textureCoord,
            };

            return controlPoint;
        }

        /// <summary>
        /// Returns the nearest hit across all colliders, or null if there are no colliders or none
        /// is hit. When distances are equal, the earlier collider wins because later ties are
        /// skipped.
        /// </summary>
        private RaycastHit? RaycastToGuide(Ray ray)
        {
            RaycastHit? guideRaycastHit = null;
            foreach (var hairGuideCollider in _mode.HairGuideColliders)
            {
                if (hairGuideCollider.Raycast(ray, out var hit, float.PositiveInfinity))
                {
                    if (guideRaycastHit.HasValue && hit.distance >= guideRaycastHit.Value.distance)
                    {
                        continue;
                    }

                    guideRaycastHit = hit;
                }
            }

            return guideRaycastHit;
        }

        /// <summary>
        /// Negates X of both origin and direction in guide-local space and maps them back to world.
        /// For example, a guide-local origin (0.1, 0.2, 0.3) with direction (1, 0, 0) becomes
        /// origin (-0.1, 0.2, 0.3) with direction (-1, 0, 0).
        /// </summary>
        private static Ray MirrorRayXByGuide(Matrix4x4 guide, Matrix4x4 guideInverse, Ray ray)
        {
            var guideOrigin = guideInverse.MultiplyPoint(ray.origin);
            var guideDirection = guideInverse.MultiplyVector(ray.direction);

            var origin = guide.MultiplyPoint(new Vector3(-guideOrigin.x, guideOrigin.y, guideOrigin.z));
            var direction = guide.MultiplyVector(new Vector3(-guideDirection.x, guideDirection.y, guideDirection.z));

            return new Ray(origin, direction);
        }

        public void OnSkeletonUpdated(IReadOnlyDictionary<string, TransformMatrix> skeleton)
        {
            UpdateGuideOrigin();
        }

        /// <summary>
        /// Only updates for this strand's transferable whose type matches HairStrand move the
        /// handle.
        /// </summary>
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (transferableId != hairStrandPath.TransferableId || !type.Match(TransferableContentType.HairStrand))
            {
                return;
            }
            if (!CheckAlive())
            {
                return;
            }
            UpdatePosition();
        }

        private void UpdateGuideOrigin()
        {
            if (!CheckAlive())
            {
                return;
            }
            _rootBone = HairBaseTransformUtil.GetHeadBone(_engine.Skeleton);
            UpdatePosition();
        }

        private void UpdatePosition()
        {
            var guide = _rootBone * _engine.Context.GetHairGuideOrigin(hairStrandPath.HairGroupPath);
            var controlPoint = _engine.Context.ExecuteSyncQuery(new GetHairStrandControlPointQuery(hairStrandPath, pointIndex));
            Position = guide.MultiplyPoint(controlPoint.Point);
        }

        /// <summary>
        /// The point is dead once its path is invalid or the strand has no more than pointIndex
        /// points (for example, index 3 with count 3). Both listeners are then removed, so the
        /// handle stops refreshing for good.
        /// </summary>
        private bool CheckAlive()
        {
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(hairStrandPath)) ||
                _engine.Context.ExecuteSyncQuery(new GetHairStrandControlPointCountQuery(hairStrandPath)) <= pointIndex)
            {
                _engine.RemoveSkeletonUpdatedEventListener(this);
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return false;
            }
            return true;
        }
    }
}
