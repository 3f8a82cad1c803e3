/*
 * Wraps a dragable pose handle: pointer callbacks from PoseGizmoHandle are re-raised as C# events,
 * and owners such as FullBodyCenter subscribe to them. On hover, an invisible plane facing the
 * camera is created at the handle. CalculateIntersectPoint raycasts against that plane, so a
 * subclass can turn a drag ray into a world point; the plane is destroyed on leave or release.
 * Hover state switches the material's _BorderColor between the normal and hover colors. In
 * perspective mode the handle rescales with camera distance. Deserialize rescales a stored offset
 * to this handle's InitialLocalPosition and only reports the result through Deserialized.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
	/// <summary>
	/// ドラッグ操作可能なギズモ.
	/// </summary>
	class ControlPoint : PoseGizmoHandle
	{
		/// <summary>ドラッグ時のイベント.</summary>
		public delegate void PointerDraggedHandler(ControlPoint sender);

		/// <summary>ポインタが下されたときのイベント.</summary>
		public delegate void PointerDownedHandler(ControlPoint sender);

		/// <summary>ポインタが離されたときのイベント.</summary>
		public delegate void PointerUppedHandler(ControlPoint sender);

		/// <summary>アクティブ化されたときのイベント.</summary>
		public delegate void PointerActivatedHandler(PoseGizmoHandle sender);

		/// <summary>非アクティブ化されたときのイベント.</summary>
		public delegate void PointerInactivatedHandler(PoseGizmoHandle sender);

		/// <summary>デシリアライズされたときのイベント.</summary>
		public delegate void DeserializedHandler(Vector3 pos);

		/// <summary>通常時の色.</summary>
		private Color originalColor = Color.green;
		/// <summary>ホバー時の色.</summary>
		private Color hoveringColor = Color.red;

		public Color OriginalColor
		{
			get => originalColor;
			set
			{
				originalColor = value;
				UpdateColor();
			}
		}

		public Color HoveringColor
		{
			get => hoveringColor;
			set
			{
				hoveringColor = value;
				UpdateColor();
			}
		}

		public string Name => name;

		public Vector3 CurrentLocalPosition => transform.localPosition;

		public bool IsEnter { get; private set; }

		/// <summary>ゲームビューのカメラ.</summary>
		protected Camera _camera;

		/// <summary>ポーズギズモグループ. </summary>
		protected PoseGizmoGroup poseGizmoGroup;

		/// <summary>デシリアライズされたときのイベント.</summary>
		public event DeserializedHandler Deserialized;

		/// <summary>ドラッグ時のイベント.</summary>
		public event PointerDraggedHandler PointerDragged;

		/// <summary>ポインタが下されたときのイベント.</summary>
		public event PointerDownedHandler PointerDowned;

		/// <summary>ポインタが離されたときのイベント.</summary>
		public event PointerUppedHandler PointerUpped;

		/// <summary>アクティブ化されたときのイベント.</summary>
		public event PointerActivatedHandler PointerActivated;

		/// <summary>非アクティブ化されたときのイベント.</summary>
		public event PointerInactivatedHandler PointerInactivated;

		/// <summary>レイキャストが対象であるかどうか.</summary>
		/// <param name="raycastHit">Raycast.</param>
		public override bool IsGizmoHit(RaycastHit raycastHit)
		{
			// Every raycast hit passed in counts as a hit on this gizmo; there is no filtering
			// here.
			return true;
		}

		/// <summary>ポーズギズモグループを設定.</summary>
		/// <param name="poseGizmoGroup">Pose gizmo group.</param>
		public override void SetPoseGizmoGroup(PoseGizmoGroup poseGizmoGroup)
		{
			this.poseGizmoGroup = poseGizmoGroup;
		}

		/// <summary>レイヤーを設定してカメラを取得.</summary>
		private void Awake()
		{
			// Awake needs a scene object named "PhotoBooth" with a child "PhotoBoothCamera"
			// holding a Camera. Without them the Find or GetComponent chain fails before _camera
			// is set.
			gameObject.layer = LayerMask.NameToLayer(PoseEditorUtil.ControlPointLayerName);
			var photoBoothParent = GameObject.Find("PhotoBooth").transform;
			var photoBoothCamera = photoBoothParent.Find("PhotoBoothCamera");
			_camera = photoBoothCamera.GetComponent<Camera>();
		}

		/// <summary>開始.</summary>
		protected virtual void Start()
		{
			// meshRenderer is only fetched here, so UpdateColor does nothing for color setters or
			// hover calls that come before Start.
			meshRenderer = GetComponent<MeshRenderer>();
		}

		/// <summary>独自更新.</summary>
		protected virtual void Update()
		{
			if (!_camera.orthographic)
			{
				// Scale grows linearly with distance so the handle keeps a similar on-screen size:
				// a camera 2 units away gives 2 × 0.005 = 0.01 on each axis. Orthographic cameras
				// leave the scale untouched.
				var distToControlHandle = (_camera.transform.position - transform.position).magnitude * 0.005f;
				transform.localScale = new Vector3(distToControlHandle, distToControlHandle, distToControlHandle);
			}
		}

		/// <summary>ドラッグ時のイベント.</summary>
		/// <param name="ray">Ray.</param>
		public override void OnDrag(Ray ray)
		{
			PointerDragged?.Invoke(this);
		}

		/// <summary>ポインタが下されたときのイベント.</summary>
		/// <param name="ray">Ray.</param>
		public override void OnPointerDown(Ray ray)
		{
			PointerDowned?.Invoke(this);

			// Listeners see PointerDowned first, then the group is told to activate this handle.
			poseGizmoGroup.OnActivate(this);
		}

		/// <summary>ポインタが重なったときのイベント.</summary>
		public override void OnPointerEnter()
		{
			// Destroying any leftover plane first keeps at most one drag plane per handle.
			if(colliderPlane != null)
			{
				DestroyColliderPlane();
			}
			
			CreateColliderPlane();

			IsEnter = true;
			UpdateColor();
		}

		/// <summary>ポインタが重なった状態からでたときのイベント.</summary>
		public override void OnPointerLeave()
		{
			if(colliderPlane != null)
			{
				DestroyColliderPlane();
			}

			IsEnter = false;
			UpdateColor();
		}

		/// <summary>ポインタが離されたときのイベント.</summary>
		/// <param name="ray">Ray.</param>
		public override void OnPointerUp(Ray ray)
		{
			IsEnter = false;
			UpdateColor();

			// PointerUpped is only raised while the drag plane still exists. A release after
			// OnPointerLeave has already removed it raises nothing.
			if (colliderPlane == null) { return; }
			DestroyColliderPlane();

			PointerUpped?.Invoke(this);
		}

		/// <summary>背景がクリックされたときのイベント.</summary>
		public override void OnPointerDownBlankSpace()
		{
			// 非活性に変更
			poseGizmoGroup.OnInActivate(this);
		}

		/// <summary>アクティブ化されたときのイベント.</summary>
		public override void OnPointerActivated()
		{
			PointerActivated?.Invoke(this);
		}

		/// <summary>非アクティブ化されたときのイベント.</summary>
		public override void OnPointerInactivated()
		{
			PointerInactivated?.Invoke(this);
		}

		private void CreateColliderPlane()
		{
			// The plane's renderer is disabled, so only its collider is used, as a drag surface
			// for CalculateIntersectPoint.
			colliderPlane = GameObject.CreatePrimitive(PrimitiveType.Plane);
			colliderPlane.GetComponent<Renderer>().enabled = false;
			colliderPlane.name = "ColliderPlane";
			colliderPlane.transform.position = transform.position;
			// The plane primitive is 10 units across, so this makes it 50 units wide, keeping
			// drags inside it far from the handle.
			colliderPlane.transform.localScale *= 5;
			// Camera rotation times a −90° X turn points the plane's normal back at the camera, so
			// rays from the view hit it face-on.
			colliderPlane.transform.rotation = _camera.transform.rotation * Quaternion.Euler(-90, 0, 0);
		}

		private void DestroyColliderPlane()
		{
			Destroy(colliderPlane);
			colliderPlane = null;
		}

		/// <summary>交点を求める.</summary>
		/// <returns>交点.</returns>
		/// <param name="ray">Ray.</param>
		protected Vector3? CalculateIntersectPoint(Ray ray)
		{
			// Returns null when no plane exists (before a hover or after a leave or release) or
			// when the ray misses it. Subclasses must handle both cases.
			if (colliderPlane != null)
			{
				if (colliderPlane.GetComponent<Collider>().Raycast(ray, out RaycastHit hit, Mathf.Infinity))
				{
					return hit.point;
				}
			}
			return null;
		}

		private void UpdateColor()
		{
			if (meshRenderer == null) { return; }
			if (IsEnter)
			{
				meshRenderer.material.SetColor("_BorderColor", HoveringColor);
			}
			else
			{
				meshRenderer.material.SetColor("_BorderColor", OriginalColor);
			}
		}

		private MeshRenderer meshRenderer;
		private GameObject colliderPlane;
		/// <summary>
		/// Compared against the stored InitialLocalPosition in Deserialize to rescale saved
		/// offsets.
		/// </summary>
		public Vector3 InitialLocalPosition;
		public ISerializedPoseGizmoDefinition Serialize()
		{
			return new SerializedIKTargetGizmoDefinition()
			{
				Name = Name,
				CurrentLocalPosition = CurrentLocalPosition,
				InitialLocalPosition = InitialLocalPosition,
			};
		}

		public void Deserialize(ISerializedPoseGizmoDefinition definition)
		{
			// The cast throws for any definition that is not a SerializedIKTargetGizmoDefinition.
			var restored = (SerializedIKTargetGizmoDefinition)definition;

			// Only the offset from the initial position is restored, scaled per axis by
			// current/stored initial. For example, stored initial x 0.5 and current 0.6 give an
			// offset of 0.1; with a current initial x of 0.4 it becomes 0.08, so the result is
			// 0.48. An axis whose stored initial is near zero keeps its offset unscaled, which
			// avoids dividing by zero.
			var distance = restored.CurrentLocalPosition - restored.InitialLocalPosition;
			if(!Mathf.Approximately(restored.InitialLocalPosition.x, 0))
			{
				distance.x *= InitialLocalPosition.x / restored.InitialLocalPosition.x;
			}
			if(!Mathf.Approximately(restored.InitialLocalPosition.y, 0))
			{
				distance.y *= InitialLocalPosition.y / restored.InitialLocalPosition.y;
			}
			if(!Mathf.Approximately(restored.InitialLocalPosition.z, 0))
			{
				distance.z *= InitialLocalPosition.z / restored.InitialLocalPosition.z;
			}
			var curLocalPos = InitialLocalPosition + distance;

			// The handle does not move itself; subscribers apply the computed local position.
			Deserialized?.Invoke(curLocalPos);
		}
	}
}
