/*
 * Starts a screen color pick for the color selector and feeds the picked color back into it.
 * InvokeEyedropper pushes a popup layer through PopupProvider, subscribes to the scene's
 * EyeDropperControl, and starts it with a cursor texture taken from the binding context. A pick
 * writes the color to ColorSelectorViewModel.CurrentScreenColor, and cancellation removes both
 * listeners and pops the layer. The binding context is cast both to ViewModelBase and to
 * ColorSelectorViewModel, so it has to satisfy both casts.
 */
using UnityEngine;
using MilaBex.UI;
using MilaBex.UI.Component;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor.ColorSelector
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class Eyedropper : Mux.Markup.RectTransform
    {
        /// <summary>
        /// One-way bindable property with a null default. PopupProvider has to be set before
        /// InvokeEyedropper, which calls PushLayer on it.
        /// </summary>
        public static readonly BindableProperty PopupProviderProperty = BindableProperty.Create(nameof(PopupProvider), typeof(IPopupProvider), typeof(Eyedropper), default(IPopupProvider), BindingMode.OneWay);
        public IPopupProvider PopupProvider
        {
            get
            {
                return (IPopupProvider)GetValue(PopupProviderProperty);
            }
            set
            {
                SetValue(PopupProviderProperty, value);
            }
        }
        public Eyedropper()
        {
            InitializeComponent();
        }
        /// <summary>
        /// スポイトを開始する処理
        /// </summary>
        public void InvokeEyedropper()
        {
            // Returns before any layer is pushed when the named element or its Body is missing,
            // since Body is passed to Play.
            if (_eyedropper == null || _eyedropper.Body == null)
            {
                return;
            }

            // The layer pushed here is popped in CleanUpEyedropper, which also removes the
            // listeners. It runs on cancel, which the control also raises right after a
            // successful pick.
            PopupProvider.PushLayer(null);

            // スポイトの生成と初期化
            var eyedropper = EyeDropperControl.GetEyeDropperControl();

            if (eyedropper == null)
            {
                Debug.LogError("There is no EyedropperControl object in scene. Aborting");
                return;
            }

            eyedropper.OnTriggered.AddListener(OnEyedropperTriggered);
            eyedropper.OnCancelled.AddListener(OnEyedropperCancelled);

            //コントロールをマウスカーソルに追従させる
            eyedropper.Play(
                ((ViewModelBase)BindingContext).Resources.EyedropperTexture,
                _eyedropper.Body
            );

        }

        /// <summary>
        /// 色決定時の処理
        /// </summary>
        private void OnEyedropperTriggered(Color color)
        {
            var ctx = (ColorSelectorViewModel)BindingContext;

            // The setter ignores a color equal to the current one. Otherwise it refreshes every
            // view of the selector and raises Updated.
            ctx.CurrentScreenColor = ScreenColor.FromUnityColor(color);
        }

        /// <summary>
        /// キャンセル時の処理
        /// </summary>
        private void OnEyedropperCancelled()
        {
            CleanUpEyedropper();
        }

        /// <summary>
        /// イベント連結の解除を行う
        /// </summary>
        private void CleanUpEyedropper()
        {
            //イベント連結の解除
            var eyedropper = EyeDropperControl.GetEyeDropperControl();
            if (eyedropper == null)
            {
                Debug.LogError("There is no EyedropperControl object in scene. Aborting");
                return;
            }


            // The control is looked up again here. Removing the same method-group handlers works
            // because delegates compare equal by target and method.
            eyedropper.OnTriggered.RemoveListener(OnEyedropperTriggered);
            eyedropper.OnCancelled.RemoveListener(OnEyedropperCancelled);

            PopupProvider.PopLayer();

        }

        Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
        {
            Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);

            for (int i = 0; i < result.height; ++i)
            {
                for (int j = 0; j < result.width; ++j)
                {
                    Color newColor = source.GetPixelBilinear((float)j / (float)result.width, (float)i / (float)result.height);
                    result.SetPixel(j, i, newColor);
                }
            }

            result.Apply();
            return result;
        }
    }
}
