/*
 * Exposes a generic camera-view component to markup: camera, 3D event system and texture-provider
 * inputs set here are passed on to the underlying component T, and the render texture that
 * component currently targets is published back through a read-only Texture property. Each
 * writable property forwards changes to the component through its body callback. AwakeInMainThread
 * copies all four current values once the component is awake and subscribes to its retarget event,
 * so Texture is set at awake and refreshed on each retarget.
 */
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using MilaBex.UI.Component;
using MilaBex.UI.GenericCamera;
using MultipleRenderTextureCamera = MilaBex.UI.GenericCamera.MultipleRenderTextureCamera;

namespace MilaBex.UI.View
{
    public class CameraViewController<T> : Component<T>
        where T : Component.CameraViewController
    {
        /// <summary>
        /// Changes flow one way, from the source to this view; the callback writes each new value
        /// straight onto the component's sourceCamera.
        /// </summary>
        public static readonly BindableProperty SourceCameraProperty =
            CreateBindableBodyProperty<MultipleRenderTextureCamera>(nameof(SourceCamera), typeof(CameraViewController<T>),
                (sender, value) => sender.sourceCamera = value, null, BindingMode.OneWay);
        
        public MultipleRenderTextureCamera SourceCamera
        {
            get => (MultipleRenderTextureCamera) GetValue(SourceCameraProperty);
            set => SetValue(SourceCameraProperty, value);
        }
        
        public static readonly BindableProperty SourceUnityCameraProperty =
            CreateBindableBodyProperty<UnityEngine.Camera>(nameof(SourceUnityCamera), typeof(CameraViewController<T>),
                (sender, value) => sender.sourceUnityCamera = value, null, BindingMode.OneWay);
        
        public UnityEngine.Camera SourceUnityCamera
        {
            get => (UnityEngine.Camera) GetValue(SourceUnityCameraProperty);
            set => SetValue(SourceUnityCameraProperty, value);
        }
        
        /// <summary>
        /// Only code holding this private key can set Texture; OneWayToSource makes bindings push
        /// the value outward rather than read it in.
        /// </summary>
        private static readonly BindablePropertyKey s_texturePropertyKey =
            BindableProperty.CreateReadOnly(nameof(Texture), typeof(RenderTexture), typeof(CameraViewController<T>), default(RenderTexture), BindingMode.OneWayToSource);
        public static readonly BindableProperty TextureProperty = s_texturePropertyKey.BindableProperty;

        public RenderTexture Texture => (RenderTexture)GetValue(TextureProperty);

        public static readonly BindableProperty EventSystem3DProperty =
            CreateBindableBodyProperty<Component.EventSystem3D>(nameof(EventSystem3D), typeof(CameraViewController<T>),
                (body, value) => body.EventSystem3D = value, null, BindingMode.OneWay);

        public Component.EventSystem3D EventSystem3D
        {
            get => (Component.EventSystem3D) GetValue(EventSystem3DProperty);
            set => SetValue(EventSystem3DProperty, value);
        }

        public static readonly BindableProperty CameraTargetTextureProviderProperty =
            CreateBindableBodyProperty<CameraTargetTextureProvider>(nameof(CameraTargetTextureProvider),
                typeof(CameraViewController<T>), (sender, value) => sender.CameraTargetTextureProvider = value, null, BindingMode.OneWay);
        
        public CameraTargetTextureProvider CameraTargetTextureProvider
        {
            get => (CameraTargetTextureProvider) GetValue(CameraTargetTextureProviderProperty);
            set => SetValue(CameraTargetTextureProviderProperty, value);
        }

        /// <summary>
        /// Values set on this view before awake are copied onto the component here. The texture is
        /// then seeded from the component's current target, and later changes arrive through
        /// OnRetargeted.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            Body.EventSystem3D = EventSystem3D;
            Body.sourceCamera = SourceCamera;
            Body.sourceUnityCamera = SourceUnityCamera;
            Body.CameraTargetTextureProvider = CameraTargetTextureProvider;
            Body.onRetargeted.AddListener(OnRetargeted);
            SetValue(s_texturePropertyKey, Body.TargetTexture);
        }
        
        /// <summary>
        /// When Body is null, Texture is cleared to null instead of reading TargetTexture.
        /// </summary>
        private void OnRetargeted()
        {
            SetValue(s_texturePropertyKey, Body != null ? Body.TargetTexture : null);
        }
    }
}
