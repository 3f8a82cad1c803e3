/*
 * Defines a help button component whose button text font size (default 16) and text color (default
 * white) are bindable properties, and whose presses reach subscribers through the OnClick event.
 * Both properties keep their values in the bindable property store through GetValue and SetValue
 * rather than in fields. The constructor builds the visual tree through InitializeComponent, and
 * OnClickDelegate passes a click on to OnClick.
 */
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;

namespace MilaBex.UI.View
{
    /// <summary>
    /// ヘルプボタンを表示するコンポーネント
    /// </summary>
    public partial class HelpButtonTransform : RectTransform
    {
        /// <summary>
        /// ヘルプボタンに設定するボタンテキストのフォントサイズ
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(
                nameof(FontSize),
                typeof(int),
                typeof(HelpButtonTransform),
                16);

        /// <summary>
        /// ヘルプボタンに設定するボタンテキストのフォントサイズ
        /// </summary>
        public int FontSize
        {
            get => (int) GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        /// <summary>
        /// ヘルプボタンに設定するボタンテキストのカラー
        /// </summary>
        public static readonly BindableProperty ButtonColorProperty =
            BindableProperty.Create(
                nameof(ButtonColor),
                typeof(Color),
                typeof(HelpButtonTransform),
                Color.white);

        /// <summary>
        /// ヘルプボタンに設定するボタンテキストのカラー
        /// </summary>
        public Color ButtonColor
        {
            get => (Color) GetValue(ButtonColorProperty);
            set => SetValue(ButtonColorProperty, value);
        }

        /// <summary>
        /// ヘルプボタンを押した時に発行するイベント
        /// </summary>
        public event System.Action OnClick;

        public HelpButtonTransform()
        {
            // InitializeComponent is defined in the other half of this partial class, so property
            // values set before this call are not yet applied to the built elements.
            InitializeComponent();
        }
        
        private void OnClickDelegate()
        {
            // The null-conditional call makes a click with no subscribers do nothing instead of
            // throwing.
            OnClick?.Invoke();
        }
    }
}
