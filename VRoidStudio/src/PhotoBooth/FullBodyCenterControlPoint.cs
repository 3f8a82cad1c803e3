/*
 * Converts each drag ray into a world point on ControlPoint's camera-facing plane and stores it in
 * DraggedPosition before PointerDragged fires. If the ray misses, the previous value is kept.
 */
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
	/// <summary>
	/// FullBodyCenter制御点
	/// </summary>
	class FullBodyCenterControlPoint : ControlPoint
	{
		public Vector3 DraggedPosition { get; private set; }

		/// <summary>
		/// 開始
		/// </summary>
		protected override void Start()
		{
			base.Start();
			this.OriginalColor = Color.magenta;
		}

		/// <summary>
		/// ドラッグ
		/// </summary>
		/// <param name="ray">レイ</param>
		public override void OnDrag(Ray ray)
		{
			var hit = this.CalculateIntersectPoint(ray);
			if(hit != null)
			{
				var position = (Vector3)hit;
				this.DraggedPosition = position;
			}

			base.OnDrag(ray);
		}
	}
}
