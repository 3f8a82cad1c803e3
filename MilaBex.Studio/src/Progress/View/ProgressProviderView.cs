/*
 * Exposes the progress cursor to markup. Progress is a RectTransform whose content
 * InitializeComponent builds. The internal ProgressCursorAnimator wraps the Unity component of the
 * same name and exposes its flag and texture as one-way bindable properties, pushing each change
 * straight into that component.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.Studio.Progress.View
{
    public sealed partial class Progress : RectTransform
    {
        public Progress()
        {
            InitializeComponent();
        }
    }

    internal class ProgressCursorAnimator : Mux.Markup.Component<Component.ProgressCursorAnimator>
    {
        /// <summary>
        /// The setter lambda writes each new bound value into the Unity component; the default
        /// false leaves the custom cursor off.
        /// </summary>
        public static readonly BindableProperty IsProgressCursorActiveProperty =
            CreateBindableBodyProperty<bool>(
                nameof(IsProgressCursorActive),
                typeof(ProgressCursorAnimator),
                (body, value) => body.IsProgressCursorActive = value,
                false,
                BindingMode.OneWay);
        public bool IsProgressCursorActive
        {
            get => (bool)GetValue(IsProgressCursorActiveProperty);
            set => SetValue(IsProgressCursorActiveProperty, value);
        }

        /// <summary>
        /// Defaults to null; while the texture is null, an active flag applies Unity's default
        /// cursor.
        /// </summary>
        public static readonly BindableProperty ProgressCursorTextureProperty =
            CreateBindableBodyProperty<UnityEngine.Texture2D>(
                nameof(ProgressCursorTexture),
                typeof(ProgressCursorAnimator),
                (body, value) => body.progressCursorTexture = value,
                null,
                BindingMode.OneWay);
        public UnityEngine.Texture2D ProgressCursorTexture
        {
            get => (UnityEngine.Texture2D)GetValue(ProgressCursorTextureProperty);
            set => SetValue(ProgressCursorTextureProperty, value);
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            // Copies the current values once the Unity component is awake, so values bound earlier
            // take effect. A false value here causes no reset, because the component's flag also
            // starts false.
            Body.IsProgressCursorActive = IsProgressCursorActive;
            Body.progressCursorTexture = ProgressCursorTexture;
        }
    }
}
