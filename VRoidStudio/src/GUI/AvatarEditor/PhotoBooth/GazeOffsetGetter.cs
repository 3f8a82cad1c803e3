/*
 * Exposes the avatar's per-eye gaze offsets as read-only bindable properties. A MonoBehaviour
 * polls the GazeController in every Update and raises one event per eye carrying the offset as a
 * Vector2. On main-thread awake, the bindable wrapper subscribes to these events, writes each
 * value through its private property key, and passes its GazeController to the component.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.Events;
using MilaBex.Studio.Component;
using Xamarin.Forms;


namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth {
    // ビジネスロジック側にバインド用の方法がないので、やむなく繋いでおく
    sealed class VRoidStudioGazeOffsetGetter : MonoBehaviour {
        public sealed class ChangeEvent : UnityEvent<Vector2> { }

        public ChangeEvent onLeftChange = new ChangeEvent();
        public ChangeEvent onRightChange = new ChangeEvent();
        public GazeController gazeController;

        /// <summary>
        /// This runs every frame and raises both events even when the offsets are unchanged.
        /// gazeController must be set before the first Update.
        /// </summary>
        void Update() {
            gazeController.GetLeftEyeGazeOffset(out float lx, out float ly);
            gazeController.GetRightEyeGazeOffset(out float rx, out float ry);
            onLeftChange.Invoke(new Vector2(lx, ly));
            onRightChange.Invoke(new Vector2(rx, ry));
        }
    }

    sealed class GazeOffsetGetter : Behaviour<VRoidStudioGazeOffsetGetter> {
        /// <summary>
        /// The keys stay private, so only this class can write Left and Right; bindings only read
        /// them.
        /// </summary>
        static readonly BindablePropertyKey LeftPropertyKey = BindableProperty.CreateReadOnly("Left", typeof(Vector2), typeof(GazeOffsetGetter), Vector2.zero);
        static readonly BindablePropertyKey RightPropertyKey = BindableProperty.CreateReadOnly("Right", typeof(Vector2), typeof(GazeOffsetGetter), Vector2.zero);

        public static readonly BindableProperty LeftProperty = LeftPropertyKey.BindableProperty;
        public static readonly BindableProperty RightProperty = RightPropertyKey.BindableProperty;
        /// <summary>
        /// The setter lambda pushes each new controller straight into the body component.
        /// </summary>
        public static readonly BindableProperty GazeControllerProperty = CreateBindableBodyProperty<GazeController>("GazeController", typeof(GazeOffsetGetter), (b, v) => b.gazeController = v);

        public Vector2 Left => (Vector2)GetValue(LeftProperty);

        public Vector2 Right => (Vector2)GetValue(RightProperty);

        public GazeController GazeController {
            get => (GazeController)GetValue(GazeControllerProperty);
            set => SetValue(GazeControllerProperty, value);
        }

        protected override void AwakeInMainThread() {
            Body.onLeftChange.AddListener(value => SetValue(LeftPropertyKey, value));
            Body.onRightChange.AddListener(value => SetValue(RightPropertyKey, value));
            // This copies a controller that was bound before the body existed.
            Body.gazeController = GazeController;

            base.AwakeInMainThread();
        }
    }
}
