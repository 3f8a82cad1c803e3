/*
 * Wraps a UI component for a context-menu entry as a markup element, exposing its label, shortcut
 * label, color flags, enabled state, divider settings, button and click callback as bindable
 * properties. Each property is created with a setter lambda that writes a changed value straight
 * into the matching field of Body. AwakeInMainThread then copies the current value of every
 * property into Body once more, so the component starts with whatever was set before it woke.
 */
using System;
using Xamarin.Forms;
using MilaBex.UI.Component;
using UnityEngine.UI;
using UnityEngine;
using Button = UnityEngine.UI.Button;

namespace MilaBex.UI.View
{
    public class ContextMenuItem : Mux.Markup.Component<MilaBex.UI.Component.ContextMenuItem>
    {
        /// <summary>
        /// Every property below follows the same pattern: the lambda pushes a changed value into
        /// Body, and the CLR property reads and writes through GetValue and SetValue.
        /// </summary>
        public static readonly BindableProperty TextProperty = CreateBindableBodyProperty<UnityEngine.UI.Text>(nameof(Text), typeof(ContextMenuItem), (body, value) => body.text = value, defaultBindingMode: BindingMode.OneWay);
        public UnityEngine.UI.Text Text { get => (UnityEngine.UI.Text)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public static readonly BindableProperty ShortcutTextProperty = CreateBindableBodyProperty<UnityEngine.UI.Text>(nameof(ShortcutText), typeof(ContextMenuItem), (body, value) => body.shortcutText = value, defaultBindingMode: BindingMode.OneWay);
        public UnityEngine.UI.Text ShortcutText { get => (UnityEngine.UI.Text)GetValue(ShortcutTextProperty); set => SetValue(ShortcutTextProperty, value); }

        public static readonly BindableProperty IsRedProperty = CreateBindableBodyProperty<bool>(nameof(IsRed), typeof(ContextMenuItem), (body, value) => body.isRed = value, defaultValue: false, defaultBindingMode: BindingMode.OneWay);
        public bool IsRed { get => (bool)GetValue(IsRedProperty); set => SetValue(IsRedProperty, value); }

        public static readonly BindableProperty IsGrayProperty = CreateBindableBodyProperty<bool>(nameof(IsGray), typeof(ContextMenuItem), (body, value) => body.isGray = value, defaultValue: false, defaultBindingMode: BindingMode.OneWay);
        public bool IsGray { get => (bool)GetValue(IsGrayProperty); set => SetValue(IsGrayProperty, value); }

        /// <summary>
        /// Defaults to true, the only flag here that starts enabled, so an item is clickable unless
        /// told otherwise.
        /// </summary>
        public static readonly BindableProperty InteractableProperty = CreateBindableBodyProperty<bool>(nameof(Interactable), typeof(ContextMenuItem), (body, value) => body.interactable = value, defaultValue: true, defaultBindingMode: BindingMode.OneWay);
        public bool Interactable { get => (bool)GetValue(InteractableProperty); set => SetValue(InteractableProperty, value); }

        public static readonly BindableProperty IsDivideProperty = CreateBindableBodyProperty<bool>(nameof(IsDivide), typeof(ContextMenuItem), (body, value) => body.isDivide = value, defaultValue: false, defaultBindingMode: BindingMode.OneWay);
        public bool IsDivide { get => (bool)GetValue(IsDivideProperty); set => SetValue(IsDivideProperty, value); }

        public static readonly BindableProperty DivideTransformProperty = CreateBindableBodyProperty<RectTransform>(nameof(DivideTransform), typeof(ContextMenuItem), (body, value) => body.divideTransform = value, defaultBindingMode: BindingMode.OneWay);
        public RectTransform DivideTransform { get => (RectTransform)GetValue(DivideTransformProperty); set => SetValue(DivideTransformProperty, value); }

        public static readonly BindableProperty ItemButtonProperty = CreateBindableBodyProperty<Button>(nameof(ItemButton), typeof(ContextMenuItem), (body, value) => body.itemButton = value, defaultBindingMode: BindingMode.OneWay);
        public Button ItemButton { get => (Button)GetValue(ItemButtonProperty); set => SetValue(ItemButtonProperty, value); }

        /// <summary>
        /// The only property bound TwoWay; all the others are OneWay.
        /// </summary>
        public static readonly BindableProperty OnClickProperty = CreateBindableBodyProperty<Action>(nameof(OnClick), typeof(ContextMenuItem), (body, value) => body.onClick = value, defaultBindingMode: BindingMode.TwoWay);
        public Action OnClick { get => (Action)GetValue(OnClickProperty); set => SetValue(OnClickProperty, value); }

        /// <summary>
        /// Copies all nine properties into Body in one pass before base.AwakeInMainThread runs, so
        /// any base awake logic sees the component already filled in. A property added above must
        /// also be copied here, or Body keeps its own default until that property next changes.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            Body.text = Text;
            Body.shortcutText = ShortcutText;
            Body.isRed = IsRed;
            Body.isGray = IsGray;
            Body.interactable = Interactable;
            Body.isDivide = IsDivide;
            Body.divideTransform = DivideTransform;
            Body.itemButton = ItemButton;
            Body.onClick = OnClick;
            base.AwakeInMainThread();
        }
    }
}
