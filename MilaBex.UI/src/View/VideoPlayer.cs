/*
 * Exposes Unity's VideoPlayer as a bindable view. Clip, play-on-awake, looping, target texture and
 * aspect ratio each pass changes on to the same-named setting of the player held as Body. When the
 * view is added to a GameObject, AddToInMainThread copies all five current values onto the player.
 * If the player is active and enabled, it then starts preparing it. Defaults are no clip, no
 * target texture, play-on-awake on, looping off, and the enum's default aspect ratio.
 */
using UnityEngine.Video;
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;


namespace MilaBex.UI.View
{
    /// <summary>
    /// ビデオのビュー
    /// </summary>
    public sealed class VideoPlayer : Behaviour<UnityEngine.Video.VideoPlayer>
    {
        /// <summary>
        /// ビデオのクリップ
        /// </summary>
        public static readonly BindableProperty VideoClipProperty = CreateBindableBodyProperty<UnityEngine.Video.VideoClip>(
            nameof(VideoClip),
            typeof(VideoPlayer),
            (body, value) =>
            {
                body.clip = value;
            },
            defaultValue : default(UnityEngine.Video.VideoClip));

        /// <summary>
        /// ビデオのクリップ
        /// </summary>
        public UnityEngine.Video.VideoClip VideoClip
        {
            get => (UnityEngine.Video.VideoClip) GetValue(VideoClipProperty);
            set => SetValue(VideoClipProperty, value);
        }

        /// <summary>
        /// 出現時に再生を開始するかどうかのフラグ
        /// </summary>
        public static readonly BindableProperty PlayOnAwakeProperty = CreateBindableBodyProperty<bool>(
            nameof(PlayOnAwake),
            typeof(VideoPlayer),
            (body, value) =>
            {
                // Defaults to true, so Unity starts playback on its own when the player awakes
                // unless this is turned off.
                body.playOnAwake = value;
            },
            defaultValue : true);

        /// <summary>
        /// 出現時に再生を開始するかどうかのフラグ
        /// </summary>
        public bool PlayOnAwake
        {
            get => (bool) GetValue(PlayOnAwakeProperty);
            set => SetValue(PlayOnAwakeProperty, value);
        }

        /// <summary>
        /// ループするかどうかのフラグ
        /// </summary>
        public static readonly BindableProperty IsLoopingProperty = CreateBindableBodyProperty<bool>(
            nameof(IsLooping),
            typeof(VideoPlayer),
            (body, value) =>
            {
                body.isLooping = value;
            },
            defaultValue : false);

        /// <summary>
        /// ループするかどうかのフラグ
        /// </summary>
        public bool IsLooping
        {
            get => (bool) GetValue(IsLoopingProperty);
            set => SetValue(IsLoopingProperty, value);
        }

        /// <summary>
        /// ターゲットテクスチャ
        /// </summary>
        public static readonly BindableProperty TargetTextureProperty = CreateBindableBodyProperty<RenderTexture>(
            nameof(TargetTexture),
            typeof(VideoPlayer),
            (body, value) =>
            {
                body.targetTexture = value;
            },
            defaultValue : default(RenderTexture));

        /// <summary>
        /// ターゲットテクスチャ
        /// </summary>
        public RenderTexture TargetTexture
        {
            get => (RenderTexture) GetValue(TargetTextureProperty);
            set => SetValue(TargetTextureProperty, value);
        }

        /// <summary>
        /// 出力先のアスペクト比
        /// </summary>
        public static readonly BindableProperty AspectRatioProperty = CreateBindableBodyProperty<VideoAspectRatio>(
            nameof(AspectRatio),
            typeof(VideoPlayer),
            (body, value) =>
            {
                body.aspectRatio = value;
            },
            defaultValue : default(VideoAspectRatio));

        /// <summary>
        /// 出力先のアスペクト比
        /// </summary>
        public VideoAspectRatio AspectRatio
        {
            get => (VideoAspectRatio) GetValue(AspectRatioProperty);
            set => SetValue(AspectRatioProperty, value);
        }

        /// <summary>
        /// The base call runs first. The five assignments then apply the view's present values in
        /// one pass, so the player matches the view even if no property changes afterwards.
        /// </summary>
        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            
            Body.clip = VideoClip;
            Body.playOnAwake = PlayOnAwake;
            Body.isLooping = IsLooping;
            Body.targetTexture = TargetTexture;
            Body.aspectRatio = AspectRatio;
            // Prepare is requested only for an active, enabled player; an inactive one is left
            // unprepared here. The clip is assigned above first, so preparation works on the clip
            // just set.
            if(Body.isActiveAndEnabled)
            {
                Body.Prepare();
            }
        }
    }
}
