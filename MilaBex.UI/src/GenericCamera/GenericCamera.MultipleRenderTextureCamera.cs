/*
 * Wraps a Component.MultipleRenderTextureCamera behind IGenericCamera so callers can check whether
 * the component still exists before touching it. Transform and Body throw
 * InvalidOperationException once the component has been destroyed, or if it was null from the
 * start.
 */
using UnityEngine;

namespace MilaBex.UI.GenericCamera {
	public sealed class MultipleRenderTextureCamera : IGenericCamera {
		readonly Component.MultipleRenderTextureCamera _body;

		/// <summary>
		/// A public field, so any code holding the wrapper can set, replace or clear this callback.
		/// </summary>
		public System.Action OnRenderTextureUpdate;

		public MultipleRenderTextureCamera(Component.MultipleRenderTextureCamera body) {
			_body = body;
        }

		/// <summary>
		/// UnityEngine.Object としての生存判定と等価
		/// </summary>
		public bool IsValid => _body != null;
		/// <summary>
		/// Component.MultipleRenderTextureCamera の transform へのアクセス
		/// </summary>
		public Transform Transform {
			get {
                if (!IsValid) {
					throw new System.InvalidOperationException(nameof(MultipleRenderTextureCamera) + " is invalidated");
                }
				return _body.transform;
			}
		}

		public Component.MultipleRenderTextureCamera Body {
			get {
				if (!IsValid) {
					throw new System.InvalidOperationException(nameof(MultipleRenderTextureCamera) + " is invalidated");
				}
				return _body;
			}
		}
	}
}
