/*
 * Builds a collapsible section with a header and content. The header and background colors are
 * bound to named colors from the view model. The Header and Content parts are published through
 * read-only bindable properties. IsOn toggles between expanded and collapsed by cross-fading
 * animator states. The animator controller is chosen only once both awake and a ViewModelBase
 * binding context are present, from whichever of the two comes last, and it matches the value of
 * IsOn at that moment.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public partial class ExpanderTransform
    {
        /// <summary>
        /// Navigation with mode None, usable to turn off keyboard or gamepad navigation on a
        /// selectable.
        /// </summary>
        public static readonly UnityEngine.UI.Navigation NoneNavigation = new UnityEngine.UI.Navigation {mode = UnityEngine.UI.Navigation.Mode.None};

        public static readonly BindableProperty HeaderColorsProperty = BindableProperty.Create(nameof(HeaderColors), typeof(UnityEngine.UI.ColorBlock), typeof(ExpanderTransform), UnityEngine.UI.ColorBlock.defaultColorBlock, BindingMode.OneWay);

        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(UnityEngine.Color), typeof(ExpanderTransform), UnityEngine.Color.white, BindingMode.OneWay);
        public static readonly BindableProperty BackgroundCornerRadiusSizeProperty = BindableProperty.Create(nameof(BackgroundCornerRadiusSize), typeof(float), typeof(ExpanderTransform), 0f, BindingMode.OneWay);
        /// <summary>
        /// Two-way, so toggles from the view flow back to the source; OnIsOnChanged drives the
        /// animation.
        /// </summary>
        public static readonly BindableProperty IsOnProperty = BindableProperty.Create(nameof(IsOn), typeof(bool), typeof(ExpanderTransform), false, BindingMode.TwoWay, null, OnIsOnChanged);
        /// <summary>
        /// Passed to Animator.CrossFade as a normalized duration, so the default 0.1 is a tenth of
        /// the target state's length, not seconds.
        /// </summary>
        public static readonly BindableProperty TransitionDurationProperty = BindableProperty.Create(nameof(TransitionDuration), typeof(float), typeof(ExpanderTransform), 0.1f, BindingMode.OneWay);

        /// <summary>
        /// Read-only properties can only be set through their private keys. OneWayToSource pushes
        /// the header, content and controller objects out to whatever is bound to them.
        /// </summary>
        private static readonly BindablePropertyKey s_ContentPropertyKey =
            BindableProperty.CreateReadOnly(nameof(Content), typeof(Mux.Markup.RectTransform), typeof(ExpanderTransform), null, BindingMode.OneWayToSource);
        public static readonly BindableProperty ContentProperty = s_ContentPropertyKey.BindableProperty;

        private static readonly BindablePropertyKey s_HeaderPropertyKey =
            BindableProperty.CreateReadOnly(nameof(Header), typeof(Mux.Markup.RectTransform), typeof(ExpanderTransform), null, BindingMode.OneWayToSource);
        public static readonly BindableProperty HeaderProperty = s_HeaderPropertyKey.BindableProperty;

        private static readonly BindablePropertyKey s_ActiveAnimatorControllerPropertyKey =
            BindableProperty.CreateReadOnly(nameof(ActiveAnimatorController), typeof(RuntimeAnimatorController), typeof(ExpanderTransform), null, BindingMode.OneWayToSource);
        public static readonly BindableProperty ActiveAnimatorControllerProperty = s_ActiveAnimatorControllerPropertyKey.BindableProperty;

        /// <summary>
        /// Set on awake; before that, UpdateAnimatorController does nothing.
        /// </summary>
        private bool _awoken;

        public UnityEngine.Color BackgroundColor
        {
            get { return (UnityEngine.Color) GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        public UnityEngine.UI.ColorBlock HeaderColors
        {
            get { return (UnityEngine.UI.ColorBlock) GetValue(HeaderColorsProperty); }
            set { SetValue(HeaderColorsProperty, value); }
        }

        public float BackgroundCornerRadiusSize
        {
            get { return (float) GetValue(BackgroundCornerRadiusSizeProperty); }
            set { SetValue(BackgroundCornerRadiusSizeProperty, value); }
        }

        public bool IsOn
        {
            get { return (bool) GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        public float TransitionDuration
        {
            get { return (float) GetValue(TransitionDurationProperty); }
            set { SetValue(TransitionDurationProperty, value); }
        }

        public Mux.Markup.RectTransform Header => (Mux.Markup.RectTransform) GetValue(HeaderProperty);
        public Mux.Markup.RectTransform Content => (Mux.Markup.RectTransform) GetValue(ContentProperty);

        public RuntimeAnimatorController ActiveAnimatorController => (RuntimeAnimatorController) GetValue(ActiveAnimatorControllerProperty);

        //　コンストラクタでInitializeComponentを呼び出します：
        public ExpanderTransform()
        {
            InitializeComponent();
            // These parts come from the markup; failing here keeps the class from running with a
            // missing header or content.
            if (_headerContent == null)
            {
                throw new System.NullReferenceException($"{nameof(_headerContent)} is not initialized");
            }
            if (_content == null)
            {
                throw new System.NullReferenceException($"{nameof(_content)} is not initialized");
            }

            // Colors are taken from view-model resources by name rather than from local defaults.
            SetBinding(HeaderColorsProperty, ViewModelBase.CreateColorBinding("ExpanderColorBlock"));
            SetBinding(BackgroundColorProperty, ViewModelBase.CreateColorBinding("GrayWhite"));

            // Publishes the named parts so that bindings can receive them.
            SetValue(s_HeaderPropertyKey, _headerContent);
            SetValue(s_ContentPropertyKey, _content);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A new binding context can supply different resources, so the controller is chosen
            // again.
            UpdateAnimatorController();
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            _awoken = true;
            UpdateAnimatorController();
        }

        private void UpdateAnimatorController()
        {
            var viewModelBase = BindingContext as ViewModelBase;
            if (viewModelBase == null)
            {
                return;
            }

            if (!_awoken)
            {
                return;
            }
                
            // For example, if IsOn is true when this runs, the expanded controller is used. Later
            // changes to IsOn are handled by cross-fading states, not by swapping controllers.
            var animatorController = IsOn
                ? viewModelBase.Resources.ExpanderInitiallyExpandedAnimatorController
                : viewModelBase.Resources.ExpanderInitiallyCollapsedAnimatorController;
            SetValue(s_ActiveAnimatorControllerPropertyKey, animatorController);
        }

        public static void OnIsOnChanged(BindableObject sender, object oldValue, object newValue)
        {
            var old = (bool) oldValue;
            var _new = (bool) newValue;
            // Equal values are ignored, so setting the same state again starts no cross-fade.
            if (old == _new)
            {
                return;
            }
            var self = (ExpanderTransform) sender;
            var body = self._animator?.Body;
            // Without an animator body the state change is stored but not animated.
            if (body != null)
            {
                body.CrossFade(_new ? "Layer.Expanded" : "Layer.Collapsed", self.TransitionDuration);    
            }
        }

    }
}
