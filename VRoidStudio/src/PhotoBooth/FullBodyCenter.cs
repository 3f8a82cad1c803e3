/*
 * Moves the whole body with one magenta handle at the chest. On press it records the handle, the
 * animator body position and a given chest object. Each drag adds the handle's offset since press
 * to both the recorded body position, stored in Params, and the chest object. Params keeps an
 * initial and a current body position. Deserialize rescales the saved offset per axis to this
 * model's initial position, then snaps the handle and Target back to the chest bone.
 */
using System;
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
	/// <summary>
	/// 全ボーン統合コントローラ
	/// </summary>
	class FullBodyCenter : IPoseSerializer
	{
		public string Name { get; set; } = "FullBodyCenter";
		public SerializedFullBodyCenter Params { get; private set; } = new SerializedFullBodyCenter();
		public Transform ControlPointHandle { get; }
		public Transform Target { get; }
		public event PositionUpdateHandler PositionUpdated;

		private readonly Transform chestTransform;
		private readonly Animator animator;

		public FullBodyCenter(Animator animator, Transform controlPointRoot, Transform chestObject)
		{
			Params.Name = Name;
			this.animator = animator;
			// Placement uses the animator's Chest bone. This is a separate transform from the
			// chestObject parameter, which is the one drags move.
			this.chestTransform = animator.GetBoneTransform(HumanBodyBones.Chest);

			Params.InitialBodyPosition = animator.bodyPosition;
			Params.CurrentBodyPosition = animator.bodyPosition;

			var prefab = (GameObject)Resources.Load(PoseEditorUtil.ControlPointHandleName);
			var centerTransform = new GameObject("Center");
			centerTransform.transform.position = this.chestTransform.position;
			centerTransform.transform.parent = controlPointRoot;
			var thisCpRoot = centerTransform.transform;
			// worldPositionStays is true, and the handle is then set to the chest position
			// explicitly.
			this.ControlPointHandle = UnityEngine.Object.Instantiate(prefab, thisCpRoot, true).transform;
			this.ControlPointHandle.transform.position = this.chestTransform.position;
			this.Target = new GameObject(PoseEditorUtil.TargetName).transform;
			this.Target.transform.position = this.chestTransform.position;
			this.Target.transform.parent = centerTransform.transform;
			var fullBodyCenterControlPoint = this.ControlPointHandle.gameObject.AddComponent<FullBodyCenterControlPoint>();

			// Captured by both callbacks: PointerDowned refreshes them and PointerDragged measures
			// against them.
			var startHandlePosition = Vector3.zero;
			var startBodyPosition = Vector3.zero;
			var startChestPosition = chestObject.position;
			fullBodyCenterControlPoint.PointerDowned += sender =>
			{
				startHandlePosition = ControlPointHandle.position;
				startBodyPosition = animator.bodyPosition;
				startChestPosition = chestObject.position;
			};
			fullBodyCenterControlPoint.PointerDragged += sender =>
			{
				// The offset is measured from the handle position at press. For example, a press
				// at (0, 1, 0) dragged to (0.1, 1.2, 0) adds (0.1, 0.2, 0) to both the body and
				// chest start positions.
				var offset = fullBodyCenterControlPoint.DraggedPosition - startHandlePosition;
				this.ControlPointHandle.transform.position = fullBodyCenterControlPoint.DraggedPosition;
				this.Target.transform.position = fullBodyCenterControlPoint.DraggedPosition;
				Params.CurrentBodyPosition = startBodyPosition + offset;
				chestObject.position = startChestPosition + offset;
				PositionUpdated?.Invoke(this);
			};
		}

		public void InitializeAfterInitPosing()
		{
			// Re-captures the body position once the initial pose is applied, so Deserialize
			// measures offsets from that pose.
			Params.InitialBodyPosition = animator.bodyPosition;
			Params.CurrentBodyPosition = animator.bodyPosition;
		}

		public void AlignCenterControlPoint()
		{
			ControlPointHandle.position = chestTransform.position;
			Target.position = chestTransform.position;
		}

		public ISerializedPoseGizmoDefinition Serialize()
		{
			return Params;
		}

		public void Deserialize(ISerializedPoseGizmoDefinition definition)
		{
			var restored = (SerializedFullBodyCenter)definition;

			// The same per-axis rescaling as ControlPoint.Deserialize. For example, a stored
			// initial Y of 1.0 with current Y 1.1 and a local initial Y of 0.9 gives 0.9 + 0.09 =
			// 0.99. A near-zero stored axis keeps its raw offset.
			var distance = restored.CurrentBodyPosition - restored.InitialBodyPosition;

			if(!Mathf.Approximately(restored.InitialBodyPosition.x, 0))
			{
				distance.x *= Params.InitialBodyPosition.x / restored.InitialBodyPosition.x;
			}
			if(!Mathf.Approximately(restored.InitialBodyPosition.y, 0))
			{
				distance.y *= Params.InitialBodyPosition.y / restored.InitialBodyPosition.y;
			}
			if(!Mathf.Approximately(restored.InitialBodyPosition.z, 0))
			{
				distance.z *= Params.InitialBodyPosition.z / restored.InitialBodyPosition.z;
			}
			
			Params.CurrentBodyPosition = Params.InitialBodyPosition + distance;

			// The animator is re-evaluated before the handle and Target are snapped to the chest
			// bone.
			animator.Update(0);
			this.ControlPointHandle.position = this.chestTransform.position;
			this.Target.position = this.chestTransform.position;
		}

		internal class SerializedFullBodyCenter : ISerializedPoseGizmoDefinition
		{
			public string Name { get; set; }
			public Vector3 InitialBodyPosition { get; set; }
			public Vector3 CurrentBodyPosition { get; set; }
		}

		public delegate void PositionUpdateHandler(FullBodyCenter fullBodyCenter);
	}
}
