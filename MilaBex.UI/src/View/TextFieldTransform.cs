/*
 * Wraps a Unity input field as a bindable text field whose Text, Label, Placeholder, focus ring
 * color and a read-only count string can be bound. Changes to Text or CharacterLimit recompute
 * CharacterLimitText as "length/limit". AwakeInMainThread hooks a validator that drops typed CR
 * and LF and a value-changed listener that strips them from the text; DestroyMuxInMainThread
 * unhooks the same two handlers. Select and deselect handlers switch the focus ring between a
 * bound theme color and transparent.
 */
using Mux;
using Mux.Markup;
using System;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;
using Font = UnityEngine.Font;

namespace MilaBex.UI.View
{
    public sealed partial class TextFieldTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// オーサリング内で最初から表示しておくテキスト
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
        /// <summary>
        /// 表示名
        /// </summary>
        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }
        /// <summary>
        /// アシスティブテキスト
        /// </summary>
        public string AssistiveText
        {
            get => (string)GetValue(AssistiveTextProperty);
            set => SetValue(AssistiveTextProperty, value);
        }
        /// <summary>
        /// アサーティブラベル
        /// </summary>
        public string AssertiveLabel
        {
            get => (string)GetValue(AssertiveLabelProperty);
            set => SetValue(AssertiveLabelProperty, value);
        }
        /// <summary>
        /// プレースホルダー
        /// テキスト内容が空欄の際に表示する
        /// </summary>
        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }
        /// <summary>
        /// 最大文字数
        /// </summary>
        public int CharacterLimit
        {
            get => (int)GetValue(CharacterLimitProperty);
            set => SetValue(CharacterLimitProperty, value);
        }
        /// <summary>
        /// 文字数/最大文字数
        /// </summary>
        public string CharacterLimitText => (string)GetValue(CharacterLimitTextProperty);
        /// <summary>
        /// フォーカスリングの色
        /// </summary>
        public Color FocusRingColor
        {
            get => (Color)GetValue(FocusRingColorProperty);
            set => SetValue(FocusRingColorProperty, value);
        }

        /// <summary>
        /// Kept in a field so the same delegate instance reaches AddListener and RemoveListener; a
        /// fresh lambda would not match, and the listener would never be removed.
        /// </summary>
        private readonly UnityAction<string> _onValueChangedHandler;

        public TextFieldTransform()
        {
            InitializeComponent();

            // Only a weak reference is captured, so the listener held by the Unity input field
            // does not by itself keep this object alive.
            _onValueChangedHandler = CreateOnValueChangedHandler(new WeakReference<TextFieldTransform>(this));
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            // The property pattern's null checks skip UnityEngine.Object's overloaded equality, so
            // the extra != null is what filters out a Body whose Unity object has already been
            // destroyed.
            if (_inputField is { Body: { } inputField } && inputField != null)
            {
                inputField.onValidateInput += OnValidateInput;
                inputField.onValueChanged.AddListener(_onValueChangedHandler);
            }
        }

        /// <summary>
        /// Removes the two handlers added in AwakeInMainThread before the base teardown runs.
        /// </summary>
        protected override void DestroyMuxInMainThread()
        {
            if (_inputField is { Body: { } inputField } && inputField != null)
            {
                inputField.onValidateInput -= OnValidateInput;
                inputField.onValueChanged.RemoveListener(_onValueChangedHandler);
            }

            base.DestroyMuxInMainThread();
        }

        private static UnityAction<string> CreateOnValueChangedHandler(WeakReference<TextFieldTransform> weakSelf)
        {
            return value =>
            {
                // If this object has been collected, the change is silently ignored.
                if (weakSelf.TryGetTarget(out var self))
                {
                    self.OnValueChanged(value);
                }
            };
        }

        #region Bindable Property

        /// <summary>
        /// <see cref="Text"/>のバインダブルプロパティ
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(TextFieldTransform), "", BindingMode.TwoWay, null, OnTextPropertyChanged);

        /// <summary>
        /// TextProperty binds TwoWay by default; every change to it refreshes the count.
        /// </summary>
        private static void OnTextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((TextFieldTransform)bindable).UpdateCharacterLimitText();
        }

        /// <summary>
        /// <see cref="Label"/>のバインダブルプロパティ
        /// </summary>
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(
            nameof(Label), typeof(string), typeof(TextFieldTransform), null);

        /// <summary>
        /// <see cref="AssertiveLabel"/>のバインダブルプロパティ
        /// </summary>
        public static readonly BindableProperty AssertiveLabelProperty = BindableProperty.Create(
            nameof(AssertiveLabel), typeof(string), typeof(TextFieldTransform), null);

        /// <summary>
        /// <see cref="AssistiveText"/>のバインダブルプロパティ
        /// </summary>
        public static readonly BindableProperty AssistiveTextProperty = BindableProperty.Create(
            nameof(AssistiveText), typeof(string), typeof(TextFieldTransform), null);

        /// <summary>
        /// <see cref="Placeholder"/>のバインダブルプロパティ
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
            nameof(Placeholder), typeof(string), typeof(TextFieldTransform), null);

        /// <summary>
        /// <see cref="CharacterLimit"/>のバインダブルプロパティ
        /// </summary>
        public static readonly BindableProperty CharacterLimitProperty = BindableProperty.Create(
            nameof(CharacterLimit), typeof(int), typeof(TextFieldTransform), 0, BindingMode.OneWay, null, OnCharacterLimitChanged);

        private static void OnCharacterLimitChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((TextFieldTransform)bindable).UpdateCharacterLimitText();
        }

        private void UpdateCharacterLimitText()
        {
            // Example: Text "abc" with CharacterLimit 10 gives "3/10"; a null Text counts as 0,
            // giving "0/10". Only the two change callbacks call this, so the value stays null
            // until Text or CharacterLimit first changes.
            SetValue(s_characterLimitTextPropertyKey, $"{Text?.Length ?? 0}/{CharacterLimit}");
        }

        /// <summary>
        /// The key stays private so only this class can write CharacterLimitText, while the public
        /// property below lets markup bind to it.
        /// </summary>
        private static readonly BindablePropertyKey s_characterLimitTextPropertyKey = BindableProperty.CreateReadOnly(
            nameof(CharacterLimitText), typeof(string), typeof(TextFieldTransform), null);

        /// <summary >
        /// <see cref="CharacterLimitText"/>のバインダブルプロパティ
        /// </summary >
        public static readonly BindableProperty CharacterLimitTextProperty = s_characterLimitTextPropertyKey.BindableProperty;

        /// <summary>
        /// <see cref="FocusRingColor"/>のバインダブルプロパティ
        /// </summary >
        public static readonly BindableProperty FocusRingColorProperty = BindableProperty.Create(
            nameof(FocusRingColor), typeof(Color), typeof(TextFieldTransform), Color.clear);

        #endregion
        void OnSelect(BaseEventData e)
        {
            // Binds the ring to the CaldatraBlueFade40 entry through
            // ViewModelBase.CreateColorBinding instead of assigning a fixed color.
            SetBinding(FocusRingColorProperty, ViewModelBase.CreateColorBinding(nameof(global::MilaBex.UI.ColorSet.CaldatraBlueFade40)));
        }
        void OnDeselect(BaseEventData e)
        {
            // Hides the ring by setting it back to the transparent default.
            SetValue(FocusRingColorProperty, Color.clear);
        }
        /// <summary>
        /// Unity's InputField discards a character when the validator returns '\0', so typed
        /// carriage returns and line feeds never enter the text; input and index are not used.
        /// </summary>
        private static char OnValidateInput(string input, int index, char added)
        {
            return added switch 
            {
                '\r' or '\n' => '\0',
                _ => added
            };
        }

        private void OnValueChanged(string value)
        {
            // Both checks are needed: the wrapper may be missing, and its Body may be a destroyed
            // Unity object that only Unity's == reports as null.
            if (_inputField is null)
            {
                return;
            }
            var inputField = _inputField.Body;
            if (inputField == null)
            {
                return;
            }
            // Covers text that reaches the field without passing the validator, such as text
            // assigned directly: "ab", CR, LF, "cd" becomes "abcd".
            var new_text = value.Replace("\r", "").Replace("\n", "");
            // Writing inputField.text raises onValueChanged again, but the second pass finds
            // nothing to strip and stops here, so there is no loop.
            if (value != new_text)
            {
                inputField.text = new_text;
            }
        }
    }
}
