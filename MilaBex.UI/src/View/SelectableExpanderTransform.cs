/*
 * Implements a collapsible header-and-content panel that is also one node in a selection tree.
 * Each instance compares its own Value with a shared ActiveValue and a parent-supplied
 * InheritedValue to decide whether it is drawn as selected. The constructor builds the markup
 * children and wires colour bindings. Changes to ActiveValue, InheritedValue or the binding
 * context rerun UpdateSelectState, and the inner toggle's IsOn changes rerun
 * UpdateHeaderCornerRadius. Most refresh work is skipped until AwakeInMainThread sets _awoken and
 * a ViewModelBase binding context is present.
 */
using System;
using JetBrains.Annotations;
using Mux.Markup;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MilaBex.UI.Component;
using MilaBex.UI.Util;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
	[AddComponentMenu("Mux/UIBehaviour/SelectableExpanderTransform")]
	public partial class SelectableExpanderTransform : Mux.Markup.RectTransform
	{
		// NOTE: Button.InteractableがTrueのとき、常にColorsで指定されたものが適用されるため
		// Navigationによって他のButtonの色がこちらに影響しないように無効にしておく
		public static readonly UnityEngine.UI.Navigation NoneNavigation = new UnityEngine.UI.Navigation { mode = UnityEngine.UI.Navigation.Mode.None };

		/// <summary>
		/// The default applies only until the constructor binds this to the colour set's
		/// ExpanderColorBlock.
		/// </summary>
		public static readonly BindableProperty HeaderColorsProperty = BindableProperty.Create(nameof(HeaderColors), typeof(ColorBlock), typeof(SelectableExpanderTransform), ColorBlock.defaultColorBlock, BindingMode.OneWay);

		public ColorBlock HeaderColors {
			get => (ColorBlock) GetValue(HeaderColorsProperty);
			set => SetValue(HeaderColorsProperty, value);
		}

		public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor),
			typeof(UnityEngine.Color),
			typeof(SelectableExpanderTransform),
			UnityEngine.Color.white,
			BindingMode.OneWay);

		public UnityEngine.Color BackgroundColor {
			get => (UnityEngine.Color) GetValue(BackgroundColorProperty);
			set => SetValue(BackgroundColorProperty, value);
		}

		/// <summary>
		/// Applied to the header background's bottom corners while the toggle is off. It is read
		/// only when UpdateHeaderCornerRadius runs, so a new value shows on the next toggle or
		/// binding-context change.
		/// </summary>
		public static readonly BindableProperty BackgroundCornerRadiusSizeProperty = BindableProperty.Create(nameof(BackgroundCornerRadiusSize),
			typeof(float),
			typeof(SelectableExpanderTransform),
			0f,
			BindingMode.OneWay);

		public float BackgroundCornerRadiusSize {
			get => (float) GetValue(BackgroundCornerRadiusSizeProperty);
			set => SetValue(BackgroundCornerRadiusSizeProperty, value);
		}

		/// <summary>
		/// TwoWay, so a selection made by a header click flows back to the bound source; every
		/// change recomputes the selected look.
		/// </summary>
		public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create(nameof(ActiveValue),
			typeof(object),
			typeof(SelectableExpanderTransform),
			null,
			BindingMode.TwoWay,
			propertyChanged: OnActiveValueChanged);

		public event Action<PointerEventData> HeaderClicked;

		public object ActiveValue {
			get => GetValue(ActiveValueProperty);
			set => SetValue(ActiveValueProperty, value);
		}

		/// <summary>
		/// The default is one object created once for the type and shared by every instance that
		/// leaves Value unset. It never equals the null default of ActiveValue.
		/// </summary>
		public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value),
			typeof(object),
			typeof(SelectableExpanderTransform),
			new object(),
			BindingMode.OneWay);

		public object Value {
			get => GetValue(ValueProperty);
			set => SetValue(ValueProperty, value);
		}

		/// <summary>
		/// A distinct default object from Value's, so with both unset Value != InheritedValue.
		/// </summary>
		public static readonly BindableProperty InheritedValueProperty = BindableProperty.Create(nameof(InheritedValue),
			typeof(object),
			typeof(SelectableExpanderTransform),
			new object(),
			BindingMode.OneWay,
			propertyChanged: OnInheritedValueChanged);

		public object InheritedValue {
			get => GetValue(InheritedValueProperty);
			set => SetValue(InheritedValueProperty, value);
		}

		/// <summary>
		/// Besides driving the cross-fade, the value at awake or binding-context time picks which
		/// animator controller starts the expander.
		/// </summary>
		public static readonly BindableProperty IsOnProperty = BindableProperty.Create(nameof(IsOn),
			typeof(bool),
			typeof(SelectableExpanderTransform),
			false,
			BindingMode.TwoWay,
			propertyChanged: OnIsOnChanged);

		public bool IsOn {
			get => (bool) GetValue(IsOnProperty);
			set => SetValue(IsOnProperty, value);
		}

		/// <summary>
		/// Passed to Animator.CrossFade as its normalized transition duration, a fraction of the
		/// source state's length rather than seconds.
		/// </summary>
		public static readonly BindableProperty TransitionDurationProperty = BindableProperty.Create(nameof(TransitionDuration),
			typeof(float),
			typeof(SelectableExpanderTransform),
			0.1f,
			BindingMode.OneWay);

		public float TransitionDuration {
			get => (float) GetValue(TransitionDurationProperty);
			set => SetValue(TransitionDurationProperty, value);
		}

		/// <summary>
		/// Written only by UpdateSelectState through the private key; outside code can read it but
		/// not set it.
		/// </summary>
		static readonly BindablePropertyKey s_IsSelectedPropertyKey = BindableProperty.CreateReadOnly(nameof(IsSelected), typeof(bool), typeof(SelectableExpanderTransform), false);

		public static readonly BindableProperty IsSelectedProperty = s_IsSelectedPropertyKey.BindableProperty;

		public bool IsSelected => (bool) GetValue(IsSelectedProperty);

		/// <summary>
		/// Content and Header are set once in the constructor to the markup-created children and
		/// are read-only afterwards.
		/// </summary>
		static readonly BindablePropertyKey s_ContentPropertyKey = BindableProperty.CreateReadOnly(nameof(Content), typeof(Mux.Markup.RectTransform), typeof(SelectableExpanderTransform), null);

		public static readonly BindableProperty ContentProperty = s_ContentPropertyKey.BindableProperty;

		public Mux.Markup.RectTransform Content => (Mux.Markup.RectTransform) GetValue(ContentProperty);

		static readonly BindablePropertyKey s_HeaderPropertyKey = BindableProperty.CreateReadOnly(nameof(Header), typeof(Mux.Markup.RectTransform), typeof(SelectableExpanderTransform), null);

		public static readonly BindableProperty HeaderProperty = s_HeaderPropertyKey.BindableProperty;

		public Mux.Markup.RectTransform Header => (Mux.Markup.RectTransform) GetValue(HeaderProperty);

		static readonly BindablePropertyKey s_ActiveAnimatorControllerPropertyKey = BindableProperty.CreateReadOnly(nameof(ActiveAnimatorController),
			typeof(RuntimeAnimatorController),
			typeof(SelectableExpanderTransform),
			null);

		public static readonly BindableProperty ActiveAnimatorControllerProperty = s_ActiveAnimatorControllerPropertyKey.BindableProperty;
		public RuntimeAnimatorController ActiveAnimatorController => (RuntimeAnimatorController) GetValue(ActiveAnimatorControllerProperty);

		/// <summary>
		/// Set in AwakeInMainThread; the update methods do nothing before then.
		/// </summary>
		bool _awoken;

		public SelectableExpanderTransform()
		{
			// InitializeComponent creates the markup-defined children. The checks below fail fast
			// if any of the four elements the constructor itself relies on is missing.
			InitializeComponent();

			if (_headerContent == null) {
				throw new NullReferenceException("_headerContent is not initialized");
			}

			if (_content == null) {
				throw new NullReferenceException("_content is not initialized");
			}

			if (_button == null) {
				throw new NullReferenceException("_button is not initialized");
			}

			if (_toggle == null) {
				throw new NullReferenceException("_toggle is not initialized");
			}

			this.SetBinding(HeaderColorsProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.ExpanderColorBlock)));
			this.SetBinding(BackgroundColorProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.GrayWhite)));

			SetValue(s_HeaderPropertyKey, _headerContent);
			SetValue(s_ContentPropertyKey, _content);

			// The handler captures only a weak reference, so the toggle's subscription does not
			// keep this instance alive; once it is collected the handler does nothing.
			var selfReference = new WeakReference<SelectableExpanderTransform>(this);
			_toggle.PropertyChanged += (s, args) => {
				if (args.PropertyName == nameof(Mux.Markup.Toggle.IsOn) && selfReference.TryGetTarget(out var self)) {
					UpdateHeaderCornerRadius(self);
				}
			};
		}

		void OnClickHeader()
		{
			// All comparisons here use == on object, so they compare references. Example: with
			// Value=A and InheritedValue=P, ActiveValue=P takes the fourth branch and
			// ActiveValue=B takes the last; both set ActiveValue to A.
			if (Value == ActiveValue) {
				return;
			}

			// 親が選択されていて、ActivateValueが未設定の時は何もしない
			else if (Value != ActiveValue && Value == InheritedValue && ActiveValue == null) {
				return;
			}

			// 親が選択されているが、子が選択されている場合、親が選ばれたことにする
			else if (Value != ActiveValue && Value == InheritedValue && ActiveValue != null) {
				// Clearing ActiveValue makes this node count as selected through InheritedValue,
				// matching the rule in UpdateSelectState.
				ActiveValue = null;
				UpdateSelectState(this);
			}

			// 親が選択されている、自分が未設定のとき、自分を選択したことにする
			else if (Value != ActiveValue && Value != InheritedValue && ActiveValue == null) {
				ActiveValue = Value;
				UpdateSelectState(this);
			}

			// 親が選択されていて、自分は別のものがまたはnull、自分が選択された状態にする
			else if (Value != ActiveValue && Value != InheritedValue && ActiveValue == InheritedValue) {
				ActiveValue = Value;
				UpdateSelectState(this);
			}

			// 自分、親、選択中の値がそれぞれ非NullかつすべてがバラバラならActiveに自分をセットする
			// 親と選択中の値が同じであっても自分をActiveにしたい
			else if (Value != ActiveValue && Value != InheritedValue && ActiveValue != InheritedValue && ActiveValue != null) {
				ActiveValue = Value;
				UpdateSelectState(this);
			}
		}

		static void OnActiveValueChanged([NotNull] BindableObject sender, object oldValue, object newValue)
		{
			// Both handlers ignore the old and new values and recompute from the current
			// properties.
			var self = (SelectableExpanderTransform) sender;
			UpdateSelectState(self);
		}

		static void OnInheritedValueChanged([NotNull] BindableObject sender, object oldValue, object newValue)
		{
			var self = (SelectableExpanderTransform) sender;
			UpdateSelectState(self);
		}

		static void OnIsOnChanged(BindableObject sender, object oldValue, object newValue)
		{
			var before = (bool) oldValue;
			var after = (bool) newValue;

			// Only a real change starts a cross-fade.
			if (before == after) {
				return;
			}

			var self = (SelectableExpanderTransform) sender;

			// The null-conditional skips the cross-fade when the animator element or its Unity
			// body is unavailable.
			var animator = self._animator?.Body;
			if (animator != null) {
				animator.CrossFade(after ? "Layer.Expanded" : "Layer.Collapsed", self.TransitionDuration);
			}
		}

		internal void OnPointerClickHeader(PointerEventData eventData)
		{
			// Forwards the raw pointer data to subscribers; selection itself is handled separately
			// in OnClickHeader.
			HeaderClicked?.Invoke(eventData);
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			// These refreshes run again in AwakeInMainThread. Whichever of the two happens last is
			// the one that gets past the context and _awoken guards.
			UpdateAnimatorController();
			UpdateSelectState(this);
			UpdateHeaderCornerRadius(this);
		}

		protected override void AwakeInMainThread()
		{
			base.AwakeInMainThread();

			// Set before the updates below, since each of them returns early while it is false.
			_awoken = true;

			UpdateAnimatorController();
			UpdateSelectState(this);
			UpdateHeaderCornerRadius(this);
		}

		void UpdateAnimatorController()
		{
			if (!(BindingContext is ViewModelBase viewModel)) {
				return;
			}

			if (!_awoken) {
				return;
			}

			// The initial controller follows IsOn at this moment. For example, IsOn true selects
			// the initially-expanded controller, so the panel starts open without playing a
			// transition.
			var animatorController = IsOn ? viewModel.Resources.ExpanderInitiallyExpandedAnimatorController : viewModel.Resources.ExpanderInitiallyCollapsedAnimatorController;

			SetValue(s_ActiveAnimatorControllerPropertyKey, animatorController);
		}

		static void UpdateSelectState([NotNull] SelectableExpanderTransform self)
		{
			if (self._button == null || self._toggle == null || self._arrowText == null) {
				return;
			}

			if (!(self.BindingContext is ViewModelBase)) {
				return;
			}

			if (!self._awoken) {
				return;
			}

			// Selected when this node's value is the active one, or when nothing is active and it
			// matches the inherited value. Example: ActiveValue=null and Value == InheritedValue
			// gives selected; ActiveValue=B with Value=A gives unselected.
			if (self.Value == self.ActiveValue || (self.ActiveValue == null && self.Value == self.InheritedValue)) {
				self._button.SetBinding(Selectable<UnityEngine.UI.Button>.ColorsProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.SelectedToggleColorBlock)));
				self._toggle.SetBinding(Selectable<UnityEngine.UI.Toggle>.ColorsProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.SelectedToggleColorBlock)));
				self._arrowText.SetBinding(Graphic<UnityEngine.UI.Text>.ColorProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.White)));
				// Button, toggle and arrow colours are rebound together so the three stay
				// consistent with IsSelected.
				self.SetValue(s_IsSelectedPropertyKey, true);
			}
			else {
				self._button.SetBinding(Selectable<UnityEngine.UI.Button>.ColorsProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.DefaultToggleColorBlock)));
				self._toggle.SetBinding(Selectable<UnityEngine.UI.Toggle>.ColorsProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.DefaultToggleColorBlock)));
				self._arrowText.SetBinding(Graphic<UnityEngine.UI.Text>.ColorProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.BlackFade40)));
				self.SetValue(s_IsSelectedPropertyKey, false);
			}
		}

		static void UpdateHeaderCornerRadius([NotNull] SelectableExpanderTransform self)
		{
			if (self._toggle == null || self._headerBackground == null) {
				return;
			}

			if (!self._awoken) {
				return;
			}

			// Reads the inner toggle's IsOn, not this class's IsOn, because the update is
			// triggered by the toggle's own PropertyChanged.
			if (self._toggle.IsOn) {
				// ExpanderHeader見出し部分の下角丸の設定
				self._headerBackground.BottomLeft = 0f;
				self._headerBackground.BottomRight = 0f;
			}
			else {
				// ExpanderHeader下角丸の設定
				self._headerBackground.BottomLeft = self.BackgroundCornerRadiusSize;
				self._headerBackground.BottomRight = self.BackgroundCornerRadiusSize;
			}
		}
	}
}
