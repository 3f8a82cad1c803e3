/*
 * Implements a toggle-style button on a RectTransform, with bindable properties for its on/off
 * state, label, colours, corner values and layout sizes. IsOn drives the look: whenever it
 * changes, and once at construction, UpdateVisualProperties rebinds TextColor and BorderColor to
 * named colours from ViewModelBase, so those two properties follow the state rather than keep
 * values set on them. Clicks go through OnClickDelegate to a Unity ButtonClickedEvent. Listeners
 * are added to and removed from that event on the Mux main thread.
 */
using System;
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Font = UnityEngine.Font;
using Color = UnityEngine.Color;
using Vector2 = UnityEngine.Vector2;

namespace MilaBex.UI.View
{
    public partial class ToggleRectButtonTransform : RectTransform
    {
        /// <summary>
        /// IsOn defaults to false and binds two-way, so a bound source gets the new value back when
        /// it changes here; every real change runs OnIsOnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty IsOnProperty
            = BindableProperty.Create("IsOn", typeof(bool), typeof(ToggleRectButtonTransform), false,
                BindingMode.TwoWay, propertyChanged: OnIsOnPropertyChanged);
        /// <summary>
        /// Interactable defaults to true and has no change callback in this class; OnClickDelegate
        /// does not read it.
        /// </summary>
        public static readonly BindableProperty InteractableProperty
            = BindableProperty.Create("Interactable", typeof(bool), typeof(ToggleRectButtonTransform), true);
        /// <summary>
        /// Until a value is set, the label shows the type's name.
        /// </summary>
        public static readonly BindableProperty TextProperty
            = BindableProperty.Create("Text", typeof(string), typeof(ToggleRectButtonTransform), "ToggleRectButtonTransform");
        /// <summary>
        /// No default is given here; the constructor binds this property at once through
        /// UpdateVisualProperties, so the unbound value is not what normally shows.
        /// </summary>
        public static readonly BindableProperty TextColorProperty
            = BindableProperty.Create("TextColor", typeof(Color), typeof(ToggleRectButtonTransform));
        public static readonly BindableProperty FontSizeProperty
            = BindableProperty.Create("FontSize", typeof(int), typeof(ToggleRectButtonTransform), 12);
        
        /// <summary>
        /// The four corner values have no default given and no change callback in this class.
        /// </summary>
        public static readonly BindableProperty TopLeftProperty
            = BindableProperty.Create("TopLeft", typeof(float), typeof(ToggleRectButtonTransform));
        public static readonly BindableProperty BottomLeftProperty
            = BindableProperty.Create("BottomLeft", typeof(float), typeof(ToggleRectButtonTransform));
        public static readonly BindableProperty TopRightProperty
            = BindableProperty.Create("TopRight", typeof(float), typeof(ToggleRectButtonTransform));
        public static readonly BindableProperty BottomRightProperty
            = BindableProperty.Create("BottomRight", typeof(float), typeof(ToggleRectButtonTransform));
        /// <summary>
        /// The black default is replaced as soon as the constructor calls UpdateVisualProperties,
        /// which binds a state colour in its place.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty
            = BindableProperty.Create("BorderColor", typeof(Color), typeof(ToggleRectButtonTransform), Color.black);
        /// <summary>
        /// Layout sizes are ints: minimum and preferred both start at 107 wide by 32 high, and
        /// flexible sizes start at 0.
        /// </summary>
        public static readonly BindableProperty MinHeightProperty
            = BindableProperty.Create("MinHeight", typeof(int), typeof(ToggleRectButtonTransform), 32);
        public static readonly BindableProperty MinWidthProperty
            = BindableProperty.Create("MinWidth", typeof(int), typeof(ToggleRectButtonTransform), 107);
        public static readonly BindableProperty PreferredHeightProperty
            = BindableProperty.Create("PreferredHeight", typeof(int), typeof(ToggleRectButtonTransform), 32);
        public static readonly BindableProperty PreferredWidthProperty
            = BindableProperty.Create("PreferredWidth", typeof(int), typeof(ToggleRectButtonTransform), 107);
        public static readonly BindableProperty FlexibleHeightProperty
            = BindableProperty.Create("FlexibleHeight", typeof(int), typeof(ToggleRectButtonTransform), 0);
        public static readonly BindableProperty FlexibleWidthProperty
            = BindableProperty.Create("FlexibleWidth", typeof(int), typeof(ToggleRectButtonTransform), 0);

        /// <summary>
        /// Holds the click listeners for this instance. It is readonly and set at construction, so
        /// it is never null when OnClickDelegate runs.
        /// </summary>
        private readonly UnityEngine.UI.Button.ButtonClickedEvent _onClick = new UnityEngine.UI.Button.ButtonClickedEvent();

        public ToggleRectButtonTransform()
        {
            // Builds the markup-defined part first, so bindings made afterwards apply to a fully
            // built object.
            InitializeComponent();
            // Needed because the change callback does not fire for IsOn's default false. Without
            // this call, the colours would stay unbound until IsOn first changed.
            UpdateVisualProperties();
        }

        /// <summary>
        /// Subscribers get a plain UnityAction; this event stores them in _onClick rather than in a
        /// delegate field.
        /// </summary>
        public event UnityEngine.Events.UnityAction OnClick
        {
            // The listener is added synchronously through mainThread.Send, so the Unity event's
            // list is only changed on that thread; the null is the unused state argument.
            add { Mux.Forms.mainThread.Send(_ => _onClick.AddListener(value), null); }
            remove { Mux.Forms.mainThread.Send(_ => _onClick.RemoveListener(value), null); }
        }

        /// <summary>
        /// Runs every listener synchronously on the caller's thread. It does not flip IsOn or check
        /// Interactable, so any state change is up to the listeners.
        /// </summary>
        public void OnClickDelegate()
        {
            _onClick?.Invoke();
        }
        
        /// <summary>
        /// Only fires when the stored value actually differs; setting IsOn to true twice rebinds
        /// the colours once.
        /// </summary>
        static void OnIsOnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ToggleRectButtonTransform) bindable).UpdateVisualProperties();
        }

        public bool IsOn
        {
            get { return (bool) GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        public bool Interactable
        {
            get { return (bool) GetValue(InteractableProperty); }
            set { SetValue(InteractableProperty, value); }
        }
        
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        
        public Color TextColor
        {
            get { return (Color) GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }
        
        public int FontSize
        {
            get { return (int) GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
        
        public float TopLeft
        {
            get { return (float) GetValue(TopLeftProperty); }
            set { SetValue(TopLeftProperty, value); }
        }
        
        public float BottomLeft
        {
            get { return (float) GetValue(BottomLeftProperty); }
            set { SetValue(BottomLeftProperty, value); }
        }
        
        public float TopRight
        {
            get { return (float) GetValue(TopRightProperty); }
            set { SetValue(TopRightProperty, value); }
        }
        
        public float BottomRight
        {
            get { return (float) GetValue(BottomRightProperty); }
            set { SetValue(BottomRightProperty, value); }
        }
        
        public Color BorderColor
        {
            get { return (Color) GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
        
        /// <summary>
        /// Each call replaces the previous binding on both colour properties. Example: IsOn true
        /// gives CaldatraBlue text and a Blue10 border, and IsOn false gives TextLowEmphasis text
        /// and a BlackFade20 border. A TextColor or BorderColor set by a caller therefore holds
        /// only until the next IsOn change.
        /// </summary>
        void UpdateVisualProperties()
        {
            if (IsOn)
            {
                SetBinding(TextColorProperty, ViewModelBase.CreateColorBinding("CaldatraBlue"));
                SetBinding(BorderColorProperty, ViewModelBase.CreateColorBinding("Blue10"));
            }
            else
            {
                SetBinding(TextColorProperty, ViewModelBase.CreateColorBinding("TextLowEmphasis"));
                SetBinding(BorderColorProperty, ViewModelBase.CreateColorBinding("BlackFade20"));
            }
        }

        public int MinHeight
        {
            get { return (int) GetValue(MinHeightProperty); }
            set { SetValue(MinHeightProperty, value); }
        }
        
        public int MinWidth
        {
            get { return (int) GetValue(MinWidthProperty); }
            set { SetValue(MinWidthProperty, value); }
        }
        
        public int PreferredHeight
        {
            get { return (int) GetValue(PreferredHeightProperty); }
            set { SetValue(PreferredHeightProperty, value); }
        }
        
        public int PreferredWidth
        {
            get { return (int) GetValue(PreferredWidthProperty); }
            set { SetValue(PreferredWidthProperty, value); }
        }
        
        public int FlexibleHeight
        {
            get { return (int) GetValue(FlexibleHeightProperty); }
            set { SetValue(FlexibleHeightProperty, value); }
        }
        
        public int FlexibleWidth
        {
            get { return (int) GetValue(FlexibleWidthProperty); }
            set { SetValue(FlexibleWidthProperty, value); }
        }
    }
}
