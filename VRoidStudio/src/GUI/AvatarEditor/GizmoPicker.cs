/*
 * A round 40-unit toggle button that picks one value of type T for a shared ActiveValue, drawn as
 * a background, a selection highlight, an icon glyph and a hover tooltip. It builds its children
 * in AwakeInMainThread and binds an inner Picker to its own properties. Interactable and
 * ActiveValue are two-way, so clicks on the picker flow back out to the caller's binding. Changes
 * to Interactable, ActiveValue or ToolTip recolour the icon through SetIconColor. The icon's
 * colour depends on whether the button is enabled and whether Value equals ActiveValue.
 */
namespace VRoidStudio.GUI.AvatarEditor {
    using Mux.Markup;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using MilaBex.Studio.View;
    using MilaBex.UI;
    using MilaBex.UI.Component;
    using MilaBex.UI.View;
    using Xamarin.Forms;
    using Color = UnityEngine.Color;
    using CornerRadius = MilaBex.UI.View.CornerRadius;
    using Picker = MilaBex.UI.View.Picker;
    using RectTransform = Mux.Markup.RectTransform;
    using Text = MilaBex.UI.View.Text;
    using ToolTip = MilaBex.UI.View.ToolTip;
    using Stretch = Mux.Markup.Stretch;

    internal sealed class GizmoPicker<T> : RectTransform {
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(string), typeof(GizmoPicker<T>), null, BindingMode.OneWay, null, null, null, null, null);
        public static readonly BindableProperty InteractableProperty = BindableProperty.Create("Interactable", typeof(bool), typeof(GizmoPicker<T>), false, BindingMode.TwoWay, null, OnInteractableChanged, null, null, null);

        /// <summary>
        /// Two-way, so when the inner picker is clicked its new value is pushed back to whatever
        /// this property is bound to.
        /// </summary>
        public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create("ActiveValue", typeof(T), typeof(GizmoPicker<T>), default(T), BindingMode.TwoWay, null, OnActiveValueChanged, null, null, null);

        public static readonly BindableProperty ToolTipProperty = BindableProperty.Create("ToolTip", typeof(string), typeof(GizmoPicker<T>), null, BindingMode.OneWay, null, OnToolTipChanged, null, null, null);
        public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(T), typeof(GizmoPicker<T>), null, BindingMode.OneWay, null, null, null, null, null);
        public static readonly BindableProperty DeselectableProperty = BindableProperty.Create("Deselectable", typeof(bool), typeof(GizmoPicker<T>), false, BindingMode.OneWay, null, null, null, null, null);
        public static readonly BindableProperty DeselectValueProperty = BindableProperty.Create("DeselectValue", typeof(T), typeof(GizmoPicker<T>), default(T), BindingMode.OneWay, null, null, null, null, null);
        private readonly Mux.Markup.Text _icon;
        private readonly ToolTip _toolTip;

        public GizmoPicker() {
            this._icon = new Text {
                Alignment = TextAnchor.MiddleCenter,
                FontSize = 18
            };
            this._toolTip = new MilaBex.UI.View.ToolTip();
        }

        private static void OnInteractableChanged(BindableObject sender, object oldValue, object newValue) {
            GizmoPicker<T>.SetIconColor(sender);
        }

        private static void OnActiveValueChanged(BindableObject sender, object oldValue, object newValue) {
            GizmoPicker<T>.SetIconColor(sender);
        }

        private static void OnToolTipChanged(BindableObject sender, object oldValue, object newValue) {
            GizmoPicker<T>.SetIconColor(sender);
        }

        /// <summary>
        /// Example for GizmoPicker&lt;int&gt; with Value 2: with ActiveValue 2 and Interactable
        /// true, the icon binds to SelectionForeground; with ActiveValue 3 it binds to Gray40; with
        /// Interactable false it gets Gray10 whatever the values. BindingContext must be a
        /// ViewModelBase when any of the three properties changes, or the cast throws. For a
        /// reference-type T, Value must be non-null because Equals is called on it. A change to
        /// Value alone does not trigger this method.
        /// </summary>
        private static void SetIconColor(BindableObject sender) {
            var colorSet = ((ViewModelBase)sender.BindingContext).ColorSet;
            var gizmoPicker = (GizmoPicker<T>)sender;
            if (gizmoPicker.Interactable) {
                if (gizmoPicker.Value.Equals(gizmoPicker.ActiveValue)) {
                    gizmoPicker._icon.SetBinding(Graphic<UnityEngine.UI.Text>.ColorProperty, ViewModelBase.CreateColorBinding("SelectionForeground"));
                } else {
                    gizmoPicker._icon.SetBinding(Graphic<UnityEngine.UI.Text>.ColorProperty, ViewModelBase.CreateColorBinding("Gray40"));
                }
            } else {
                // The disabled colour is assigned directly from the current ColorSet rather than
                // bound by name, unlike the two enabled branches.
                gizmoPicker._icon.Color = colorSet.Gray10;
            }
        }
        public string Icon {
            get { return (string)this.GetValue(IconProperty); }
            set { this.SetValue(IconProperty, value); }
        }
        public bool Interactable {
            get { return (bool)this.GetValue(InteractableProperty); }
            set { this.SetValue(InteractableProperty, value); }
        }

        public T ActiveValue {
            get { return (T)this.GetValue(ActiveValueProperty); }
            set { this.SetValue(ActiveValueProperty, value); }
        }

        public string ToolTip {
            get { return (string)this.GetValue(ToolTipProperty); }
            set { this.SetValue(ToolTipProperty, value); }
        }
        public T Value {
            get { return (T)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }
        public bool Deselectable {
            get { return (bool)this.GetValue(DeselectableProperty); }
            set { this.SetValue(DeselectableProperty, value); }
        }
        public T DeselectValue {
            get { return (T)this.GetValue(DeselectValueProperty); }
            set { this.SetValue(DeselectValueProperty, value); }
        }
        protected override void AwakeInMainThread() {
            base.AwakeInMainThread();
            // Casting and discarding checks the binding context's type up front: a non-null
            // context that is not a ViewModelBase throws here.
            _ = (ViewModelBase)this.BindingContext;
            const float buttonSize = 40;
            // Only the inner picker's target graphic, the background, is tinted. It stays white
            // when normal or selected and is multiplied by 10% black when hovered, pressed or
            // disabled.
            var colors = new ColorBlock { colorMultiplier = 1, normalColor = new Color(1, 1, 1, 1), highlightedColor = new Color(0, 0, 0, 0.1f), pressedColor = new Color(0, 0, 0, 0.1f), selectedColor = new Color(1, 1, 1, 1), disabledColor = new Color(0, 0, 0, 0.1f) };
            var selectedImageBody = new CornerRadius {
                TopLeft = 32,
                TopRight = 32,
                BottomRight = 32,
                BottomLeft = 32
            };
            selectedImageBody.SetBinding(Graphic<MilaBex.UI.Component.CornerRadius>.ColorProperty, ViewModelBase.CreateColorBinding("CaldatraBlue"));
            var selectedImage = new RectTransform {
                X = new Stretch(),
                Y = new Stretch()
            };
            selectedImage.Add(selectedImageBody);
            var imageBody = new CornerRadius {
                TopLeft = 32,
                TopRight = 32,
                BottomRight = 32,
                BottomLeft = 32
            };
            imageBody.SetBinding(Graphic<MilaBex.UI.Component.CornerRadius>.ColorProperty, ViewModelBase.CreateColorBinding("GrayWhite"));
            var image = new RectTransform {
                X = new Stretch(),
                Y = new Stretch()
            };
            image.Add(imageBody);
            // The font comes from the view model, while the glyph text is bound to this control's
            // own Icon property.
            this._icon.SetBinding(global::MilaBex.UI.View.Text.FontProperty, new Binding("Resources.IconsFont", BindingMode.OneWay, source: this.BindingContext));
            this._icon.SetBinding(global::MilaBex.UI.View.Text.ContentProperty, new Binding("Icon", BindingMode.TwoWay, source: this));
            var icon = new RectTransform {
                X = new Stretch(),
                Y = new Stretch()
            };
            icon.Add(this._icon);
            var picker = new MilaBex.UI.View.Picker();
            // The highlight body is the toggle's graphic, so it appears only while the picker is
            // on. The background body is the target graphic that receives the ColorBlock tints.
            picker.SetBinding(Mux.Markup.Toggle.GraphicProperty, new Binding("Body", BindingMode.OneWay, source: selectedImageBody));
            picker.SetBinding(Selectable<UnityEngine.UI.Toggle>.InteractableProperty, "Interactable");
            picker.SetBinding(Picker.ActiveValueProperty, "ActiveValue");
            picker.SetBinding(Selectable<UnityEngine.UI.Toggle>.TargetGraphicProperty, new Binding("Body", BindingMode.OneWay, source: imageBody));
            picker.SetBinding(Picker.ValueProperty, "Value");
            picker.SetBinding(Picker.DeselectableProperty, "Deselectable");
            picker.SetBinding(Picker.DeselectValueProperty, "DeselectValue");
            picker.Colors = colors;
            // With the context set to this control, the string-path bindings above read
            // GizmoPicker's own properties rather than the view model.
            picker.BindingContext = this;

            // Hidden until the pointer enters. Its left edge sits at the button's horizontal
            // centre and its top edge at the button's bottom, so it hangs just below the button.
            this._toolTip.ActiveSelf = false;
            this._toolTip.X = new Sized { Anchor = 0.5f, Pivot = 0 };
            this._toolTip.Y = new Sized { Anchor = 0, Pivot = 1 };
            this._toolTip.SetBinding(MilaBex.UI.View.ToolTip.TextProperty, new Binding("ToolTip", BindingMode.OneWay, source: this));

            // Pointer enter and exit only toggle the tooltip; selection is handled by the picker.
            var eventObserver = new MilaBex.UI.View.PointerEventEmitter();
            eventObserver.OnPointerEnter += this.OnPointerEnter;
            eventObserver.OnPointerExit += this.OnPointerExit;

            // Unity draws later siblings on top, so this order layers the background, then the
            // highlight, then the icon. The tooltip, picker, event emitter and layout element come
            // after.
            this.Add(image);
            this.Add(selectedImage);
            this.Add(icon);
            this.Add(this._toolTip);
            this.Add(picker);
            this.Add(eventObserver);
            // Gives a 40 by 40 preferred size, which a parent layout group such as GizmoView uses
            // to size the button.
            this.Add(new Mux.Markup.LayoutElement {
                PreferredWidth = buttonSize,
                PreferredHeight = buttonSize
            });
        }
        private void OnPointerEnter(BaseEventData data) {
            this._toolTip.ActiveSelf = true;
        }
        private void OnPointerExit(BaseEventData data) {
            this._toolTip.ActiveSelf = false;
        }
    }
}
