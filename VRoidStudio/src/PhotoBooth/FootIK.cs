/*
 * Extends LimbIK for a leg with two extra foot handles. A look-at handle in front of the foot tip
 * sets foot pitch and upper-leg yaw, and a roll handle under the foot sets foot roll. The
 * constructor builds these handles and helper transforms under controlPointRoot and wires their
 * drag callbacks, which write rotations into Params, the object Serialize returns.
 * NoRotationLookAtObject and NoRotationRollObject are frames at the foot tip with the current
 * pitch or roll removed, so handle positions read in them turn into angles relative to the foot.
 * InitializeAfterInitPosing must run after the initial pose is applied. MoveMidPart and
 * MoveTipPart keep the knee hint, helpers and handles in step after knee or ankle drags, and
 * record the tip target relative to UpperReferenceObject so AlignTipTarget can restore it.
 */
using System;
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
	class FootIK : LimbIK, IPoseSerializer
	{
		/// <summary>足のY回転出来る角度上限値</summary>
		private readonly float yRotationMaxAngle;
		/// <summary>足のY回転出来る角度下限値</summary>
		private readonly float yRotationMinAngle;

		private readonly Animator animator;

		public string Name { get; set; }
		public SerializedFootIK Params { get; private set; } = new SerializedFootIK();
		private Transform UpperReferenceObject { get; }
		private Transform FootLookAtControlPointHandle { get; }
		private Transform FootLookAtTarget { get; }
		private Transform FootRollControlPoint { get; }
		private Transform NoRotationRollObject { get; }
		private Transform NoRotationLookAtObject { get; }
		private event Action<SerializedFootIK> Deserialized;
		/// <summary>
		/// Tip target position in UpperReferenceObject's local space. It is refreshed after every
		/// move and read back by AlignTipTarget.
		/// </summary>
		private Vector3 tipTargetLocalDirFromUpperRef;

		public FootIK(string name, Animator animator, HumanBodyBones upperBone, HumanBodyBones midBone, HumanBodyBones tipBone, float yRotationMaxAngle, float yRotationMinAngle, Transform controlPointRoot)
			: base(animator, upperBone, midBone, tipBone, controlPointRoot)
		{
			Name = name;
			Params.Name = name;
			// The foot rotation starts as the tip bone's local rotation;
			// InitializeLookAtControlPoint later resets its X and Y.
			Params.CurrentFootRotation = TipReference.localRotation;
			this.animator = animator;
			this.yRotationMaxAngle = yRotationMaxAngle;
			this.yRotationMinAngle = yRotationMinAngle;
			
			//操作点ハンドル生成
			var prefab = (GameObject)Resources.Load(PoseEditorUtil.ControlPointHandleName);

			//つま先の向き用の操作点 
			var lookAtControlPointFolder = new GameObject($"{tipBone}LookAtControlPoint").transform;
			lookAtControlPointFolder.transform.parent = controlPointRoot;
			this.FootLookAtControlPointHandle = UnityEngine.Object.Instantiate(prefab).transform;
			FootLookAtControlPointHandle.name = tipBone.ToString() + "LookAtControlPoint";
			FootLookAtControlPointHandle.parent = lookAtControlPointFolder;
			var footOffset = 0.2f;
			// Places the look-at handle 0.2 units along the tip bone's local forward axis.
			// AlignLookAtControlHandle repeats this during drags.
			FootLookAtControlPointHandle.position = TipReference.TransformPoint(Vector3.forward * footOffset);
			var lookAt = FootLookAtControlPointHandle.gameObject.AddComponent<LookAtControlPoint>();
			lookAt.Initialize(TipReference);
			this.FootLookAtTarget = new GameObject(PoseEditorUtil.TargetName).transform;
			FootLookAtTarget.parent = lookAtControlPointFolder;

			//足のロール用の操作点
			this.FootRollControlPoint = UnityEngine.Object.Instantiate(prefab).transform;
			this.FootRollControlPoint.name = tipBone.ToString() + "FootRollControlPoint";
			this.FootRollControlPoint.parent = controlPointRoot;
			var roll = this.FootRollControlPoint.gameObject.AddComponent<FootRollControlPoint>();
			roll.Initialize(TipReference);

			this.NoRotationRollObject = new GameObject("NoRotationRollObject").transform;
			NoRotationRollObject.transform.parent = controlPointRoot.transform;
			this.NoRotationLookAtObject = new GameObject("NoRotationLookAtObject").transform;
			NoRotationLookAtObject.transform.parent = controlPointRoot.transform;
			this.UpperReferenceObject = new GameObject("UpperReferenceObject").transform;
			UpperReferenceObject.parent = controlPointRoot;

			// These locals are shared between the look-at callbacks: PointerDowned captures them
			// and PointerDragged measures changes against them.
			var localHintDir = Vector3.zero;
			var startYAngle = 0f;
			var startXAngle = 0f;
			var rotationAxis = Vector3.up;
			lookAt.PointerDowned += _ =>
			{
				startYAngle = PoseEditorUtil.Format180Angle(Params.CurrentUpperLegRotation.eulerAngles.y);
				startXAngle = PoseEditorUtil.Format180Angle(Params.CurrentFootRotation.eulerAngles.x);
				Params.StartFootRotation = Params.CurrentFootRotation;
				Params.StartUpperLegRotation = Params.CurrentUpperLegRotation;
				localHintDir = UpperReferenceObject.InverseTransformPoint(MidHint.position);
				// The rotation axis is the shin direction from tip to knee, taken at press time.
				rotationAxis = MidReference.position - TipReference.position;
			};
			lookAt.Deserialized += localPos =>
			{
				animator.Update(0f);
				lookAt.transform.localPosition = localPos;
			};
			lookAt.PointerDragged += (ControlPoint sender) =>
			{
				FootLookAtTarget.position = sender.transform.position;
				// The target is read in the foot frame with pitch removed, so FromToRotation from
				// forward gives the handle's pitch and yaw relative to the foot's own direction.
				var fromForwardToLookAt = NoRotationLookAtObject.InverseTransformPoint(FootLookAtTarget.position);
				var toLookAt = Quaternion.FromToRotation(Vector3.forward, fromForwardToLookAt);

				// Pitch is applied as a change since press: for example, 10° at press and 25° now
				// adds 15° of X rotation to StartFootRotation.
				var footEulerX = PoseEditorUtil.Format180Angle(toLookAt.eulerAngles.x) - startXAngle;
				Params.CurrentFootRotation = Params.StartFootRotation * Quaternion.Euler(footEulerX, 0, 0);

				// Yaw from the handle is applied on top of the upper-leg rotation captured at
				// press.
				Params.CurrentUpperLegRotation = Params.StartUpperLegRotation * Quaternion.Euler(0, toLookAt.eulerAngles.y, 0);

				var midRotationEulerY = PoseEditorUtil.Format180Angle(Params.CurrentUpperLegRotation.eulerAngles.y) - startYAngle;
				MidHint.position = UpperReference.position + Quaternion.AngleAxis(midRotationEulerY, rotationAxis) * localHintDir;

				// The roll handle is moved back to its stored offset from the foot. The look-at
				// handle is snapped back to 0.2 ahead of the tip rather than staying under the
				// pointer.
				FootRollControlPoint.position = TipReference.TransformPoint(Params.RollControlPointLocalDir);
				AlignLookAtControlHandle();
				AlignNoRotationRollObject();
				OnPositionUpdated();
			};
			lookAt.PointerUpped += _ =>
			{
				// On release the pitch-free frame is rebuilt around the new foot pose, and the
				// handle's offset in tip space is stored for later alignment and serialization.
				AlignNoRotationLookAtObject();
				FootLookAtTarget.position = FootLookAtControlPointHandle.position;
				Params.LookAtControlPointLocalDir = TipReference.InverseTransformPoint(FootLookAtControlPointHandle.position);
			};
			roll.PointerDowned += _ =>
			{
				Params.StartFootRotation = Params.CurrentFootRotation;
			};
			roll.PointerDragged += sender =>
			{
				// The roll handle is read in the foot frame with roll removed; FromToRotation from
				// down gives its tilt.
				var fromToHandle = NoRotationRollObject.InverseTransformPoint(sender.transform.position);
				var rotation = Quaternion.FromToRotation(Vector3.down, fromToHandle);

				// Roll is limited to ±45°: a tilt giving 60° becomes 45°. X and Y come from the
				// rotation captured at press.
				float footZRotation = Mathf.Clamp(PoseEditorUtil.Format180Angles(rotation.eulerAngles).z, -45f, 45f);
				Params.CurrentFootRotation = Quaternion.Euler(Params.StartFootRotation.eulerAngles.x, Params.StartFootRotation.eulerAngles.y, footZRotation);
			};
			roll.PointerUpped += sender =>
			{
				Params.RollControlPointLocalDir = TipReference.InverseTransformPoint(FootRollControlPoint.position);
			};
			roll.Deserialized += localPos =>
			{
				animator.Update(0f);
				roll.transform.localPosition = localPos;
			};
			// After deserializing, the pose is re-evaluated before realigning. Handles are first
			// placed from the restored local offsets, because AlignNoRotationLookAtObject reads
			// the look-at handle's position.
			Deserialized += value =>
			{
				animator.Update(0f);
				AlignRollAndLookAtControlPoint();
				AlignNoRotationRollObject();
				AlignNoRotationLookAtObject();
				AlignRollAndLookAtControlPoint();
				AlignMidHint();
				AlignAllHandlePosition();
				UpdateTipTargetLocalDirFromUpperRef();
			};
		}
		public void InitializeAfterInitPosing()
		{
			InitializeLookAtControlPoint();
			InitializeRollControlPoint();

			AlignNoRotationRollObject();
			AlignNoRotationLookAtObject();

			// UpperReferenceObject is only moved, never rotated, in this class, so the stored tip
			// offset is kept in a frame that follows the hip's position only.
			UpperReferenceObject.position = UpperReference.position;
			UpdateTipTargetLocalDirFromUpperRef();
		}

		private void InitializeLookAtControlPoint()
		{
			AlignLookAtControlHandle();
			FootLookAtTarget.position = FootLookAtControlPointHandle.position;
			Params.LookAtControlPointLocalDir = TipReference.InverseTransformPoint(FootLookAtControlPointHandle.position);
			Params.StartFootRotation = Params.CurrentFootRotation;
			var quat = Quaternion.FromToRotation(Vector3.forward, Params.LookAtControlPointLocalDir);
			// The handle was just placed at local (0, 0, 0.2), so the local direction is forward
			// and the quaternion is identity. The foot rotation becomes X 0 and Y 0, keeping only
			// the existing Z roll.
			Params.CurrentFootRotation = Quaternion.Euler(quat.eulerAngles.x, quat.eulerAngles.y, Params.StartFootRotation.eulerAngles.z);
		}

		private void InitializeRollControlPoint()
		{
			animator.Update(0);
			var localPos = TipReference.localPosition;
			// The roll handle's offset is the tip bone's local position with Y forced to −0.25,
			// interpreted as a point in tip-bone space.
			localPos.y = -0.25f;

			Params.RollControlPointLocalDir = localPos;
			FootRollControlPoint.transform.position = TipReference.TransformPoint(localPos);
			// The roll handle's FootRollControlPoint component is found through its
			// LookAtControlPoint base type.
			var controller = FootRollControlPoint.gameObject.GetComponent<LookAtControlPoint>();
			controller.UpdateOffset();
		}

		public void AlignRollAndLookAtControlPoint()
		{
			FootRollControlPoint.position = TipReference.TransformPoint(Params.RollControlPointLocalDir);
			FootLookAtControlPointHandle.position = TipReference.TransformPoint(Params.LookAtControlPointLocalDir);
		}

		private void AlignLookAtControlHandle()
		{
			var footOffset = 0.2f;
			FootLookAtControlPointHandle.position = TipReference.TransformPoint(Vector3.forward * footOffset);
		}

		public void AlignNoRotationLookAtObject()
		{
			NoRotationLookAtObject.position = TipReference.position;
			var xRotation = Quaternion.Euler(Params.CurrentFootRotation.eulerAngles.x, 0, 0);
			var toLookAt = Quaternion.LookRotation(FootLookAtControlPointHandle.position - TipReference.position, MidReference.up);
			// Looks from the tip toward the handle, with the knee's up as up, then removes the
			// current foot pitch. The result is the handle direction as it would be with zero
			// pitch.
			NoRotationLookAtObject.rotation = toLookAt * Quaternion.Inverse(xRotation);
		}

		public void AlignNoRotationRollObject()
		{
			NoRotationRollObject.transform.position = TipReference.position;
			var xRotation = Quaternion.Euler(0, 0, Params.CurrentFootRotation.eulerAngles.z);
			// The tip rotation with the current Z roll undone, so roll handle positions read in
			// this frame measure roll from zero.
			NoRotationRollObject.transform.rotation = TipReference.rotation * Quaternion.Inverse(xRotation);
		}

		private void UpdateTipTargetLocalDirFromUpperRef()
		{
			tipTargetLocalDirFromUpperRef = UpperReferenceObject.InverseTransformPoint(TipTarget.position);
		}

		protected override void MoveMidPart(Vector3 position, Vector3 prevMidPosition)
		{
			MidTarget.position = position;
			// The same swing that moves the knee from its previous to its new direction about the
			// hip is applied to the tip target and the knee hint. The whole leg swings rigidly.
			var rotate = Quaternion.FromToRotation(prevMidPosition - UpperReference.position, MidTarget.position - UpperReference.position);
			var dirToTip = TipTarget.position - UpperReference.position;
			TipTarget.position = UpperReference.position + rotate * dirToTip;
			tipControlPointHandle.position = TipReference.position;
			var dirToMidHint = MidHint.position - UpperReference.position;
			MidHint.position = UpperReference.position + rotate * dirToMidHint;
			midControlPointHandle.position = MidReference.position;
			
			UpdateTipTargetLocalDirFromUpperRef();
			AlignNoRotationRollObject();
			AlignNoRotationLookAtObject();
			AlignRollAndLookAtControlPoint();
		}
        protected override void MoveTipPart(Vector3 position)
		{
			var offset = position - TipTarget.position;
			TipTarget.position = position;
			AlignControlPointPosition(MidReference, midControlPointHandle, MidTarget);
			tipControlPointHandle.position = TipReference.position;

			var dirUpperToBottom = (position - MidReference.position);

			var dirFromThigh = UpperReference.rotation * Vector3.up;
			var dirToControlPointHandle = UpperReference.rotation * Vector3.back;
			// The thigh's back direction with its world X dropped, normalized.
			var dirToController = new Vector3(0, dirToControlPointHandle.y, dirToControlPointHandle.z).normalized;

			var dirRefToTarget = position - UpperReference.position;
			// The hip-to-target direction is flattened onto the thigh's local XZ plane by zeroing
			// local Y.
			var localDirFromThigh = UpperReference.InverseTransformDirection(dirRefToTarget);
			localDirFromThigh.y = 0;
			localDirFromThigh = UpperReference.TransformDirection(localDirFromThigh).normalized;

			// Unsigned angle in degrees between the two directions, from 0 to 180.
			var angle = Mathf.Acos(Vector3.Dot(dirToController, localDirFromThigh)) / Mathf.PI * 180;  // 太もも基準座標系におけるRef-IKコントローラ方向ベクトルと入力したターゲット方向との角度の大きさ

			var cross = Vector3.Cross(dirFromThigh, dirToController);
			// The sign is set by which side of the thigh-up × back-direction plane the
			// knee-to-target vector lies on.
			angle = (Vector3.Dot(dirUpperToBottom, cross) > 0 ? 1 : -1) * angle;

			// The sign of this value tells which way the shin currently turns about the thigh-up
			// axis.
			var handleCross = Vector3.Dot(Vector3.Cross(dirFromThigh, TipReference.position - MidReference.position), dirUpperToBottom.normalized);

			// The hint follows the ankle only past the limits and on the matching side. For
			// example, with limits 30/−30, an angle of 40 and a positive handleCross moves it by
			// the ankle offset. Otherwise it snaps to the knee.
			var isRotatePositiveSide = (angle >= this.yRotationMaxAngle) && (handleCross > 0);
			var isRotateNegativeSide = (angle <= this.yRotationMinAngle) && (handleCross < 0);

			if (isRotatePositiveSide || isRotateNegativeSide)
			{
				MidHint.position += offset;
			}
			else
			{
				MidHint.position = MidReference.position;
			}

			UpdateTipTargetLocalDirFromUpperRef();
			AlignNoRotationRollObject();
			AlignNoRotationLookAtObject();
			AlignRollAndLookAtControlPoint();
		}

		public override void AlignTipTarget()
		{
			UpperReferenceObject.position = UpperReference.position;
			// Puts the tip target back at its recorded offset from the current hip position, so
			// the foot follows the hip's translation.
			TipTarget.position = UpperReferenceObject.TransformPoint(tipTargetLocalDirFromUpperRef);
		}

		public void UpdateTipTargetLocalDir()
		{
			UpperReferenceObject.position = UpperReference.position;
			tipTargetLocalDirFromUpperRef = UpperReferenceObject.InverseTransformPoint(TipTarget.position);
		}

		public void AlignMidHintForBendingKnee()
		{
			var midToRoot = UpperReference.position - MidReference.position;
			var midToTip = TipReference.position - MidReference.position;

			var cross = Vector3.Cross(midToRoot, midToTip);
			// Rounding to 5 decimals makes a nearly straight leg count as a zero cross product.
			var x = (float)System.Math.Round(cross.x, 5, MidpointRounding.AwayFromZero);
			var y = (float)System.Math.Round(cross.y, 5, MidpointRounding.AwayFromZero);
			var z = (float)System.Math.Round(cross.z, 5, MidpointRounding.AwayFromZero);
			if (PoseEditorUtil.IsZeroVector(new Vector3(x, y, z)))
			{
				// With thigh and shin collinear there is no bend plane, so the hint is put 1 unit
				// along the knee's forward direction.
				MidHint.position = MidReference.position + MidReference.forward;
				return;
			}

			var rootToTip = TipReference.position - UpperReference.position;
			var rootToHintFromCross = Vector3.Cross(cross, rootToTip);
			// cross × rootToTip lies in the leg plane, perpendicular to the hip-tip line and on
			// the knee's side. The hint goes 1 unit from the midpoint toward the bend.
			MidHint.position = UpperReference.position + rootToTip * 0.5f + rootToHintFromCross.normalized;
		}

		public ISerializedPoseGizmoDefinition Serialize()
		{
			// Returns the live Params object itself, so later drags change what was returned.
			return Params;
		}

		public void Deserialize(ISerializedPoseGizmoDefinition definition)
		{
			// The cast throws for other definition types. The given object becomes Params by
			// reference, and the Deserialized handler then realigns everything.
			Params = (SerializedFootIK)definition;
			UpperReferenceObject.position = UpperReference.position;
			UpdateTipTargetLocalDirFromUpperRef();
			Deserialized?.Invoke(Params);
		}
	}

	class SerializedFootIK : ISerializedPoseGizmoDefinition
	{
		public string Name { get; set; }
		/// <summary>
		/// Rotation fields default to identity and the vector fields to zero until the callbacks or
		/// initialization fill them.
		/// </summary>
		public Quaternion CurrentFootRotation { get; set; } = Quaternion.identity;
		public Quaternion CurrentUpperLegRotation { get; set; } = Quaternion.identity;
		public Quaternion StartFootRotation { get; set; } = Quaternion.identity;
		public Quaternion StartUpperLegRotation { get; set; } = Quaternion.identity;
		public Vector3 RollControlPointLocalDir { get; set; }
		public Vector3 LookAtControlPointLocalDir { get; set; }
	}
}
