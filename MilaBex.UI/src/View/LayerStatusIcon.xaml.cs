using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    /// <summary>
    /// レイヤ表示画面のステータスアイコンを制御する RectTransform です。
    /// Represents RectTransform which controls status icon of layer screen.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class LayerStatusIcon : Mux.Markup.RectTransform
    {
        #region Properties

        /// <summary>
        /// 描画するステータスアイコン Sprite を取得または設定します。
        /// Gets or sets the status icon Sprite to be displayed.
        /// </summary>
        /// <value>ステータスアイコン Sprite。 Status icon sprite.</value>
        public Sprite Sprite
        {
            get => (Sprite)GetValue(SpriteProperty);
            set => SetValue(SpriteProperty, value);
        }

        /// <summary>
        /// アイコンの ON/OFF を取得または設定します。
        /// Gets or sets icon On/Off.
        /// </summary>
        /// <value>アイコンの ON/OFF。 Icon On/Off.</value>
        public bool IsOn
        {
            get => (bool)GetValue(IsOnProperty);
            set => SetValue(IsOnProperty, value);
        }

        /// <summary>
        /// ステータスアイコンの選択中かどうかを取得または設定します。
        /// Gets or sets whether the status icon is Selected.
        /// </summary>
        /// <value>ステータスアイコンの選択中かどうか。 Whether the status icon is Selected.</value>
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// ステータスアイコンの透明度を取得します。
        /// Gets the transparency of the status icon.
        /// </summary>
        /// <value>ステータスアイコンの透明度。  Transparency of status icon.</value>
        public float IconAlpha => (float)GetValue(IconAlphaProperty);

        /// <summary>
        /// ステータスアイコンの色を取得または設定します。
        /// Gets or sets the color of the stats icon.
        /// </summary>
        public UnityEngine.Color IconColor
        {
            get => (UnityEngine.Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        #endregion

        /// <summary>
        /// <see cref="LayerStatusIcon"/> のインスタンスを初期化します。
        /// Initializes a new instance of <see cref="LayerStatusIcon"/> class.
        /// </summary>
        public LayerStatusIcon()
        {
            // Until IsOn or IsSelected changes, IconAlpha and IconColor keep their defaults (0.5
            // and TextMediumEmphasis), because the handler does not run for default values.
            InitializeComponent();
        }

        /// <summary>
        /// These four alphas are the only values IconAlpha can take. IconAlphaOn is also the
        /// read-only property's default, which matches the defaults IsOn = true and IsSelected =
        /// false.
        /// </summary>
        private const float IconAlphaOn = 0.5f;
        private const float IconAlphaOff = 0.2f;

        private const float IconAlphaOnSelected = 0.8f;
        private const float IconAlphaOffSelected = 0.2f;

        /// <summary>
        /// アイコンの表示・選択状態の変更を監視します。
        /// Watches for icon display and selection state changes.
        /// </summary>
        /// <param name="bindable">到着したバインディング索引。 Arrived binding index.</param>
        /// <param name="oldvalue">古いプロパティの値。 Old property value.</param>
        /// <param name="newvalue">新しいプロパティの値。 New Property Values.</param>
        static void OnIsOnSelectedChange(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Runs for changes to either IsOn or IsSelected, and reads both current values, so the
            // result is the same whichever of the two changed last.
            var sender = (LayerStatusIcon)bindable;
            if (sender.IsSelected)
            {
                // When selected, the alpha is 0.8 if on and 0.2 if off. The off value is the same
                // whether selected or not, so selection only brightens an icon that is on.
                sender.SetValue(s_iconAlphaPropertyKey, sender.IsOn ? IconAlphaOnSelected : IconAlphaOffSelected);
            }
            else
            {
                // When not selected, the alpha is 0.5 if on and 0.2 if off.
                sender.SetValue(s_iconAlphaPropertyKey, sender.IsOn ? IconAlphaOn : IconAlphaOff);
            }

            // This replaces the IconColor binding on every change. Any binding or value set on
            // IconColor from outside is overwritten as soon as IsOn or IsSelected changes.
            sender.SetBinding(
                IconColorProperty,
                sender.IsSelected ? ViewModelBase.CreateColorBinding(nameof(s_colorSet.White)) : ViewModelBase.CreateColorBinding(nameof(s_colorSet.TextMediumEmphasis))
            );
        }

        #region Bindings

        /// <summary>
        /// This is shared by every icon. It is used for the IconColor default and as the source of
        /// the member names passed to CreateColorBinding.
        /// </summary>
        static ColorSet s_colorSet = new ColorSet();

        /// <summary>
        /// バインディング可能な Sprite を定義します。
        /// Defines a bindable Sprite.
        /// </summary>
        public static readonly BindableProperty SpriteProperty
            = BindableProperty.Create(
                nameof(Sprite),
                typeof(Sprite),
                typeof(LayerStatusIcon)
            );

        /// <summary>
        /// バインディング可能な ON/OFF を定義します。
        /// Defines bindable ON/OFF.
        /// </summary>
        public static readonly BindableProperty IsOnProperty
            = BindableProperty.Create(
                nameof(IsOn),
                typeof(bool),
                typeof(LayerStatusIcon),
                true,
                BindingMode.OneWay,
                propertyChanged: OnIsOnSelectedChange
            );

        /// <summary>
        /// バインド可能な IsSelect を定義します。
        /// Defines the IsSelect that is bindable.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty
         = BindableProperty.Create(
             nameof(IsSelected),
             typeof(bool),
             typeof(LayerStatusIcon),
             false,
             BindingMode.OneWay,
             propertyChanged: OnIsOnSelectedChange
         );

        /// <summary>
        /// IconAlpha is read-only to outside code. It is only written here through this key, by the
        /// change handler above.
        /// </summary>
        private static readonly BindablePropertyKey s_iconAlphaPropertyKey
         = BindableProperty.CreateReadOnly(
             nameof(IconAlpha),
             typeof(float),
             typeof(LayerStatusIcon),
             IconAlphaOn,
             BindingMode.OneWayToSource
         );

        /// <summary>
        /// バインディング可能なステータスアイコンの透明度を定義します。
        /// Defines the transparency of the stats icon.
        /// </summary>
        public static readonly BindableProperty IconAlphaProperty = s_iconAlphaPropertyKey.BindableProperty;

        /// <summary>
        /// バインド可能なステータスアイコンの色を定義します。
        /// Defines the color of the status icon.
        /// </summary>
        public static readonly BindableProperty IconColorProperty
         = BindableProperty.Create(
             nameof(IconColor),
             typeof(UnityEngine.Color),
             typeof(LayerStatusIcon),
             s_colorSet.TextMediumEmphasis,
             BindingMode.OneWay
         );

        #endregion
    }
}
