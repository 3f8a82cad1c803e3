/*
 * Wraps a camera-distance scaling component as a bindable view with a source camera and a base
 * scale. Setter lambdas push both values to the component, and they are copied onto it again when
 * it awakes.
 */
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.UI.View {

    using _Component = MilaBex.UI.Component.CameraDistanceScaler;

    public sealed class CameraDistanceScaler : Behaviour<_Component> {
        public MilaBex.UI.GenericCamera.IGenericCamera SourceCamera {
            get => (MilaBex.UI.GenericCamera.IGenericCamera) GetValue(SourceCameraProperty);
            set => SetValue(SourceCameraProperty, value);
        }

        public float BaseScale {
            get => (float) GetValue(BaseScaleProperty);
            set => SetValue(BaseScaleProperty, value);
        }

        /// <summary>
        /// Copies both current values onto the component after the base awake, so values assigned
        /// before the component existed still apply.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            Body.sourceCamera = SourceCamera;
            Body.baseScale = BaseScale;
        }

        public static readonly BindableProperty SourceCameraProperty = CreateBindableBodyProperty(
            nameof(SourceCamera),
            typeof(CameraDistanceScaler),
            (sender, value) => sender.sourceCamera = value,
            default(MilaBex.UI.GenericCamera.IGenericCamera)
        );

        /// <summary>
        /// Defaults to 0, while the source camera defaults to null until set.
        /// </summary>
        public static readonly BindableProperty BaseScaleProperty = CreateBindableBodyProperty(
            nameof(BaseScale),
            typeof(CameraDistanceScaler),
            (sender, value) => sender.baseScale = value,
            0f
        );

    }
}
