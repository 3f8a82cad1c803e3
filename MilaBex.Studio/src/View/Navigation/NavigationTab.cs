/*
 * Builds a navigation tab from a padded label, a thin strip along the bottom edge and a Picker<T>
 * toggle. The picker's active value is two-way bound to ActiveValue and its own value one-way to
 * Value. Its target graphic is the background image and its toggle graphic is the strip, so the
 * strip shows while the picker is on. Text changes recompute the padding width from the label's
 * preferred width, and IsOn changes swap the label between medium and low emphasis colors. Both
 * updates also run once on awake, because the Unity bodies they read may be absent before then.
 */
using System.ComponentModel;
using Mux.Markup;
using UnityEngine;
using MilaBex.UI;
using Xamarin.Forms;
using CornerRadius = MilaBex.UI.View.CornerRadius;
using Image = MilaBex.UI.View.Image;
using LayoutElement = Mux.Markup.LayoutElement;
using RectMask2D = Mux.Markup.RectMask2D;
using RectTransform = Mux.Markup.RectTransform;
using Stretch = Mux.Markup.Stretch;
using Text = Mux.Markup.Text;
using VerticalLayoutGroup = Mux.Markup.VerticalLayoutGroup;

namespace MilaBex.Studio.View.Navigation
{
    public sealed class NavigationTab<T> : RectTransform
    {
        /// <summary>
        /// Two-way, so a selection made through the picker is written back to whatever binds this
        /// property.
        /// </summary>
        public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create(
            nameof(ActiveValue),
            typeof(T),
            typeof(NavigationTab<T>),
            default(T),
            BindingMode.TwoWay
        );

        /// <summary>
        /// Each change runs OnTextChanged, which resizes the padding to fit the new label width.
        /// </summary>
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(
            nameof(Content),
            typeof(string),
            typeof(NavigationTab<T>),
            "",
            BindingMode.OneWay,
            null,
            OnTextChanged
        );

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value),
            typeof(T),
            typeof(NavigationTab<T>),
            null,
            BindingMode.OneWay
        );

        /// <summary>
        /// These are fields because the static update helpers reach them through the tab instance
        /// after construction.
        /// </summary>
        private readonly MilaBex.UI.View.Text _foregroundText;
        private readonly LayoutElement      _foregroundPaddingLayout;
        private readonly Picker<T>          _picker;

        public T ActiveValue
        {
            get => (T) GetValue(ActiveValueProperty);
            set => SetValue(ActiveValueProperty, value);
        }

        public string Content
        {
            get => (string) GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public T Value
        {
            get => (T) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Repeats the geometry and color updates that were skipped earlier while the label body or
        /// the ColorSet was missing.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            UpdateTextGeometry(this);
            UpdateTextColor(this, _picker.IsOn);
        }

        public NavigationTab()
        {
            // No wrapping in either direction, so preferredWidth reports the full single-line
            // width that UpdateTextGeometry reads.
            _foregroundText = new MilaBex.UI.View.Text
            {
                Alignment = TextAnchor.MiddleLeft,
                VerticalOverflow = VerticalWrapMode.Overflow,
                HorizontalOverflow = HorizontalWrapMode.Overflow,
                SupportRichText = false,
                RaycastTarget   = false,
                FontSize = 16,
            };
            _foregroundPaddingLayout = new LayoutElement();
            // Navigation mode None stops keyboard or gamepad navigation from moving between tabs
            // through this picker.
            _picker = new Picker<T>()
            {
                Navigation = new UnityEngine.UI.Navigation
                {
                    mode = UnityEngine.UI.Navigation.Mode.None,
                },
            };

            var foreground = new RectTransform
            {
                Name = "foreground",
            };
            _foregroundText.SetBinding(
                Text.ContentProperty,
                new Binding(nameof(Content), BindingMode.OneWay, source: this)
            );
            _foregroundText.SetBinding(Text.FontProperty, "Resources.BoldFont");
            // Starts at medium emphasis, and UpdateTextColor replaces this binding whenever IsOn
            // changes.
            _foregroundText.SetBinding(
                MilaBex.UI.View.Text.ColorProperty,
                ViewModelBase.CreateColorBinding("TextMediumEmphasis")
            );
            foreground.Add(_foregroundText);
            // Holds the label row at 20 units tall.
            foreground.Add(new LayoutElement
            {
                MinHeight       = 20,
                PreferredHeight = 20,
            });

            var foregroundPadding = new RectTransform
            {
                Name = "foregroundPadding",
            };
            // Pads 12 above and 16 below the label and centers it horizontally without stretching
            // it.
            foregroundPadding.Add(new VerticalLayoutGroup
            {
                PaddingTop              = 12,
                PaddingBottom           = 16,
                ChildAlignment          = TextAnchor.UpperCenter,
                ChildForceExpandWidth   = false,
                ChildForceExpandHeight  = false,
            });
            // The picker tints this image through its color block, and RectMask2D clips the
            // children to this rect.
            var background = new Image();
            foregroundPadding.Add(background);
            foregroundPadding.Add(new RectMask2D());
            foregroundPadding.Add(_foregroundPaddingLayout);
            foregroundPadding.Add(foreground);

            // A full-width strip 4 units tall, anchored and pivoted at the bottom edge.
            var activeRect = new RectTransform
            {
                Name = "activeRect",
                X = new Stretch(),
                Y = new Sized
                {
                    SizeDelta = 4,
                    Pivot = 0,
                    Anchor = 0,
                },
            };
            // Rounds only the top corners, with a radius of 2, which is half the strip height.
            var activeColor = new CornerRadius
            {
                Color = Colors.CaldatraBlue,
                RaycastTarget = false,
                TopLeft       = 2,
                TopRight      = 2,
            };
            activeRect.Add(activeColor);
            // IgnoreLayout keeps the strip out of the parent vertical layout, so it overlays the
            // bottom instead of adding a row.
            activeRect.Add(new LayoutElement
            {
                IgnoreLayout = true,
            });

            _picker.SetBinding(
                Picker<T>.ActiveValueProperty,
                new Binding(nameof(ActiveValue), BindingMode.TwoWay, source: this)
            );
            _picker.SetBinding(
                Picker<T>.ValueProperty,
                new Binding(nameof(Value), BindingMode.OneWay, source: this)
            );
            _picker.SetBinding(Selectable<UnityEngine.UI.Toggle>.ColorsProperty, "ColorSet.DefaultColorBlock");
            _picker.SetBinding(
                Selectable<UnityEngine.UI.Toggle>.TargetGraphicProperty,
                new Binding(nameof(background.Body), BindingMode.OneWay, source: background)
            );
            // As the toggle graphic, the strip body is shown while the picker is on and hidden
            // while it is off.
            _picker.SetBinding(
                Mux.Markup.Toggle.GraphicProperty,
                new Binding(nameof(activeColor.Body), BindingMode.OneWay, source: activeColor)
            );
            // Text color is switched here instead of through a binding, because it depends on
            // IsOn.
            _picker.PropertyChanged += OnPickerPropertyChanged;

            // The order of the adds sets the layout order: the padded label, then the strip (which
            // the layout ignores), then the picker.
            Add(new VerticalLayoutGroup
            {
                ChildForceExpandWidth   = false,
                ChildForceExpandHeight  = false,
            });
            Add(foregroundPadding);
            Add(activeRect);
            Add(_picker);
        }

        private void OnPickerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change other than IsOn is ignored.
            if (e.PropertyName != nameof(Picker<T>.IsOn))
            {
                return;
            }

            UpdateTextColor(this, ((Picker<T>) sender).IsOn);
        }

        private static void OnTextChanged(BindableObject sender, object oldValue, object newValue)
        {
            UpdateTextGeometry((NavigationTab<T>) sender);
        }

        /// <summary>
        /// Adds 48 to the label's preferred width, which is 24 per side under the centered
        /// alignment, so a 60-unit label gives a padding width of 108.
        /// </summary>
        private static void UpdateTextGeometry(NavigationTab<T> navigationTab)
        {
            // The body is null until the Unity component exists, and AwakeInMainThread reruns this
            // update at that point.
            if (navigationTab._foregroundText.Body == null)
            {
                return;
            }

            var width = navigationTab._foregroundText.Body.preferredWidth + 48;
            navigationTab._foregroundPaddingLayout.PreferredWidth = width;
        }

        private static void UpdateTextColor(NavigationTab<T> navigationTab, bool isOn)
        {
            // Skips the update when there is no context or its ColorSet is unset, and a context
            // that is not a ViewModelBase makes the cast throw.
            if (((ViewModelBase) navigationTab.BindingContext)?.ColorSet == null)
            {
                return;
            }

            var binding = isOn
                ? ViewModelBase.CreateColorBinding("TextMediumEmphasis")
                : ViewModelBase.CreateColorBinding("TextLowEmphasis");
            navigationTab._foregroundText.SetBinding(MilaBex.UI.View.Text.ColorProperty, binding);
        }
    }
}
