/*
 * Implements a two-sided switch, with bindable properties for which side is selected, each side's
 * label, the font size and layout sizes. IsLeft and IsRight are meant to be opposites: each CLR
 * setter writes both properties. OnClickDelegate flips the selected side and then reports the new
 * IsLeft value to OnClick subscribers.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Font = UnityEngine.Font;
using Color = UnityEngine.Color;
using Vector2 = UnityEngine.Vector2;
using Texture = UnityEngine.Texture;
using RawImage = UnityEngine.UI.RawImage;
using Button = UnityEngine.UI.Button;
using Transform = UnityEngine.Transform;
using Canvas = Mux.Markup.Canvas;

namespace MilaBex.UI.View
{
    public partial class ToggleTransform : RectTransform
    {
        /// <summary>
        /// The argument is IsLeft after the flip: true means the left side is now selected.
        /// </summary>
        public event System.Action<bool> OnClick;

        public ToggleTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Goes through the IsLeft setter so that IsRight is updated too. The flip happens before
        /// the event is raised, so handlers read the new state. Example: with IsLeft true, a click
        /// sets IsLeft false and IsRight true, then passes false to handlers.
        /// </summary>
        void OnClickDelegate()
        {
            IsLeft = !IsLeft;
            OnClick?.Invoke(IsLeft);
        }

        /// <summary>
        /// The defaults, true here and false for IsRight, start the pair as opposites. Both
        /// properties bind two-way and have no change callback.
        /// </summary>
        public static readonly BindableProperty IsLeftProperty
            = BindableProperty.Create("IsLeft", typeof(bool), typeof(ToggleTransform), true,
                BindingMode.TwoWay);
        public static readonly BindableProperty LeftTextProperty
            = BindableProperty.Create("LeftText", typeof(string), typeof(ToggleTransform), "LeftText");
        public static readonly BindableProperty IsRightProperty
            = BindableProperty.Create("IsRight", typeof(bool), typeof(ToggleTransform), false,
                BindingMode.TwoWay);
        public static readonly BindableProperty RightTextProperty
            = BindableProperty.Create("RightText", typeof(string), typeof(ToggleTransform), "RightText");
        /// <summary>
        /// These defaults match the other toggle view: font size 12, minimum and preferred sizes of
        /// 107 by 32, and flexible sizes of 0.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty
            = BindableProperty.Create("FontSize", typeof(int), typeof(ToggleTransform), 12);
        public static readonly BindableProperty MinHeightProperty
            = BindableProperty.Create("MinHeight", typeof(int), typeof(ToggleTransform), 32);
        public static readonly BindableProperty MinWidthProperty
            = BindableProperty.Create("MinWidth", typeof(int), typeof(ToggleTransform), 107);
        public static readonly BindableProperty PreferredHeightProperty
            = BindableProperty.Create("PreferredHeight", typeof(int), typeof(ToggleTransform), 32);
        public static readonly BindableProperty PreferredWidthProperty
            = BindableProperty.Create("PreferredWidth", typeof(int), typeof(ToggleTransform), 107);
        public static readonly BindableProperty FlexibleHeightProperty
            = BindableProperty.Create("FlexibleHeight", typeof(int), typeof(ToggleTransform), 0);
        public static readonly BindableProperty FlexibleWidthProperty
            = BindableProperty.Create("FlexibleWidth", typeof(int), typeof(ToggleTransform), 0);
        
        public bool IsLeft
        {
            get { return (bool)GetValue(IsLeftProperty); }
            // The pairing lives only in this CLR setter. A value that reaches IsLeftProperty
            // through SetValue or a binding leaves IsRightProperty unchanged.
            set
            {
                SetValue(IsLeftProperty, value);
                SetValue(IsRightProperty, !value);
            }
        }
        
        public string LeftText
        {
            get { return (string) GetValue(LeftTextProperty); }
            set { SetValue(LeftTextProperty, value); }
        }
        
        public bool IsRight
        {
            get { return (bool)GetValue(IsRightProperty); }
            // Mirrors the IsLeft setter: setting IsRight to true also stores false in
            // IsLeftProperty.
            set
            {
                SetValue(IsRightProperty, value);
                SetValue(IsLeftProperty, !value);
            }
        }
        
        public string RightText
        {
            get { return (string) GetValue(RightTextProperty); }
            set { SetValue(RightTextProperty, value); }
        }

        public int FontSize
        {
            get { return (int) GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
        
        public int MinHeight
        {
            get { return (int)GetValue(MinHeightProperty); }
            set { SetValue(MinHeightProperty, value); }
        }
        
        public int MinWidth
        {
            get { return (int)GetValue(MinWidthProperty); }
            set { SetValue(MinWidthProperty, value); }
        }
        
        public int PreferredHeight
        {
            get { return (int) GetValue(PreferredHeightProperty); }
            set { SetValue(PreferredHeightProperty, value); }
        }

        public int PreferredWidth
        {
            get { return (int)GetValue(PreferredWidthProperty); }
            set { SetValue(PreferredWidthProperty, value); }
        }

        public int FlexibleHeight
        {
            get { return (int) GetValue(FlexibleHeightProperty); }
            set { SetValue(FlexibleHeightProperty, value); }
        }

        public int FlexibleWidth
        {
            get { return (int)GetValue(FlexibleWidthProperty); }
            set { SetValue(FlexibleWidthProperty, value); }
        }
    }
}
