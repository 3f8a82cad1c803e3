/*
 * Wraps a UnityEngine.Camera behind IGenericCamera. Transform and Body throw
 * InvalidOperationException once the camera is destroyed, so callers should check IsValid first.
 */
using UnityEngine;

namespace MilaBex.UI.GenericCamera {
	public sealed class UnityCamera : IGenericCamera {
		readonly Camera _body;
		/// <summary>
		/// A null camera is accepted; the wrapper is then invalid from the start.
		/// </summary>
		public UnityCamera(Camera body) {
			_body = body;
		}

		/// <summary>
		/// UnityEngine.Object としての生存判定と等価
		/// </summary>
		public bool IsValid => _body != null;
		/// <summary>
		/// UnityEngine.Camera の transform へのアクセス
		/// </summary>
		public Transform Transform {
			get {
				if (!IsValid) {
					throw new System.InvalidOperationException(nameof(UnityCamera) + " is invalidated");
				}
				return _body.transform;
			}
		}
		public Camera Body {
			get {
				if (!IsValid) {
					throw new System.InvalidOperationException(nameof(UnityCamera) + " is invalidated");
				}
				return _body;
			}
		}
	}
}
