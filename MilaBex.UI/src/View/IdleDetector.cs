using Mux.Markup;
using UnityEngine;
using UnityEngine.Events;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    /// <summary>
    /// マウスやキーボード、タッチの入力でアイドル状態になる前にイベントを発生 GameObjectに対して <see cref="VRoid.UI.Component.IdleDetector"/>を使用
    /// </summary>
    public sealed class IdleDetector : Behaviour<Component.IdleDetector>
    {
        /// <summary>
        /// <see cref="IdlePeriodSinceLastInteraction"/> プロパティの値を格納
        /// </summary>
        /// <value><see cref="IdlePeriodSinceLastInteraction"/></value>
        public static readonly BindableProperty IdlePeriodSinceLastInteractionProperty =
            CreateBindableBodyProperty(
                nameof(IdlePeriodSinceLastInteraction),
                typeof(IdleDetector),
                (sender, value) => { sender.idlePeriodSinceLastInteraction = value; },
                2f);

        /// <summary>
        /// 何も入力されてない時間。この期間を超えた時 <see cref="IdleDetect"/>イベントを発行するのに使用
        /// </summary>
        /// <value>何も入力されてない時間</value>
        public float IdlePeriodSinceLastInteraction
        {
            // Seconds without input before IdleDetect fires, defaulting to 2. The setter also
            // pushes the value straight into the live Body through the bindable property callback.
            get => (float) GetValue(IdlePeriodSinceLastInteractionProperty);
            set => SetValue(IdlePeriodSinceLastInteractionProperty, value);
        }

        /// <summary>
        /// <see cref="IdlePeriodSinceLastEventInvocation"/> プロパティの値を格納
        /// </summary>
        /// <value><see cref="IdlePeriodSinceLastEventInvocation"/></value>
        public static readonly BindableProperty IdlePeriodSinceLastEventInvocationProperty =
            CreateBindableBodyProperty(
                nameof(IdlePeriodSinceLastEventInvocation),
                typeof(IdleDetector),
                (sender, value) => { sender.idlePeriodSinceLastEventInvocation = value; },
                5f);

        /// <summary>
        /// 入力時の時間。この期間内は入力を検知をスキップするのに使用
        /// </summary>
        /// <value>入力時の時間</value>
        public float IdlePeriodSinceLastEventInvocation
        {
            // Defaults to 5. Like the other properties, changes after Awake reach the Body through
            // the property callback rather than through AwakeInMainThread.
            get => (float) GetValue(IdlePeriodSinceLastEventInvocationProperty);
            set => SetValue(IdlePeriodSinceLastEventInvocationProperty, value);
        }

        /// <summary>
        /// <see cref="CheckAnyKey"/> プロパティの値を格納
        /// </summary>
        /// <value><see cref="CheckAnyKey"/></value>
        public static readonly BindableProperty CheckAnyKeyProperty =
            CreateBindableBodyProperty(
                nameof(CheckAnyKey),
                typeof(IdleDetector),
                (sender, value) => { sender.checkAnyKey = value; },
                true);

        /// <summary>
        /// 入力検知項目として <see cref="Input.anyKey"/> を有効にするかどうか
        /// </summary>
        /// <see cref="Input.anyKey"/> プロパティ
        /// <value>入力検知項目として <see cref="Input.anyKey"/> を有効にするかどうか</value>
        public bool CheckAnyKey
        {
            // Each Check flag defaults to true. Turning one off stops that input source from
            // counting as interaction; turning all off means only the time periods decide when the
            // event fires.
            get => (bool) GetValue(CheckAnyKeyProperty);
            set => SetValue(CheckAnyKeyProperty, value);
        }

        /// <summary>
        /// <see cref="CheckAnyKeyDown"/> プロパティの値を格納
        /// </summary>
        /// <value><see cref="CheckAnyKeyDown"/></value>
        public static readonly BindableProperty CheckAnyKeyDownProperty =
            CreateBindableBodyProperty(
                nameof(CheckAnyKeyDown),
                typeof(IdleDetector),
                (sender, value) => { sender.checkAnyKeyDown = value; },
                true);

        /// <summary>
        /// 入力検知項目として <see cref="Input.anyKeyDown"/> を有効にするかどうか
        /// </summary>
        /// <see cref="Input.anyKeyDown"/> プロパティ
        /// <value>入力検知項目として <see cref="Input.anyKeyDown"/> を有効にするかどうか</value>
        public bool CheckAnyKeyDown
        {
            get => (bool) GetValue(CheckAnyKeyDownProperty);
            set => SetValue(CheckAnyKeyDownProperty, value);
        }

        /// <summary>
        /// <see cref="CheckMousePosition"/> プロパティの値を格納
        /// </summary>
        /// <value><see cref="CheckMousePosition"/></value>
        public static readonly BindableProperty CheckMousePositionProperty =
            CreateBindableBodyProperty(
                nameof(CheckMousePosition),
                typeof(IdleDetector),
                (sender, value) => { sender.checkMousePosition = value; },
                true);

        /// <summary>
        /// 入力検知項目として <see cref="Input.mousePosition"/> を有効にするかどうか
        /// </summary>
        /// <see cref="Input.mousePosition"/> プロパティ
        /// <value>入力検知項目として <see cref="Input.mousePosition"/> を有効にするかどうか</value>
        public bool CheckMousePosition
        {
            get => (bool) GetValue(CheckMousePositionProperty);
            set => SetValue(CheckMousePositionProperty, value);
        }

        /// <summary>
        /// <see cref="CheckMouseScrollDelta"/> プロパティの値を格納
        /// </summary>
        /// <value><see cref="CheckMouseScrollDelta"/></value>
        public static readonly BindableProperty CheckMouseScrollDeltaProperty =
            CreateBindableBodyProperty(
                nameof(CheckMouseScrollDelta),
                typeof(IdleDetector),
                (sender, value) => { sender.checkMouseScrollDelta = value; },
                true);

        /// <summary>
        /// 入力検知項目として <see cref="Input.mouseScrollDelta"/> を有効にするかどうか
        /// </summary>
        /// <see cref="Input.mouseScrollDelta"/> プロパティ
        /// <value>入力検知項目として <see cref="Input.mouseScrollDelta"/> を有効にするかどうか</value>
        public bool CheckMouseScrollDelta
        {
            get => (bool) GetValue(CheckMouseScrollDeltaProperty);
            set => SetValue(CheckMouseScrollDeltaProperty, value);
        }

        /// <summary>
        /// <see cref="CheckTouchExists"/> プロパティの値を格納
        /// </summary>
        /// <value><see cref="CheckTouchExists"/></value>
        public static readonly BindableProperty CheckTouchExistsProperty =
            CreateBindableBodyProperty(
                nameof(CheckTouchExists),
                typeof(IdleDetector),
                (sender, value) => { sender.checkTouchExists = value; },
                true);

        /// <summary>
        /// 入力検知項目として <see cref="Input.touchCount"/> を有効にするかどうか
        /// </summary>
        /// <see cref="Input.touchCount"/> プロパティ
        /// <value>入力検知項目として <see cref="Input.touchCount"/> を有効にするかどうか</value>
        public bool CheckTouchExists
        {
            get => (bool) GetValue(CheckTouchExistsProperty);
            set => SetValue(CheckTouchExistsProperty, value);
        }

        /// <summary>
        /// Called when this instance is awake.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            // Body exists only after the base Awake, so the copies below must come after this
            // call. They cover values set before the component was attached, when the property
            // callbacks had no Body to write to.
            base.AwakeInMainThread();
            Body.idlePeriodSinceLastInteraction = IdlePeriodSinceLastInteraction;
            Body.idlePeriodSinceLastEventInvocation = IdlePeriodSinceLastEventInvocation;
            Body.checkAnyKey = CheckAnyKey;
            Body.checkAnyKeyDown = CheckAnyKeyDown;
            Body.checkMousePosition = CheckMousePosition;
            Body.checkMouseScrollDelta = CheckMouseScrollDelta;
            Body.checkTouchExists = CheckTouchExists;
            // The same event instance is handed to the Body, so listeners added through IdleDetect
            // before or after Awake are all invoked by the component.
            Body.idleDetect = _idleDetect;
        }

        /// <summary>
        /// <see cref="IdleDetect"/> プロパティの値を格納 Bindableにしていない
        /// </summary>
        /// <value><see cref="IdleDetect"/></value>
        public event UnityAction<Component.IdleDetector.IdleDetectEventArgs> IdleDetect
        {
            // This is a plain UnityEvent wrapper and is not bindable, so subscribe in code or with
            // XAML event syntax rather than a Binding.
            add => _idleDetect.AddListener(value);
            remove => _idleDetect.RemoveListener(value);
        }

        private readonly Component.IdleDetector.IdleDetectEvent _idleDetect =
            new Component.IdleDetector.IdleDetectEvent();
    }
}
