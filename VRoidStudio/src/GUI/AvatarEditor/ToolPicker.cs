/*
 * Builds one square toggle button that stands for a single value of type T in a group of tools. It
 * sets this control as the binding context of an inner Picker. Through it, the picker's selection,
 * interactable state and value are bound to this control's own bindable properties. Changes to
 * Interactable, ActiveValue, Value or ToolTip all call SetIconColor, which rebinds the icon color.
 * A pointer emitter shows the tooltip while the pointer is over the button and hides it again when
 * the pointer leaves.
 */
using System;
using System.Collections.Immutable;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Xamarin.Forms;
using Color = UnityEngine.Color;
using RectTransform = Mux.Markup.RectTransform;
using Text = MilaBex.UI.View.Text;
using Mux.Markup;
using MilaBex.UI.View;
using MilaBex.UI;
using MilaBex.Studio.View;
using Stretch = Mux.Markup.Stretch;

namespace VRoidStudio.GUI.AvatarEditor
{
    internal sealed class ToolPicker<T> : RectTransform
    {
        /// <summary>
        /// Each static color reads one field from a fresh ColorSet once, when the generic type is
        /// first used, so each closed ToolPicker&lt;T&gt; has its own copy.
        /// </summary>
        private static readonly Color DisabledColor = new ColorSet().GrayWhite;
        private static readonly Color SelectedColor = new ColorSet().CaldatraBlue;

        public static readonly BindableProperty IconProperty = BindableProperty.Create(
            nameof(Icon), typeof(string), typeof(ToolPicker<T>), default(string), BindingMode.OneWay);

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public static readonly BindableProperty InteractableProperty = BindableProperty.Create(
            nameof(Interactable), typeof(bool), typeof(ToolPicker<T>), true, BindingMode.OneWay, propertyChanged: OnInteractableChanged);

        /// <summary>
        /// Interactable, ActiveValue, Value and ToolTip changes all re-run the icon color logic so
        /// the icon tint stays in sync with state.
        /// </summary>
        private static void OnInteractableChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((ToolPicker<T>)sender).SetIconColor(sender);
        }

        public bool Interactable
        {
            get => (bool)GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        /// <summary>
        /// TwoWay lets a selection made in the inner picker flow back out to whatever is bound to
        /// ActiveValue.
        /// </summary>
        public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create(
            nameof(ActiveValue), typeof(T), typeof(ToolPicker<T>), default(T), BindingMode.TwoWay, propertyChanged: OnActiveValueChanged);

        private static void OnActiveValueChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((ToolPicker<T>)sender).SetIconColor(sender);
        }

        public T ActiveValue
        {
            get => (T)GetValue(ActiveValueProperty);
            set => SetValue(ActiveValueProperty, value);
        }

        public static readonly BindableProperty ToolTipProperty = BindableProperty.Create(
            nameof(ToolTip), typeof(string), typeof(ToolPicker<T>), default(string), propertyChanged: OnToolTipChanged);

        private static void OnToolTipChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((ToolPicker<T>)sender).SetIconColor(sender);
        }

        /// <summary>
        /// No default is given, so Value starts as default(T). Its changes also go through
        /// OnActiveValueChanged, because the icon color depends on both values.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value), typeof(T), typeof(ToolPicker<T>), propertyChanged: OnActiveValueChanged);

        public T Value
        {
            get => (T)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string ToolTip
        {
            get => (string)GetValue(ToolTipProperty);
            set => SetValue(ToolTipProperty, value);
        }

        private readonly Text _icon;

        private readonly MilaBex.UI.View.ToolTip _toolTip;

        public ToolPicker()
        {
            _icon = new Text()
            {
                Alignment = TextAnchor.MiddleCenter,
                FontSize = 18,
            };
            _toolTip = new MilaBex.UI.View.ToolTip();

            // This rounded shape becomes the toggle's graphic through the Body binding below.
            var selectedBackground = new MilaBex.UI.View.CornerRadius
            {
                Color = SelectedColor,
                TopLeft = 4f,
                TopRight = 4f,
                BottomRight = 4f,
                BottomLeft = 4f,
            };
            var selectedTransform = new RectTransform
            {
                X = new Stretch(),
                Y = new Stretch(),
            };
            selectedTransform.Add(selectedBackground);

            // This shape is the picker's target graphic, the one the selectable's color block
            // tints.
            var body = new VRoidStudio.GUI.UserControls.CornerRadius()
            {
                TopLeft = 4f,
                TopRight = 4f,
                BottomRight = 4f,
                BottomLeft = 4f,
            };
            var bodyTransform = new RectTransform
            {
                X = new Stretch(),
                Y = new Stretch(),
            };
            bodyTransform.Add(body);

            _icon.SetBinding(
                Mux.Markup.Text.FontProperty,
                new Binding("Resources.IconsFont", BindingMode.OneWay, source: BindingContext));
            // The icon glyph is whatever string Icon holds, shown in the icon font.
            _icon.SetBinding(
                Mux.Markup.Text.ContentProperty,
                new Binding(nameof(Icon), BindingMode.TwoWay, source: this));
            var iconTransform = new RectTransform
            {
                X = new Stretch(),
                Y = new Stretch(),
            };
            iconTransform.Add(_icon);

            // The tooltip starts hidden. Its left edge is pinned to the button's horizontal
            // centre, and its top edge is pinned to the button's bottom, so it hangs below the
            // button.
            _toolTip.ActiveSelf = false;
            _toolTip.X = new Sized() { Anchor = 0.5f, Pivot = 0.0f, };
            _toolTip.Y = new Sized() { Anchor = 0.0f, Pivot = 1.0f, };
            _toolTip.SetBinding(
                MilaBex.UI.View.ToolTip.TextProperty,
                new Binding(nameof(ToolTip), BindingMode.OneWay, source: this));

            var picker = new Picker<T>();
            // These bindings are resolved against BindingContext, which is set to this control
            // below. Path strings such as nameof(Value) therefore read this ToolPicker's own
            // properties.
            picker.SetBinding(
                Mux.Markup.Toggle.GraphicProperty,
                new Binding("Body", BindingMode.OneWay, source: selectedBackground));
            picker.SetBinding(
                Selectable<UnityEngine.UI.Toggle>.InteractableProperty,
                nameof(Interactable));
            picker.SetBinding(
                Picker<T>.ActiveValueProperty,
                nameof(ActiveValue));
            picker.SetBinding(
                Selectable<UnityEngine.UI.Toggle>.TargetGraphicProperty,
                new Binding("Body", BindingMode.OneWay, source: body));
            picker.SetBinding(
                Picker<T>.ValueProperty,
                nameof(Value));
            picker.BindingContext = this;
            picker.Colors = new ColorSet().ToolPickerColorBlock;

            var pointerEventEmitter = new PointerEventEmitter();
            pointerEventEmitter.OnPointerEnter += OnPointerEnter;
            pointerEventEmitter.OnPointerExit += OnPointerExit;

            Add(selectedTransform);
            Add(bodyTransform);
            Add(iconTransform);
            Add(_toolTip);
            Add(picker);
            Add(pointerEventEmitter);
            // Gives each tool a preferred size of 32 by 32 for whatever layout group holds it.
            Add(new LayoutElement
            {
                PreferredWidth = 32,
                PreferredHeight = 32,
            });
        }

        private void OnPointerEnter(BaseEventData data)
        {
            _toolTip.ActiveSelf = true;
        }

        private void OnPointerExit(BaseEventData data)
        {
            _toolTip.ActiveSelf = false;
        }

        /// <summary>
        /// The static callbacks pass the changed instance as sender. Each call replaces the icon's
        /// earlier color binding. For example, if Interactable is true and Value and ActiveValue
        /// are both 2, the icon is White. If ActiveValue becomes 3, the icon is BlackFade40. If
        /// Interactable is false, the icon is BlackFade20 whatever the values are. Equals is called
        /// on Value, so Value must not be null while the control is interactable.
        /// </summary>
        private void SetIconColor(BindableObject sender)
        {
            var self = (ToolPicker<T>)sender;
            if (self.Interactable)
            {
                if (self.Value.Equals(self.ActiveValue))
                {
                    self._icon.SetBinding(Graphic<UnityEngine.UI.Text>.ColorProperty, ViewModelBase.CreateColorBinding("White"));
                }
                else
                {
                    self._icon.SetBinding(Graphic<UnityEngine.UI.Text>.ColorProperty, ViewModelBase.CreateColorBinding("BlackFade40"));
                }
            }
            else
            {
                self._icon.SetBinding(Graphic<UnityEngine.UI.Text>.ColorProperty, ViewModelBase.CreateColorBinding("BlackFade20"));
            }
        }
    }
}
