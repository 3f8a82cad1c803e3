/*
 * Keeps one color in step across three holders: the CurrentColor bindable property (a
 * ScreenColor), the UnityColor bindable property (a UnityEngine.Color) and the view model's
 * CurrentScreenColor. A change to any of them is pushed to the other two. Each of those writes is
 * guarded by an inequality or IsSameColor check, so the property-changed callbacks it sets off
 * stop instead of looping. Pointer presses on the huePreview element become normalized coordinates
 * that are sent to the view model as saturation and value.
 */
using Mux.Markup;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MilaBex.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Messages = MilaBex.UI.Messages.Messages;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor.ColorSelector
{
    public sealed partial class ColorSelector : TranslatableRectTransform
    {
        /// <summary>
        /// Default is hue 0 with saturation and value 0.5. TwoWay lets bound sources receive edits
        /// made inside the selector.
        /// </summary>
        public static readonly BindableProperty CurrentColorProperty =
            BindableProperty.Create(
                nameof(CurrentColor),
                typeof(ScreenColor),
                typeof(ColorSelector),
                ScreenColor.FromHsv(0, 0.5f, 0.5f),
                BindingMode.TwoWay,
                propertyChanged:OnCurrentColorChanged
                );

        public ScreenColor CurrentColor
        {
            get => (ScreenColor)GetValue(CurrentColorProperty);
            set => SetValue(CurrentColorProperty, value);
        }

        /// <summary>
        /// Default is CurrentColor's default converted with .Color, so both properties start out
        /// describing the same color.
        /// </summary>
        public static readonly BindableProperty UnityColorProperty =
            BindableProperty.Create(
                nameof(UnityColor),
                typeof(UnityEngine.Color),
                typeof(ColorSelector),
                ScreenColor.FromHsv(0, 0.5f, 0.5f).Color,
                BindingMode.TwoWay,
                propertyChanged:OnUnityColorChanged
            );

        public UnityEngine.Color UnityColor
        {
            get => (UnityEngine.Color)GetValue(UnityColorProperty);
            set => SetValue(UnityColorProperty, value);
        }

        public string RGBSlidersHeader => Messages.Current.GUI.AvatarEditor.TextureEditor.ColorSelector.RGBSlidersHeader;

        public ColorSelectorViewModel ViewModel { get; } = new ColorSelectorViewModel();

        public ColorSelector()
        {
            // Copies the property default into the view model before subscribing to Updated and
            // before InitializeComponent applies any markup values.
            ViewModel.CurrentScreenColor = CurrentColor;
            ViewModel.Updated += OnColorSelectorModelUpdated;
            InitializeComponent();
        }

        /// <summary>
        /// Raising a change for RGBSlidersHeader makes bindings re-read the header from the current
        /// Messages.
        /// </summary>
        protected override void TextPropertyChange()
        {
            OnPropertyChanged(nameof(RGBSlidersHeader));
        }

        private static void OnCurrentColorChanged(BindableObject sender, object oldValue, object newValue)
        {
            var self = (ColorSelector)sender;
            var screenColor = (ScreenColor)newValue;
            // Skips the write when the view model already holds this color, which ends the round
            // trip through OnColorSelectorModelUpdated.
            if (screenColor != self.ViewModel.CurrentScreenColor)
            {
                self.ViewModel.CurrentScreenColor = screenColor;
            }

            // UnityColor is converted back and compared with IsSameColor. It is overwritten only
            // on a difference, so OnUnityColorChanged doesn't set CurrentColor again.
            if (!ScreenColor.IsSameColor(ScreenColor.FromUnityColor(self.UnityColor), self.CurrentColor))
            {
                self.UnityColor = self.CurrentColor.Color;
            }
        }

        private static void OnUnityColorChanged(BindableObject sender, object oldValue, object newValue)
        {
            var self = (ColorSelector)sender;
            // The property already holds newValue here, so reading UnityColor gives the new color.
            var screenColor = ScreenColor.FromUnityColor(self.UnityColor);
            if (!ScreenColor.IsSameColor(screenColor, self.CurrentColor))
            {
                self.CurrentColor = screenColor;
            }

            if (screenColor != self.ViewModel.CurrentScreenColor)
            {
                self.ViewModel.CurrentScreenColor = screenColor;
            }
        }

        private void OnColorSelectorModelUpdated(ColorSelectorModel model)
        {
            // Writing CurrentColor sets off OnCurrentColorChanged, whose checks then find the view
            // model already matching.
            if (CurrentColor != ViewModel.CurrentScreenColor)
            {
                CurrentColor = ViewModel.CurrentScreenColor;
            }

            if (!ScreenColor.IsSameColor(ScreenColor.FromUnityColor(UnityColor), ViewModel.CurrentScreenColor))
            {
                UnityColor = ViewModel.CurrentScreenColor.Color;
            }
        }

        private void OnHuePreviewDown(BaseEventData data)
        {
            var transform = huePreview.Body;
            var ptrEvent = (PointerEventData)data;
            // Example: in a rect 200 wide with min x -100, local x 50 gives (50+100)/200 = 0.75.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform, ptrEvent.position, ptrEvent.pressEventCamera, out var localPos);
            localPos = (localPos - transform.rect.min) / transform.rect.size;
            // Presses outside the rect clamp to 0 or 1 on each axis.
            localPos = Vector2.Min(Vector2.Max(localPos, Vector2.zero), Vector2.one);
            ViewModel.SetSaturationValue(localPos.x, localPos.y);
        }
    }
}
