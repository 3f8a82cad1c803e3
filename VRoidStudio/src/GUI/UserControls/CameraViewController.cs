/*
 * Renders a camera into a render texture sized to this UI element's rectangle and exposes that
 * texture for binding. VRoidStudioCameraViewController handles two kinds of source: a
 * MultipleRenderTextureCamera, from whose Body it creates and later destroys its own camera group,
 * and a plain Unity Camera, whose target texture it replaces. Retarget runs when a source is
 * assigned, when the component is enabled, when the rectangle's size changes and when the source
 * signals a render texture update. Replaced textures are queued and destroyed at the end of the
 * frame, and every swap or cleanup fires onRetargeted. CameraViewController<T> wraps the component
 * for markup, pushes bound values into it and republishes its current texture through a read-only
 * Texture property.
 */
using Mux.Markup;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Xamarin.Forms;
using Camera = UnityEngine.Camera;

namespace VRoidStudio.GUI.UserControls
{
	internal class VRoidStudioCameraViewController: MonoBehaviour
	{

		private MilaBex.UI.GenericCamera.MultipleRenderTextureCamera _sourceCamera;
		private MilaBex.UI.Component.CameraGroup _instantiatedCamera;
		private Camera _sourceUnityCamera;

		[SerializeField]
		private MilaBex.UI.Component.EventSystem3D _eventSystem3d;

		/// <summary>
		/// Old target textures waiting to be destroyed; they are not destroyed on the spot, because
		/// the texture being replaced may still be in use for the current frame.
		/// </summary>
		private readonly List<RenderTexture> relesables = new List<RenderTexture>();
		protected MilaBex.UI.Component.CameraGroup InstantiatedCamera { get => _instantiatedCamera; }
		Coroutine _textureCleanupCoroutine;
		public MilaBex.UI.GenericCamera.MultipleRenderTextureCamera sourceCamera {
			get => _sourceCamera;
			// The old subscription is removed before the new one is added, so assigning the same
			// camera again does not leave two handlers attached. Cleanup must run before the field
			// is overwritten, because it destroys the camera group through the old source's Body.
			set {
				if (_sourceCamera?.OnRenderTextureUpdate != null)
					_sourceCamera.OnRenderTextureUpdate -= OnRenderTextureUpdate;
				if (!object.Equals(_sourceCamera, value))
					CleanupInstantiatedCamera();

				_sourceCamera = value;
				if (_sourceCamera != null)
					_sourceCamera.OnRenderTextureUpdate += OnRenderTextureUpdate;
				Retarget();
			}
		}

		public Camera sourceUnityCamera
		{
			get => _sourceUnityCamera;
			set
			{
				// Only the old camera's target texture is destroyed; the Unity camera itself is
				// not destroyed here.
				if (_sourceUnityCamera != value)
					CleanupSourceUnityCamera();

				_sourceUnityCamera = value;
				Retarget();
			}
		}

		public UnityEvent onRetargeted = new UnityEvent();

		public MilaBex.UI.Component.EventSystem3D EventSystem3D {
			get {
				return this._eventSystem3d;
			}
			set {
				_eventSystem3d = value;
			}
		}


		public Texture TargetTexture {
			get {
				// The camera group's texture takes priority, and the plain Unity camera is used
				// only when no group exists. The x != null ? x : null pattern turns a destroyed
				// Unity object, which compares equal to null, into a real null.
				if (_instantiatedCamera == null)
					return _sourceUnityCamera != null && _sourceUnityCamera.targetTexture != null ? _sourceUnityCamera.targetTexture : null;
				return _instantiatedCamera.targetTexture != null ? _instantiatedCamera.targetTexture : null;
			}
		}

		private void CleanupInstantiatedCamera () {
			// Does nothing unless both the source and a created group exist, because destroying
			// the group goes through the source's Body.
			if (_sourceCamera == null || _instantiatedCamera == null)
				return;
			if (_instantiatedCamera.targetTexture != null) {
				GameObject.Destroy(_instantiatedCamera.targetTexture);
				_instantiatedCamera.targetTexture = null;
			}

			_sourceCamera.Body.DestroyCamera(_instantiatedCamera);
			_instantiatedCamera = null;
			this.onRetargeted.Invoke();
		}

		private void CleanupSourceUnityCamera() 
		{
			if (_sourceUnityCamera == null)
				return;
			if (_sourceUnityCamera.targetTexture != null) {
				GameObject.Destroy(_sourceUnityCamera.targetTexture);
				_sourceUnityCamera.targetTexture = null;
			}
			this.onRetargeted.Invoke();
		}
		
		public void OnEnable() {
			this.HandleRectTransformDimensionsChange ();
			// Enabling retargets at once, so sources assigned while the component was inactive get
			// their textures here.
			_textureCleanupCoroutine = StartCoroutine (TextureCleanup ());
		}

		/// <summary>
		/// Disabling releases the camera group, the Unity camera's texture and all queued textures.
		/// A later OnEnable creates a new group, because _instantiatedCamera is null by then.
		/// </summary>
		public void OnDisable () {
			this.CleanupInstantiatedCamera ();
			this.CleanupSourceUnityCamera();
			this.CleanupReleasableRenderTextures ();
			if (_textureCleanupCoroutine != null) {
				StopCoroutine (_textureCleanupCoroutine);
				_textureCleanupCoroutine = null;
			}
		}

		IEnumerator TextureCleanup () {
			while (true) {
				// Waiting for the end of the frame lets textures replaced during this frame finish
				// rendering before they are destroyed.
				yield return new WaitForEndOfFrame ();
				this.CleanupReleasableRenderTextures ();
			}
		}

		private void CleanupReleasableRenderTextures () {
			foreach (var relesable in this.relesables) {
				GameObject.Destroy(relesable);
			}
			this.relesables.Clear ();
		}

        public void OnRectTransformDimensionsChange () {
			this.HandleRectTransformDimensionsChange ();
		}

		public void Update() {
			this.HandleUpdate ();
		}

		/// <summary>
		/// Virtual hooks for subclasses; the callers shown here ignore the returned bool.
		/// </summary>
		protected virtual bool HandleRectTransformDimensionsChange () {
			Retarget ();
			return false;
		}

		protected virtual bool HandleUpdate() {
			return false;
			
		}

        private void Retarget()
        {
			RetargetInstantiatedCamera();
			RetargetUnityCamera();
        }

		private void RetargetInstantiatedCamera()
		{
			// Setters may run while the component is inactive; this check defers the work until
			// OnEnable.
			if (!this.isActiveAndEnabled || _sourceCamera == null)
				return;

			if (_instantiatedCamera == null) {
				_instantiatedCamera = sourceCamera.Body.InstantiateCamera ();
			}

			var v = new Vector3[4];
			(this.transform as UnityEngine.RectTransform).GetWorldCorners(v);

			// GetWorldCorners fills bottom-left, top-left, top-right, bottom-right. For corners
			// (10,20), (10,120), (210,120) and (210,20), the width is 210-10=200 and the height is
			// 120-20=100.
			var size = new Vector2(v[2].x - v[0].x, v[1].y - v[0].y);

			var previousTexture = _instantiatedCamera.targetTexture;
			var texture = Application.CameraTargetTextureProvider.CreateRenderTexture(size);
			// If no texture can be created, the previous texture stays attached and onRetargeted
			// is not fired.
			if (texture == null)
				return;
			if (previousTexture != null)
				this.relesables.Add(previousTexture);
			_instantiatedCamera.targetTexture = texture;
			this.onRetargeted.Invoke();
		}

		private void RetargetUnityCamera()
		{
			if (!this.isActiveAndEnabled || _sourceUnityCamera == null)
				return;

			var v = new Vector3[4];
			(this.transform as UnityEngine.RectTransform).GetWorldCorners(v);

			var size = new Vector2(v[2].x - v[0].x, v[1].y - v[0].y);
			var previousTexture = _sourceUnityCamera.targetTexture;
			var texture = Application.CameraTargetTextureProvider.CreateRenderTexture(size);
			if (texture == null)
				return;
			if (previousTexture != null)
				this.relesables.Add(previousTexture);
			_sourceUnityCamera.targetTexture = texture;
			this.onRetargeted.Invoke();
		}

        private void OnRenderTextureUpdate()
        {

			Retarget ();
        }

        private void OnDestroy()
        {
			// Destroys queued textures and detaches from the source so a destroyed component is no
			// longer called back.
			this.CleanupReleasableRenderTextures ();
			if (_sourceCamera != null) {
				_sourceCamera.OnRenderTextureUpdate -= OnRenderTextureUpdate;
			}
        }
    }

	internal class CameraViewController<T> : Component<T> where T : VRoidStudioCameraViewController
	{
		/// <summary>
		/// Each body property forwards its bound value to the matching setter on the component, so
		/// binding a new camera retargets immediately.
		/// </summary>
		public static readonly BindableProperty SourceCameraProperty = CreateBindableBodyProperty<MilaBex.UI.GenericCamera.MultipleRenderTextureCamera> (
			nameof (SourceCamera), typeof (CameraViewController<T>),
			(sender, value) => sender.sourceCamera = value, null, BindingMode.OneWay, null);

		public static readonly BindableProperty SourceUnityCameraProperty = CreateBindableBodyProperty<Camera> (
			nameof (SourceUnityCamera), typeof (CameraViewController<T>),
			(sender, value) => sender.sourceUnityCamera = value, null, BindingMode.OneWay, null);

		/// <summary>
		/// Texture can only be written through this key, from AwakeInMainThread and OnRetargeted;
		/// bindings receive it one way to the source.
		/// </summary>
		private static readonly BindablePropertyKey texturePropertyKey = BindableProperty.CreateReadOnly (nameof (Texture), typeof (RenderTexture), typeof (CameraViewController<T>),
			null, BindingMode.OneWayToSource, null, null, null, null, null);

		public static readonly BindableProperty TextureProperty = texturePropertyKey.BindableProperty;

		public static readonly BindableProperty EventSystem3DProperty = CreateBindableBodyProperty<MilaBex.UI.Component.EventSystem3D> (
			nameof (EventSystem3D), typeof (MilaBex.UI.Component.EventSystem3D),
			(body, value) => body.EventSystem3D = value, null, BindingMode.OneWay, null);

		public MilaBex.UI.GenericCamera.MultipleRenderTextureCamera SourceCamera {
			get { return (MilaBex.UI.GenericCamera.MultipleRenderTextureCamera)GetValue (SourceCameraProperty); }
			set { SetValue (SourceCameraProperty, value); }
		}

		public Camera SourceUnityCamera {
			get { return (Camera)GetValue (SourceUnityCameraProperty); }
			set { SetValue (SourceUnityCameraProperty, value); }
		}

		public RenderTexture Texture {
			get { return (RenderTexture)GetValue (TextureProperty); }
		}

		public MilaBex.UI.Component.EventSystem3D EventSystem3D {
			get { return (MilaBex.UI.Component.EventSystem3D)GetValue (EventSystem3DProperty); }
			set { SetValue (EventSystem3DProperty, value); }
		}

		/// <summary>
		/// The bound values are copied to the body first, and the listener is attached only
		/// afterwards. Retargets triggered by those assignments therefore happen before anything is
		/// listening, which is why the texture is published explicitly at the end.
		/// </summary>
		protected override void AwakeInMainThread () {
			base.AwakeInMainThread ();
			this.Body.EventSystem3D = this.EventSystem3D;
			this.Body.sourceCamera = this.SourceCamera;
			this.Body.sourceUnityCamera = this.SourceUnityCamera;
			this.Body.onRetargeted.AddListener (OnRetargeted);
			SetValue (texturePropertyKey, this.Body.TargetTexture);
		}

		/// <summary>
		/// The body may already be gone when this runs, so a null body publishes a null texture.
		/// </summary>
		private void OnRetargeted () {
			SetValue (texturePropertyKey, this.Body != null ? this.Body.TargetTexture : null);
		}
	}
}
