/*
 * Shows a scale gizmo with a center handle and three axis handles, turns pointer drags on them
 * into scale factors, and publishes each factor through OnScaleUpdate. InstantiateGizmoParts
 * builds the four parts, and each axis is drawn by a ScaleGizmoPartMeshSet whose shaft and cube
 * knob are rebuilt when its length ratio changes. Pointer down highlights the pressed part, or
 * every part when the center is pressed. Begin-drag records the starting pointer and
 * axis-projection state that GenericDrag3D compares against. Pointer up, end-drag and leave
 * restore every part and every axis length. A center drag scales uniformly from screen movement;
 * an axis drag scales one component from the pointer's position along that world axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static MilaBex.UI.Component.EventSystem3D;
using UnityEngine;

namespace MilaBex.UI.View
{
    public sealed class GizmoScaleTransform : GizmoTransformBase
    {
        /// <summary>
        /// The same four parts that are handed to the base list, kept here so pointer handlers can
        /// restyle them without knowing the base list.
        /// </summary>
        private readonly List<GizmoPartViewModel> _gizmoParts = new List<GizmoPartViewModel>();
        /// <summary>
        /// Holds the three rebuildable axis meshes; it is null until InstantiateGizmoParts runs,
        /// which is why drag and reset code check it first.
        /// </summary>
        private AxisMeshSet _axisMeshSet;

        /// <summary>
        /// Number of segments around the shaft cylinder; each segment contributes two vertices and
        /// two triangles.
        /// </summary>
        private const int numDivision = 24;
        /// <summary>
        /// World length of one axis at ratio 1 before the base transform scale, used only to
        /// measure the gizmo's on-screen size; it equals the knob's near face at ratio 1 (0.875 -
        /// 0.075 = 0.8).
        /// </summary>
        private const float baseLength = 0.8f;
        private const float knobSize = 0.15f;
        private const float shaftRadius = 0.01f;
        /// <summary>
        /// Resting scale of the axis parts and the rest value of the uniform ratio, so a center
        /// drag with no movement yields ratio 1.
        /// </summary>
        private const float constrainedScaleSize = 1.0f;

        /// <summary>
        /// Drag-start state is written by GenericBeginDrag3D and only read by later drag calls, so
        /// begin-drag must run before GenericDrag3D.
        /// </summary>
        private Vector3 _dragStartScale;
        private Vector2 _dragStartMouseScreenPoint;
        private Vector3 _dragStartCenterWorldPoint;
        private float _dragStartKnobPositionAlongAxis;
        /// <summary>
        /// Null for a center drag, or when the start pointer could not be projected onto the axis;
        /// ScaleAlongAxis then emits nothing for the whole drag.
        /// </summary>
        private float? _dragStartMousePositionAlongAxis;

        /// <summary>
        /// Knob center along the shaft at length ratio 1, shared by the mesh builder and the
        /// axis-drag math so the visible knob and the drag reference point agree.
        /// </summary>
        private static float s_defaultKnobPosition = 0.875f;

        /// <summary>
        /// Raised on every drag step that produces a scale; the value is a factor relative to the
        /// drag start, not an absolute scale.
        /// </summary>
        public event Action<ScaleUpdatedEventArgs> OnScaleUpdate;

        public GizmoScaleTransform()
        {
            BaseSize = 0.07f;
        }

        /// <summary>
        /// Builds the center part and one part per axis, then appends all four to the base-provided
        /// list in the order center, X, Y, Z.
        /// </summary>
        protected override void InstantiateGizmoParts(BindableResources resources, IList<GizmoPartViewModel> gizmoParts)
        {
            _axisMeshSet = new AxisMeshSet(resources);

            // The center uses its own mesh and the unconstrained material set, with the transform
            // rotated 90 degrees about X.
            var centerPart = new GizmoPartViewModel(
                resources,
                GizmoConstraint.Unconstrained,
                new GizmoPartLocalTransform(Vector3.zero, Quaternion.Euler(90f, 0f, 0f), Vector3.one, false),
                GetScaleCenterMeshSet(resources),
                GetUnconstrainedMaterialSet(resources, true)
            );

            // The axis meshes extend along local +Z; Euler(0, 90, 0) turns that toward world +X,
            // and the Y and Z parts below use -90 about X and no rotation to face +Y and +Z.
            var xPart = new GizmoPartViewModel(
                resources,
                GizmoConstraint.X,
                new GizmoPartLocalTransform(Vector3.zero, Quaternion.Euler(0f, 90f, 0f), Vector3.one * constrainedScaleSize, false),
                _axisMeshSet.x,
                GetXMaterialSet(resources)
            );

            var yPart = new GizmoPartViewModel(
                resources,
                GizmoConstraint.Y,
                new GizmoPartLocalTransform(Vector3.zero, Quaternion.Euler(-90f, 0f, 0f), Vector3.one * constrainedScaleSize, false),
                _axisMeshSet.y,
                GetYMaterialSet(resources)
            );

            var zPart = new GizmoPartViewModel(
                resources,
                GizmoConstraint.Z,
                new GizmoPartLocalTransform(Vector3.zero, Quaternion.Euler(0f, 0f, 0f), Vector3.one * constrainedScaleSize, false),
                _axisMeshSet.z,
                GetZMaterialSet(resources)
            );

            // Each mesh set starts at ratio 0, so these calls actually rebuild the shafts to full
            // length rather than being skipped as unchanged.
            _axisMeshSet.x.SetLengthRatio(1f);
            _axisMeshSet.y.SetLengthRatio(1f);
            _axisMeshSet.z.SetLengthRatio(1f);

            _gizmoParts.Add(centerPart);
            _gizmoParts.Add(xPart);
            _gizmoParts.Add(yPart);
            _gizmoParts.Add(zPart);
            foreach (var part in _gizmoParts)
            {
                gizmoParts.Add(part);
            }
        }

        /// <summary>
        /// Pressing an axis leaves only that axis interactable and highlighted; pressing the center
        /// (Unconstrained) makes all four both interactable and highlighted.
        /// </summary>
        protected override void GenericPointerDown3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            foreach (var gizmoPart in _gizmoParts)
            {
                gizmoPart.Interactable = GetInteractableDuringDragging(constraint, gizmoPart.Constraint);
                gizmoPart.IsHighlighted = GetInteractableDuringDragging(constraint, gizmoPart.Constraint);
            }
        }

        /// <summary>
        /// Pointer up, end-drag and leave all reset, so a stretched axis or dimmed part never
        /// outlives the gesture whichever way it ends.
        /// </summary>
        protected override void GenericPointerUp3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            ResetGizmoPartState();
            ResetAxisLength();
        }

        /// <summary>
        /// Every scale the drag emits is computed from this snapshot, so pointer drift during the
        /// drag does not accumulate error.
        /// </summary>
        protected override void GenericBeginDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            // Starting from one makes emitted values pure factors, e.g. (1.5, 1, 1) for a 50%
            // stretch on X.
            _dragStartScale = Vector3.one;
            _dragStartMouseScreenPoint = pointerInfo.mousePosition;
            _dragStartCenterWorldPoint = GizmoPositionValue;
            // The reference distance for axis ratios is where the knob sits at drag start: with a
            // base transform scale of 2 this is 0.875 * 2 = 1.75 world units.
            _dragStartKnobPositionAlongAxis = s_defaultKnobPosition * (GetBaseTransformScale() ?? 1.0f);

            switch (constraint)
            {
                case GizmoConstraint.Unconstrained:
                    _dragStartMousePositionAlongAxis = null;
                    break;

                case GizmoConstraint.X:
                    // Projects the start ray onto the chosen world axis through the gizmo center;
                    // later positions along the same axis are measured against this value.
                    _dragStartMousePositionAlongAxis = GetPositionAlongAxis(
                        _dragStartCenterWorldPoint,
                        Vector3.right,
                        pointerInfo.cameraRotation * Vector3.forward,
                        pointerInfo.ray
                    );
                    break;

                case GizmoConstraint.Y:
                    _dragStartMousePositionAlongAxis = GetPositionAlongAxis(
                        _dragStartCenterWorldPoint,
                        Vector3.up,
                        pointerInfo.cameraRotation * Vector3.forward,
                        pointerInfo.ray
                    );
                    break;

                case GizmoConstraint.Z:
                    _dragStartMousePositionAlongAxis = GetPositionAlongAxis(
                        _dragStartCenterWorldPoint,
                        Vector3.forward,
                        pointerInfo.cameraRotation * Vector3.forward,
                        pointerInfo.ray
                    );
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(constraint), constraint, null);
            }
        }

        /// <summary>
        /// Converts the current pointer into a scale: screen distance for the center, axis
        /// projection for X, Y or Z. The axis meshes are stretched to match, and the result is
        /// emitted only when one was computed.
        /// </summary>
        protected override void GenericDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            Vector3? scale = null;
            switch (constraint)
            {
                case GizmoConstraint.Unconstrained:
                    // Screen movement is measured from the press point, not from the previous
                    // frame, so the ratio depends only on where the pointer is now.
                    var screenMove = pointerInfo.mousePosition - _dragStartMouseScreenPoint;
                    var standardSizeOfGizmo = (
                        GetStandardSizeOfGizmoOnScreen(
                            pointerInfo.cameraRotation,
                            pointerInfo.cameraMatrix,
                            pointerInfo.viewportSize,
                            _dragStartCenterWorldPoint,
                            GetBaseTransformScale() ?? 1.0f
                        )
                    );
                    // Worked example: if one axis measures 100 pixels on screen and the pointer
                    // moved 30 right and 20 up, ratio = 1 + 50 / 100 = 1.5; moving left or down
                    // shrinks the scale and can pass through zero.
                    var ratio =  constrainedScaleSize + (screenMove.x + screenMove.y) / standardSizeOfGizmo;
                    if (_axisMeshSet != null)
                    {
                        _axisMeshSet.x.SetLengthRatio(ratio);
                        _axisMeshSet.y.SetLengthRatio(ratio);
                        _axisMeshSet.z.SetLengthRatio(ratio);
                    }
                    // All three axes get the same ratio, so the uniform result is (1.5, 1.5, 1.5)
                    // in the example above.
                    scale = _dragStartScale * ratio;
                    break;

                case GizmoConstraint.X:
                case GizmoConstraint.Y:
                case GizmoConstraint.Z:
                    scale = ScaleAlongAxis(pointerInfo.cameraRotation, pointerInfo.ray, constraint);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(constraint), constraint, null);
            }

            // A null scale comes from an axis drag whose projection failed; that step is silently
            // skipped.
            if (scale != null)
            {
                // Exceptions from subscribers are logged, not rethrown, so a faulty handler cannot
                // break the pointer event flow.
                try
                {
                    OnScaleUpdate?.Invoke(new ScaleUpdatedEventArgs(scale.Value));
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        protected override void GenericEndDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            ResetGizmoPartState();
            ResetAxisLength();
        }

        protected override void GenericPointerEnter3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            // do nothing
        }

        /// <summary>
        /// Leaving a part resets everything, just as releasing does.
        /// </summary>
        protected override void GenericPointerLeave3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            ResetGizmoPartState();
            ResetAxisLength();
        }

        /// <summary>
        /// Restores the idle look: every part interactable and none highlighted.
        /// </summary>
        private void ResetGizmoPartState()
        {
            foreach (var gizmoPart in _gizmoParts)
            {
                gizmoPart.Interactable = true;
                gizmoPart.IsHighlighted = false;
            }
        }

        /// <summary>
        /// Returns all three shafts to ratio 1; SetLengthRatio skips axes already at that length.
        /// </summary>
        private void ResetAxisLength()
        {
            if (_axisMeshSet != null)
            {
                _axisMeshSet.x.SetLengthRatio(1f);
                _axisMeshSet.y.SetLengthRatio(1f);
                _axisMeshSet.z.SetLengthRatio(1f);
            }
        }

        /// <summary>
        /// Returns the new scale for a single-axis drag and stretches that axis's mesh to the same
        /// ratio, or returns null if either projection is missing or the meshes are not built.
        /// </summary>
        private Vector3? ScaleAlongAxis(Quaternion cameraRotation, Ray ray, GizmoConstraint constraint)
        {
            Vector3 axisDirection;
            switch (constraint) {
                case GizmoConstraint.X: axisDirection = Vector3.right; break;
                case GizmoConstraint.Y: axisDirection = Vector3.up; break;
                case GizmoConstraint.Z: axisDirection = Vector3.forward; break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(constraint), constraint, null);
            }

            var positionAlongAxis = GetPositionAlongAxis(
                _dragStartCenterWorldPoint,
                axisDirection,
                cameraRotation*Vector3.forward,
                ray
            );
            // Any of these being null means there is no reliable reference, so the caller emits no
            // update for this step.
            if (
                positionAlongAxis == null
                || _dragStartMousePositionAlongAxis == null
                || _axisMeshSet == null
            ) {
                return null;
            }

            // Worked example: with the knob start at 1.75 and the pointer now 0.875 farther along
            // the axis than at press time, ratio = 1 + 0.875 / 1.75 = 1.5, as if the knob had been
            // dragged to 2.625.
            var ratio = 1.0f + (positionAlongAxis.Value - _dragStartMousePositionAlongAxis.Value) / _dragStartKnobPositionAlongAxis;
            switch (constraint)
            {
                case GizmoConstraint.X:
                    _axisMeshSet.x.SetLengthRatio(ratio);
                    return new Vector3(
                        _dragStartScale.x * ratio,
                        _dragStartScale.y,
                        _dragStartScale.z
                    );
                case GizmoConstraint.Y:
                    _axisMeshSet.y.SetLengthRatio(ratio);
                    return new Vector3(
                        _dragStartScale.x,
                        _dragStartScale.y * ratio,
                        _dragStartScale.z
                    );
                case GizmoConstraint.Z:
                    _axisMeshSet.z.SetLengthRatio(ratio);
                    return new Vector3(
                        _dragStartScale.x,
                        _dragStartScale.y,
                        _dragStartScale.z * ratio
                    );
                default:
                    throw new ArgumentOutOfRangeException(nameof(constraint), constraint, null);
            }
        }

        /// <summary>
        /// Measures, in viewport units, how long one axis of length baseTransformScale * baseLength
        /// looks on screen. It uses a direction perpendicular to the camera's view direction, so
        /// the length is not shortened by perspective foreshortening along the view direction.
        /// </summary>
        private static float GetStandardSizeOfGizmoOnScreen(
            Quaternion cameraRotation,
            Matrix4x4 cameraMatrix,
            Vector2 viewportSize,
            Vector3 worldCenterPosition,
            float baseTransformScale
        ) {
            var cameraDirection = cameraRotation * Vector3.forward;
            // Each cross product is perpendicular to the view direction; at most one of the three
            // can vanish for a nonzero camera direction, so the first that does not vanish is
            // used.
            var xAxis = Vector3.Cross(cameraDirection, Vector3.right);
            var yAxis = Vector3.Cross(cameraDirection, Vector3.up);
            var zAxis = Vector3.Cross(cameraDirection, Vector3.forward);
            // When looking straight down world X the first cross is zero and the Y-based one is
            // used instead.
            if (xAxis.magnitude > Mathf.Epsilon)
            {
                return (
                    GetStandardSizeOfGizmoOnScreenAux(cameraMatrix, viewportSize, worldCenterPosition, xAxis.normalized, baseTransformScale)
                );
            }
            if (yAxis.magnitude > Mathf.Epsilon)
            {
                return (
                    GetStandardSizeOfGizmoOnScreenAux(cameraMatrix, viewportSize, worldCenterPosition, yAxis.normalized, baseTransformScale)
                );
            }
            if (zAxis.magnitude > Mathf.Epsilon)
            {
                return (
                    GetStandardSizeOfGizmoOnScreenAux(cameraMatrix, viewportSize, worldCenterPosition, zAxis.normalized, baseTransformScale)
                );
            }

            // Only reached when the camera direction itself is near zero; returning 1 keeps the
            // caller's division finite.
            return 1.0f;
        }

        /// <summary>
        /// Projects the gizmo center and the end of a baseLength segment along worldDirection, then
        /// measures the distance between the two projected points.
        /// </summary>
        private static float GetStandardSizeOfGizmoOnScreenAux(
            Matrix4x4 cameraMatrix,
            Vector2 viewportSize,
            Vector3 worldCenterPosition,
            Vector3 worldDirection,
            float baseTransformScale
        ) {
            var screenCenter = (Vector2)cameraMatrix.MultiplyPoint(worldCenterPosition);
            var screenAxisEnd = (Vector2)cameraMatrix.MultiplyPoint(
                worldCenterPosition + worldDirection * baseTransformScale * baseLength
            );
            // Halving and multiplying by viewportSize makes a projected span of 2 equal the full
            // viewport width or height, turning the difference into viewport-sized units per
            // component.
            return ((screenCenter - screenAxisEnd) * 0.5f * viewportSize).magnitude;
        }

        /// <summary>
        /// A part stays active while dragging only if it is the dragged part, or if the center is
        /// being dragged.
        /// </summary>
        private static bool GetInteractableDuringDragging(GizmoConstraint activeConstraint, GizmoConstraint gizmoConstraint)
        {
            return activeConstraint == gizmoConstraint || activeConstraint == GizmoConstraint.Unconstrained;
        }

        /// <summary>
        /// Returns the signed distance from origin along axis to the point where the ray meets a
        /// plane that contains the axis and faces the camera as directly as possible. Returns null
        /// for a zero axis, for an axis parallel to the view direction, or when IntersectRayPlane
        /// yields no point.
        /// </summary>
        private static float? GetPositionAlongAxis(Vector3 origin, Vector3 axis, Vector3 cameraDirection, Ray ray)
        {
            if (axis.magnitude < Mathf.Epsilon)
            {
                return null;
            }

            axis = axis.normalized;
            // This direction is perpendicular to both the axis and the view; it is zero when
            // looking straight along the axis, where no usable plane exists.
            var mouseMoveDirection = Vector3.Cross(axis, cameraDirection);
            if (mouseMoveDirection.magnitude < Mathf.Epsilon)
            {
                return null;
            }

            mouseMoveDirection = mouseMoveDirection.normalized;
            // The normal is perpendicular to the axis and to the sideways direction, so the plane
            // contains the axis and is tilted toward the camera.
            var normal = Vector3.Cross(axis, mouseMoveDirection);
            var intersection = IntersectRayPlane(ray, origin, normal);
            if (intersection == null)
            {
                return null;
            }

            // Only the component along the axis is kept, so sideways pointer motion within the
            // plane does not change the result.
            return Vector3.Dot(intersection.Value - origin, axis);
        }

        /// <summary>
        /// Payload of OnScaleUpdate carrying the factor computed for one drag step.
        /// </summary>
        public sealed class ScaleUpdatedEventArgs
        {
            public readonly Vector3 scale;
            public ScaleUpdatedEventArgs(Vector3 scale)
            {
                this.scale = scale;
            }
        }

        /// <summary>
        /// Renderer mesh for one axis: a thin cylinder from the origin to the knob center along
        /// local Z, plus a cube knob, regenerated whenever the length ratio changes. The collider
        /// mesh goes to the base unchanged.
        /// </summary>
        private sealed class ScaleGizmoPartMeshSet : GizmoPartMeshSetBase
        {
            /// <summary>
            /// Twelve triangles (six faces) over the eight knob corners, where 0 to 3 are the near
            /// face and 4 to 7 the far face; the offsets are added to the first knob vertex index.
            /// </summary>
            private static readonly int[] s_cubeIndexOffsets =
            {
                1, 0, 2, 2, 0, 3,
                0, 1, 5, 0, 5, 4,
                1, 2, 6, 1, 6, 5,
                2, 3, 7, 2, 7, 6,
                3, 0, 4, 3, 4, 7,
                4, 5, 7, 5, 6, 7,
            };
            
            /// <summary>
            /// Length multiplier applied to s_defaultKnobPosition; a negative value places the knob
            /// behind the origin.
            /// </summary>
            private float _lengthRatio;

            private readonly List<Vector3> _vertices;
            private readonly List<int> _triangles;
            private readonly Mesh _rendererMesh;
            public override Mesh RendererMesh { get { return _rendererMesh; } }


            /// <summary>
            /// The vertex and triangle lists are reused on every rebuild to avoid reallocating
            /// them.
            /// </summary>
            public ScaleGizmoPartMeshSet(BindableResources resources, Mesh colliderMesh) : base(resources, colliderMesh)
            {
                // Starting at 0 builds a zero-length shaft here and makes the first
                // SetLengthRatio(1f) a real change.
                _lengthRatio = 0f;
                _rendererMesh = new Mesh();
                _vertices = new List<Vector3>();
                _triangles = new List<int>();
                UpdateRendererMesh();
            }

            public void SetLengthRatio(float newLength)
            {
                // Nearly equal ratios are skipped, so repeated calls during a still drag do not
                // rebuild the mesh.
                if (Mathf.Approximately(_lengthRatio, newLength))
                {
                    return;
                }
                _lengthRatio = newLength;
                UpdateRendererMesh();
            }

            /// <summary>
            /// Rebuilds the vertices and triangles from _lengthRatio, then recomputes bounds and
            /// normals. At ratio 1 the knob center is at 0.875 and the cube spans 0.8 to 0.95; the
            /// result has 56 vertices and 60 triangles.
            /// </summary>
            private void UpdateRendererMesh()
            {
                if (_rendererMesh == null)
                {
                    return;
                }

                // A ratio of 2 moves the knob to 1.75, and a ratio of -1 moves it to -0.875.
                var knobCenter = s_defaultKnobPosition * _lengthRatio;
                var isReverse = knobCenter < 0.0f;
                // The knob stays centred on knobCenter; when the shaft points backwards the
                // half-size offsets flip sign so knobNearEnd stays nearer the origin than
                // knobFarEnd.
                var knobNearEnd = knobCenter + (-0.5f * knobSize) * (isReverse ? -1.0f : 1.0f);
                var knobFarEnd = knobCenter + 0.5f * knobSize * (isReverse ? -1.0f : 1.0f);

                // Vertex 2i lies on the ring at z 0 and vertex 2i + 1 on the ring at the knob
                // center, which is the layout the index formulas below rely on.
                _vertices.Clear();
                _triangles.Clear();
                for (var i = 0; i < numDivision; i++)
                {
                    var angle = 2.0f * Mathf.PI * i / numDivision;
                    var x = Mathf.Cos(angle) * shaftRadius;
                    var y = Mathf.Sin(angle) * shaftRadius;
                    _vertices.Add(new Vector3(x, y, 0.0f));
                    _vertices.Add(new Vector3(x, y, knobCenter));
                }
                for (var i = 0; i < numDivision; i++)
                {
                    // The modulo wraps the last segment back to the first: for i = 23 the indices
                    // are 47, 46, 0 and 1, 47, 0, which closes the cylinder.
                    _triangles.Add((i * 2 + 1) % (numDivision * 2));
                    _triangles.Add((i * 2 + 0) % (numDivision * 2));
                    _triangles.Add((i * 2 + 2) % (numDivision * 2));
                    _triangles.Add((i * 2 + 3) % (numDivision * 2));
                    _triangles.Add((i * 2 + 1) % (numDivision * 2));
                    _triangles.Add((i * 2 + 2) % (numDivision * 2));
                }

                // Knob vertices start at index numDivision * 2 = 48, right after the shaft rings.
                var d = knobSize * 0.5f;
                _vertices.Add(new Vector3(d, d, knobNearEnd));
                _vertices.Add(new Vector3(-d, d, knobNearEnd));
                _vertices.Add(new Vector3(-d, -d, knobNearEnd));
                _vertices.Add(new Vector3(d, -d, knobNearEnd));
                _vertices.Add(new Vector3(d, d, knobFarEnd));
                _vertices.Add(new Vector3(-d, d, knobFarEnd));
                _vertices.Add(new Vector3(-d, -d, knobFarEnd));
                _vertices.Add(new Vector3(d, -d, knobFarEnd));
                // Steps one triangle at a time over the offset table, shifting each offset past
                // the shaft vertices.
                for (var i = 0; i + 2 < s_cubeIndexOffsets.Length; i += 3)
                {
                    _triangles.Add(numDivision * 2 + s_cubeIndexOffsets[i + 0]);
                    _triangles.Add(numDivision * 2 + s_cubeIndexOffsets[i + 1]);
                    _triangles.Add(numDivision * 2 + s_cubeIndexOffsets[i + 2]);
                }

                _rendererMesh.vertices = _vertices.ToArray();
                // A negative ratio mirrors the geometry along Z. Reversing the whole index list
                // flips every triangle's winding, so faces still point outward.
                _rendererMesh.triangles = isReverse ? Enumerable.Reverse(_triangles).ToArray() : _triangles.ToArray();
                // Bounds and normals are recomputed after every rebuild because the extent and
                // winding change with the ratio.
                _rendererMesh.RecalculateBounds();
                _rendererMesh.RecalculateNormals();

                // Notifies listeners of RendererMesh after each rebuild, even though the Mesh
                // object itself stays the same.
                OnPropertyChanged("RendererMesh");
            }

            /// <summary>
            /// Destroys the owned renderer mesh; the collider mesh comes from resources and is not
            /// destroyed here.
            /// </summary>
            public override void Dispose()
            {
                if (_rendererMesh != null)
                {
                    UnityEngine.Object.DestroyImmediate(_rendererMesh);
                }
            }
        }

        /// <summary>
        /// Groups the three axis meshes so drag code can stretch them individually or together.
        /// </summary>
        private sealed class AxisMeshSet
        {
            public readonly ScaleGizmoPartMeshSet x;
            public readonly ScaleGizmoPartMeshSet y;
            public readonly ScaleGizmoPartMeshSet z;

            public AxisMeshSet(BindableResources resources)
            {
                // All three axes share resources.ScaleHitMesh as their collider mesh, while each
                // gets its own renderer mesh.
                x = new ScaleGizmoPartMeshSet(resources, resources.ScaleHitMesh);
                y = new ScaleGizmoPartMeshSet(resources, resources.ScaleHitMesh);
                z = new ScaleGizmoPartMeshSet(resources, resources.ScaleHitMesh);
            }
        }
    }
}
