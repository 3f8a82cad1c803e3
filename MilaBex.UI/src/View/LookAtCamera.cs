using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    using GenericCamera;

    /// <summary>
    /// カメラの方向を向かせます。
    /// Turnes toward camera.
    /// </summary>
    public sealed class LookAtCamera : Mux.Markup.Behaviour<Component.LookAtCamera>
    {
        /// <summary>
        /// 注視するカメラを取得または設定します。
        /// Gets or sets the camera to watch.
        /// </summary>
        public IGenericCamera SourceCamera
        {
            get { return (IGenericCamera)GetValue(SourceCameraProperty); }
            set { SetValue(SourceCameraProperty, value); }
        }

        /// <summary>
        /// 向きを決定する前に本コンポーネントが持つ LocalRotation に乗算する値を取得または設定します。<br />
        /// このプロパティを調整することで、注視する方向から Z 軸回りに任意の角度回して向きを決定できます。
        /// Gets or sets the value to multiply by the LocalRotation that this component has before the direction is determined.<br />
        /// By adjusting this property, you can determine the orientation by rotating it by any angle around the Z axis from the direction to watch.
        /// </summary>
        public Quaternion LocalRotationOffset
        {
            get { return (Quaternion)GetValue(LocalRotationOffsetProperty); }
            set { SetValue(LocalRotationOffsetProperty, value); }
        }

        /// <summary>
        /// The current bindable values are copied onto the component at awake time. After that,
        /// changes reach it through the setters passed to CreateBindableBodyProperty.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            // This may be null if no camera was bound before awake.
            Body.sourceCamera = SourceCamera;
            // The default is Quaternion.identity, which means no extra rotation about Z.
            Body.localRotationOffset = LocalRotationOffset;
        }

        /// <summary>
        /// <see cref="SourceCamera"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="SourceCamera"/>.
        /// </summary>
        public static readonly BindableProperty SourceCameraProperty
            = CreateBindableBodyProperty(
                nameof(SourceCamera),
                typeof(LookAtCamera),
                (Component.LookAtCamera sender, IGenericCamera value) => sender.sourceCamera = value
            );

        /// <summary>
        /// <see cref="LocalRotationOffset"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="LocalRotationOffset"/>.
        /// </summary>
        public static readonly BindableProperty LocalRotationOffsetProperty
            = CreateBindableBodyProperty(
                nameof(LocalRotationOffset),
                typeof(LookAtCamera),
                (Component.LookAtCamera sender, Quaternion value) => sender.localRotationOffset = value,
                Quaternion.identity
            );
    }
}
