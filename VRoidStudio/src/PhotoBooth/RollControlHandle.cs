/*
 * A ring gizmo that rolls a joint about its local X axis. Awake draws a 40-point unit circle in
 * the local YZ plane with the LineRenderer, adds two hidden plane colliders for picking, and
 * prepares an empty wedge mesh. OnPointerDown turns the hit point into a signed angle and stores
 * it with the current angle in Params. Each OnDrag sets Params.Current180Angle to the stored angle
 * plus the drag delta and raises RotationUpdated, while Update redraws the wedge until
 * OnPointerUp. Initialize must run before any pointer event, because Params is null until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
    [RequireComponent(typeof(MeshRenderer))]
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(LineRenderer))]
    class RollControlHandle : PoseGizmoHandle, IPoseSerializer
    {
        public delegate void PositionUpdateHandler(RollControlHandle sender);
        public event PositionUpdateHandler RotationUpdated;

        public delegate void PointerUpHandler(RollControlHandle sender);
        public event PointerUpHandler PointerUpped;

        public delegate void PointerDownHandler(RollControlHandle sender);
        public event PointerDownHandler PointerDowned;

        public delegate void PointerActivatedHandler(PoseGizmoHandle sender);
        /// <summary>
        /// Declared with new, so these hide any base member of the same name; OnPointerActivated
        /// and OnPointerInactivated raise only these.
        /// </summary>
        public new event PointerActivatedHandler PointerActivated;

        public delegate void PointerInactivatedHandler(PoseGizmoHandle sender);
        public new event PointerInactivatedHandler PointerInactivated;

        public delegate void DeserializedHandler(SerializedRollControlHandle value);
        public event DeserializedHandler Deserialized;

        public bool IsEnter { get; private set; } = false;

        public string Name { get; set; }

        /// <summary>
        /// The Unity plane primitive is 10 units square, so this scale makes each collider 2.3
        /// local units wide, reaching 1.15 from the centre, just past the unit-radius ring.
        /// </summary>
        private const float PlaneSize = 0.23f;
        /// <summary>
        /// Ring vertex count; both the ring and the wedge step by 360/39 degrees, so the first and
        /// last ring points coincide.
        /// </summary>
        private const int DivisionsCount = 40;

        /// <summary>
        /// Set only when a pointer-down hits a plane, cleared on pointer-up; while it is true,
        /// Update rebuilds the wedge every frame.
        /// </summary>
        private bool showPie;

        private Material edgeMaterial;
        private Material pieMaterial;

        private Mesh pieMesh;

        private MeshFilter pieMeshFilter;
        private MeshRenderer pieMeshRenderer;

        private Vector3 rotationAxis;

        private Vector3 localStartPoint;
        private Vector3 localCurrentPoint;

        /// <summary>
        /// Null until Initialize runs; Deserialize replaces it with the object it is given.
        /// </summary>
        public SerializedRollControlHandle Params { get; private set; }

        private Vector3[] positions;

        protected Camera photoBoothCamera;

        private Transform referenceTransform;
        private PoseGizmoGroup poseGizmoGroup;
        private LineRenderer lineRenderer;
        private MeshCollider planeCollider1;
        private MeshCollider planeCollider2;

        /// <summary>
        /// One width key per ring point, rewritten every render from the camera distance.
        /// </summary>
        private Keyframe[] widthKeyframes;


        private readonly Color RingOriginalColor = Color.yellow;
        private readonly Color RingHoveringColor = Color.white;
        public float GizmoScale = 0.7f;

        /// <summary>
        /// Line width per unit of distance to the camera.
        /// </summary>
        private float WidthSize = 0.004f;

        private Color edgeColor;

        private Color pieColor;

        public Color EdgeColor {
            get {
                return this.edgeColor;
            }
            // Before Awake the material is null, so only the field is stored; Awake then assigns
            // RingOriginalColor over it.
            set {
                if (this.edgeMaterial != null) {
                    this.edgeMaterial.SetColor("_Color", value);
                }
                this.edgeColor = value;
            }
        }

        public Color PieColor {
            get {
                return this.pieColor;
            }
            set {
                if (this.pieMaterial != null) {
                    this.pieMaterial.SetColor("_Color", value);
                }
                this.pieColor = value;
            }
        }

        /// <summary>
        /// Treats a hit as a gizmo hit only when it lies at least the collider's x half-size away
        /// from the plane centre, so the inner disc lets clicks pass through. The bounds are
        /// world-space and axis-aligned, so this threshold changes with the handle's orientation.
        /// </summary>
        public override bool IsGizmoHit(RaycastHit raycastHit)
        {
            var distance = Vector3.Distance(raycastHit.point, planeCollider1.bounds.center);
            if (distance < planeCollider1.bounds.extents.x) {
                return false;
            }
            return true;
        }

        public override void SetPoseGizmoGroup(PoseGizmoGroup poseGizmoGroup)
        {
            this.poseGizmoGroup = poseGizmoGroup;
        }

        public override void OnPointerActivated()
        {
            PointerActivated?.Invoke(this);
        }

        public override void OnPointerInactivated()
        {
            PointerInactivated?.Invoke(this);
        }

        /// <summary>
        /// Needs SetPoseGizmoGroup to have been called first, or poseGizmoGroup is null here.
        /// </summary>
        public override void OnPointerDownBlankSpace()
        {
            poseGizmoGroup.OnInActivate(this);
        }


        private void Awake()
        {
            this.gameObject.layer = LayerMask.NameToLayer(PoseEditorUtil.ControlPointLayerName);
            // Needs a scene object named PhotoBooth with a child PhotoBoothCamera to exist at
            // Awake; otherwise this line throws.
            photoBoothCamera = GameObject.Find("PhotoBooth").transform.Find("PhotoBoothCamera").GetComponent<Camera>();
            lineRenderer = GetComponent<LineRenderer>();

            pieMeshFilter = GetComponent<MeshFilter>();
            pieMeshRenderer = GetComponent<MeshRenderer>();
            pieMeshRenderer.enabled = true;

            // The plane primitive comes with a MeshCollider; its renderer is switched off, so the
            // plane only serves for picking.
            var plane1 = GameObject.CreatePrimitive(PrimitiveType.Plane);
            plane1.transform.parent = this.transform;
            plane1.GetComponent<MeshRenderer>().enabled = false;
            plane1.transform.localPosition = Vector3.zero;
            // Turning the plane ±90° about Z lays it in the ring's YZ plane. The two copies face
            // opposite ways, so a ray from either side of the ring hits one of them, since mesh
            // colliders ignore back faces.
            plane1.transform.localRotation = Quaternion.Euler(0, 0, 90);
            plane1.transform.localScale = new Vector3(PlaneSize, PlaneSize, PlaneSize);
            planeCollider1 = plane1.GetComponent<MeshCollider>();
            planeCollider1.gameObject.layer = LayerMask.NameToLayer(PoseEditorUtil.ControlPointLayerName);

            var plane2 = GameObject.CreatePrimitive(PrimitiveType.Plane);
            plane2.transform.parent = this.transform;
            plane2.GetComponent<MeshRenderer>().enabled = false;
            plane2.transform.localPosition = Vector3.zero;
            plane2.transform.localRotation = Quaternion.Euler(0, 0, -90);
            plane2.transform.localScale = new Vector3(PlaneSize, PlaneSize, PlaneSize);
            planeCollider2 = plane2.GetComponent<MeshCollider>();
            planeCollider2.gameObject.layer = LayerMask.NameToLayer(PoseEditorUtil.ControlPointLayerName);

            // Makes a per-handle copy, so colour changes never affect the shared asset.
            edgeMaterial = UnityEngine.Object.Instantiate(edgeMaterial == null ? Resources.Load<Material>("RollControllerEdgeMaterial") : edgeMaterial);
            EdgeColor = RingOriginalColor;

            if (pieMaterial == null) {
                pieMaterial = Instantiate(Resources.Load<Material>("RollControllerPieMaterial"));
            }

            positions = new Vector3[DivisionsCount];

            // Point i lies at angle 2π·i/39, measured from +Y toward +Z. With i=0 it is (0,1,0),
            // i≈9.75 would reach (0,0,1), and i=39 is back at (0,1,0).
            for (int i = 0; i < DivisionsCount; i++) {
                float rate = (float)i / (DivisionsCount - 1);
                float angle = rate * Mathf.PI * 2.0f;
                positions[i] = new Vector3(0f, Mathf.Cos(angle), Mathf.Sin(angle));
            }

            // Uniform width for now; OnWillRenderObject replaces these values every frame.
            widthKeyframes = new Keyframe[DivisionsCount];
            for (int i = 0; i < DivisionsCount; i++) {
                var rate = i / (DivisionsCount - 1.0f);
                widthKeyframes[i] = new Keyframe(rate, WidthSize);
            }

            lineRenderer.positionCount = positions.Length;
            lineRenderer.SetPositions(positions);
            lineRenderer.widthCurve = new AnimationCurve(widthKeyframes);
            // Local space, so the ring follows the handle's rotation and scale.
            lineRenderer.useWorldSpace = false;
            lineRenderer.material = edgeMaterial;
            lineRenderer.loop = true;

            pieMesh = new Mesh();
            pieMeshFilter.sharedMesh = pieMesh;
            pieMeshRenderer.material = pieMaterial;

        }

        /// <summary>
        /// Must be called before the first pointer-down, since the pointer handlers read and write
        /// Params.
        /// </summary>
        public void Initialize(string name, Transform referenceTransform, float limitMinAngle, float limitMaxAngle)
        {
            this.referenceTransform = referenceTransform;
            this.Name = name;

            Params = new SerializedRollControlHandle(name, limitMinAngle, limitMaxAngle);
        }

        private void Update()
        {
            if (showPie)
            {
                UpdatePieMesh();
            }
        }

        private void UpdatePieMesh()
        {
            // 360/39 degrees, about 0.1611 rad, matches the ring spacing, so the wedge's inner
            // vertices sit on ring points.
            const float stepAngle = 360.0f / 39 * Mathf.Deg2Rad;

            var current180Angle = Params.Current180Angle * Mathf.Deg2Rad;

            var minAngle = Mathf.Min(0f, current180Angle);
            var maxAngle = Mathf.Max(current180Angle, 0);

            // Current180Angle is in degrees. At 30°, minAngle=0 and maxAngle=0.5236, so minCount=0
            // and maxCount=floor(3.25)=3, giving 5 triangles over 7 vertices. At −30°,
            // minCount=ceil(−3.25)=−3 and maxCount=0+3=3, which mirrors that result.
            var minCount = (int)Mathf.Ceil(minAngle / stepAngle);
            var maxCount = (int)Mathf.Floor(maxAngle / stepAngle) - minCount;
            var triangleCount = maxCount + 2;

            // Vertex order is the centre, the exact start edge, maxCount+1 grid points, then the
            // exact end edge. This is a fan, so triangle i is (0,i+1,i+2); the last one uses index
            // maxCount+3, the final vertex.
            var positionList = new List<Vector3>();
            positionList.Add(Vector3.zero);
            positionList.Add(new Vector3(0f, Mathf.Cos(minAngle), Mathf.Sin(minAngle)));

            for (int i = 0; i <= maxCount; i++) {
                var rad = (minCount + i) * stepAngle;
                positionList.Add(new Vector3(0f, Mathf.Cos(rad), Mathf.Sin(rad)));
            }
            positionList.Add(new Vector3(0f, Mathf.Cos(maxAngle), Mathf.Sin(maxAngle)));

            var triangleList = new int[triangleCount * 3];
            for (int i = 0; i < triangleCount; i++) {
                triangleList[i * 3] = 0;
                triangleList[i * 3 + 1] = i + 1;
                triangleList[i * 3 + 2] = i + 2;
            }
            // Clear comes before the vertices and triangles are set, so stale indices never point
            // past a shorter vertex list.
            pieMesh.Clear();
            pieMesh.SetVertices(positionList);
            pieMesh.triangles = triangleList;
        }

        private void OnWillRenderObject()
        {
            var cameraPosition = photoBoothCamera.transform.position;
            var position = this.transform.position;
            var distance = Vector3.Distance(cameraPosition, position);

            // Example: at 0.4 m from the camera, 0.25·0.4=0.1, times GizmoScale 0.7, gives a scale
            // of 0.07. At 1 m the factor is clamped to 0.15, giving 0.105.
            var scale = Vector3.one * Mathf.Clamp(0.25f * distance, 0.07f, 0.15f);

            // Each ring point's width grows with its own camera distance, so near and far sides
            // look about equally thick on screen.
            for (int i = 0; i < DivisionsCount; i++) {
                var widthDistance = Vector3.Distance(this.transform.TransformPoint(positions[i]), cameraPosition);
                widthKeyframes[i].value = WidthSize * widthDistance;
            }
            lineRenderer.widthCurve = new AnimationCurve(widthKeyframes);
            transform.localScale = scale * GizmoScale;
        }

        public override void OnPointerEnter()
        {
            EdgeColor = RingHoveringColor;
        }

        public override void OnPointerDown(Ray ray)
        {
            // Captured before the raycast, so even a pointer-down that misses resets the base
            // angle.
            Params.start180Angle = Params.Current180Angle;
            RaycastHit hit;
            // The second raycast runs only if the first misses, so hit holds whichever plane was
            // struck; on a miss there is no wedge and no PointerDowned.
            if (!planeCollider1.Raycast(ray, out hit, Mathf.Infinity) && !planeCollider2.Raycast(ray, out hit, Mathf.Infinity))
            {
                return;
            }

            localStartPoint = transform.InverseTransformPoint(hit.point);
            localCurrentPoint = localStartPoint;

            // For a point (0,cos a,sin a) this rotation is a turn of a about X. Euler x only
            // covers ±90°, so Format180AngleForRollHandle rebuilds the full angle.
            var eulerAngles = Quaternion.FromToRotation(Vector3.up, localStartPoint).eulerAngles;
            Params.startAngle = Format180AngleForRollHandle(localStartPoint, eulerAngles).x;

            showPie = true;
            PointerDowned?.Invoke(this);
        }

        public override void OnDrag(Ray ray)
        {
            RaycastHit hit;
            if (!planeCollider1.Raycast(ray, out hit, Mathf.Infinity) && !planeCollider2.Raycast(ray, out hit, Mathf.Infinity))
            {
                return;
            }

            localCurrentPoint = transform.InverseTransformPoint(hit.point);
            // Flattens the hit onto the ring plane before the angle is measured.
            localCurrentPoint.x = 0;

            var eulerAngles = Quaternion.FromToRotation(Vector3.up, localCurrentPoint).eulerAngles;
            var angle = Format180AngleForRollHandle(localCurrentPoint, eulerAngles).x - Params.startAngle;

            // Adds the delta to the angle saved at pointer-down instead of building it up frame by
            // frame.
            Params.Current180Angle = Params.start180Angle + angle;

            RotationUpdated?.Invoke(this);
        }

        public override void OnPointerUp(Ray ray)
        {
            showPie = false;
            // Cleared here as well, because Update stops rebuilding the wedge once showPie is
            // false.
            pieMesh.Clear();
            PointerUpped?.Invoke(this);
        }

        public override void OnPointerLeave()
        {
            EdgeColor = RingOriginalColor;
        }

        /// <summary>
        /// Returns the angle in −180..180. Example: a=120° gives euler x=60; since the point has
        /// y&lt;0, the result is 180−60=120. For a=−120°, x=300 becomes −60, then −180+60=−120.
        /// </summary>
        private Vector3 Format180AngleForRollHandle(Vector3 localPoint, Vector3 eulerAngles)
        {
            var dot = Vector3.Dot(Vector3.up, localPoint);
            if (eulerAngles.x > 180.0f)
            {
                eulerAngles.x -= 360.0f;
            }
            if (dot < 0)
            {
                if (eulerAngles.x > 0)
                {
                    eulerAngles.x = 180.0f - eulerAngles.x;
                }
                else
                {
                    eulerAngles.x = -180.0f - eulerAngles.x;
                }
            }
            return eulerAngles;
        }

        public ISerializedPoseGizmoDefinition Serialize()
        {
            // Returns Params itself, not a copy, so later drags change the returned object.
            return Params;
        }

        public void Deserialize(ISerializedPoseGizmoDefinition definition)
        {
            // Throws InvalidCastException for any other definition type; handlers receive the new
            // Params object.
            Params = (SerializedRollControlHandle)definition;
            Deserialized?.Invoke(Params);
        }
    }
}
