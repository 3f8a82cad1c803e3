/*
 * Draws the segment between control point pointIndex and the next one as a thin stretched shape,
 * keeping its position, rotation and scale in step with skeleton and strand-content updates. Both
 * ends are read in guide-local space and mapped to world through the head bone times the group's
 * guide origin. When the path or either end stops existing, the listeners are removed.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using Model = MilaBex.Studio.Engine.Model;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel
{
    public sealed class HairStrandLinkViewModel : ViewModel3DBase, ISkeletonUpdatedEventListener, ITransferableContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        public readonly IHairStrandPath hairStrandPath;
        public readonly int pointIndex;
        private Matrix4x4 _rootBone;
        
        private Vector3 _position;
        public Vector3 Position
        {
            get { return _position; }
            private set { _position = value; OnPropertyChanged("Position"); }
        }

        private Quaternion _rotation;
        public Quaternion Rotation
        {
            get { return _rotation; }
            private set { _rotation = value; OnPropertyChanged("Rotation"); }
        }

        private Vector3 _scale;
        public Vector3 Scale
        {
            get { return _scale; }
            private set { _scale = value; OnPropertyChanged("Scale"); }
        }

        /// <summary>
        /// Registers both listeners, caches the head bone, and then computes the initial transform.
        /// </summary>
        public HairStrandLinkViewModel(BindableResources resources, Common3DViewModel common3d, Engine.Model engine, IHairStrandPath hairStrandPath, int pointIndex)
            : base(resources, common3d)
        {
            _engine = engine;
            _engine.AddSkeletonUpdatedEventListener(this);
            _engine.AddTransferableContentUpdatedEventListener(this);
            this.hairStrandPath = hairStrandPath;
            this.pointIndex = pointIndex;
            Position = Vector3.zero;
            UpdateGuideOrigin();
            UpdatePosition();
        }

        /// <summary>
        /// A skeleton change moves the guide frame, so the head bone is refreshed before both ends
        /// are remapped.
        /// </summary>
        public void OnSkeletonUpdated(IReadOnlyDictionary<string, TransformMatrix> skeleton)
        {
            if (!CheckAlive())
            {
                return;
            }
            UpdateGuideOrigin();
            UpdatePosition();
        }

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
        }
        
        /// <summary>
        /// Centres the shape at the segment midpoint, turns its up axis onto the segment, and sets
        /// the Y scale to half the length with a fixed thin X and Z. For example, ends (0,0,0) and
        /// (0,0.02,0) give position (0,0.01,0), no rotation and scale (0.0004, 0.01, 0.0004).
        /// </summary>
        private void UpdatePosition()
        {
            const float thickness = 0.0004f;
            var guide = _rootBone * _engine.Context.GetHairGuideOrigin(hairStrandPath.HairGroupPath);
            var controlPointWorldStart = guide.MultiplyPoint(_engine.Context.ExecuteSyncQuery(new GetHairStrandControlPointQuery(hairStrandPath, pointIndex)).Point);
            var controlPointWorldEnd = guide.MultiplyPoint(_engine.Context.ExecuteSyncQuery(new GetHairStrandControlPointQuery(hairStrandPath, pointIndex + 1)).Point);
            var diffControlPointWorldLocal = controlPointWorldEnd - controlPointWorldStart;
            Position = (controlPointWorldStart + controlPointWorldEnd) * 0.5f;
            Rotation = Quaternion.FromToRotation(Vector3.up, diffControlPointWorldLocal);
            Scale = new Vector3(thickness, diffControlPointWorldLocal.magnitude * 0.5f, thickness);
        }

        /// <summary>
        /// The next point, pointIndex + 1, must exist, so a strand with 4 points supports links 0
        /// to 2. Failing the check unregisters both listeners.
        /// </summary>
        private bool CheckAlive()
        {
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(hairStrandPath)) ||
                _engine.Context.ExecuteSyncQuery(new GetHairStrandControlPointCountQuery(hairStrandPath)) <= pointIndex + 1)
            {
                _engine.RemoveSkeletonUpdatedEventListener(this);
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return false;
            }
            return true;
        }
    }
}
