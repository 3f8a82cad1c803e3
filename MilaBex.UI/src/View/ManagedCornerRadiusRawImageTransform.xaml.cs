using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    using Mux.Markup;
    using TextureSource;

    /// <summary>
    /// 頂点が丸い画像の Rect Transform
    /// Rect Transform for images with rounded corners.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class ManagedCornerRadiusRawImageTransform : RectTransform
    {
        #region Properties

        /// <summary>
        /// テクスチャのソースを取得または設定します。
        /// Gets or sets the source of the texture.
        /// </summary>
        public ITextureSource TextureSource
        {
            get { return (ITextureSource)GetValue(TextureSourceProperty); }
            set { SetValue(TextureSourceProperty, value); }
        }

        /// <summary>
        /// 本体を表す Behaviour を取得します。
        /// Gets Behavior representing the body.
        /// </summary>
        public Component.CornerRadiusRawImage GraphicBody => (Component.CornerRadiusRawImage)GetValue(GraphicBodyProperty);

        /// <summary>
        /// 左上の角丸フィルターの半径を取得または設定します。
        /// Gets or sets the radius of the top-left rounded corner filter.
        /// </summary>
        public float TopLeft
        {
            // No default is given for the corner radii, so each one is 0 until set, which gives a
            // square corner.
            get { return (float)GetValue(TopLeftProperty); }
            set { SetValue(TopLeftProperty, value); }
        }

        /// <summary>
        /// 右上の角丸フィルターの半径を取得または設定します。
        /// Gets or sets the radius of the upper right rounded corner filter.
        /// </summary>
        public float TopRight
        {
            get { return (float)GetValue(TopRightProperty); }
            set { SetValue(TopRightProperty, value); }
        }

        /// <summary>
        /// 右下の角丸フィルターの半径を取得または設定します。
        /// Gets or sets the radius of the rounded bottom right corner filter.
        /// </summary>
        public float BottomRight
        {
            get { return (float)GetValue(BottomRightProperty); }
            set { SetValue(BottomRightProperty, value); }
        }

        /// <summary>
        /// 左下の角丸フィルターの半径を取得または設定します。
        /// Gets or sets the radius of the rounded bottom left corner filter.
        /// </summary>
        public float BottomLeft
        {
            get { return (float)GetValue(BottomLeftProperty); }
            set { SetValue(BottomLeftProperty, value); }
        }

        #endregion

        #region Life Cycle

        /// <summary>
        /// <see cref="ManagedCornerRadiusRawImageTransform"/> のインスタンスを初期化します。
        /// Initializes an instance of <see cref="ManagedCornerRadiusRawImageTransform"/>.
        /// </summary>
        public ManagedCornerRadiusRawImageTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GraphicBody is only filled in after base awake. Before that, it reads as null.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            // If _graphic is missing, GraphicBody is set to null instead of throwing, so readers
            // must handle null.
            SetValue(s_GraphicBodyPropertyKey, _graphic?.Body);
        }

        #endregion

        /// <summary>
        /// <see cref="TextureSource"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="TextureSource"/>.
        /// </summary>
        public static readonly BindableProperty TextureSourceProperty
            = BindableProperty.Create(
                nameof(TextureSource),
                typeof(ITextureSource),
                typeof(ManagedCornerRadiusRawImageTransform)
            );

        /// <summary>
        /// This is read-only from outside and written only at awake through this key.
        /// </summary>
        private static readonly BindablePropertyKey s_GraphicBodyPropertyKey
            = BindableProperty.CreateReadOnly(
                nameof(GraphicBody),
                typeof(Component.CornerRadiusRawImage),
                typeof(ManagedCornerRadiusRawImageTransform),
                null,
                BindingMode.OneWayToSource
            );

        /// <summary>
        /// <see cref="GraphicBody"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="GraphicBody"/>.
        /// </summary>
        public static readonly BindableProperty GraphicBodyProperty = s_GraphicBodyPropertyKey.BindableProperty;

        /// <summary>
        /// <see cref="TopLeft"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="TopLeft"/>.
        /// </summary>
        public static readonly BindableProperty TopLeftProperty
            = BindableProperty.Create(
                nameof(TopLeft),
                typeof(float),
                typeof(ManagedCornerRadiusRawImageTransform)
            );

        /// <summary>
        /// <see cref="TopRight"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="TopRight"/>.
        /// </summary>
        public static readonly BindableProperty TopRightProperty
            = BindableProperty.Create(
                nameof(TopRight),
                typeof(float),
                typeof(ManagedCornerRadiusRawImageTransform)
            );

        /// <summary>
        /// <see cref="BottomRight"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="BottomRight"/>.
        /// </summary>
        public static readonly BindableProperty BottomRightProperty
            = BindableProperty.Create(
                nameof(BottomRight),
                typeof(float),
                typeof(ManagedCornerRadiusRawImageTransform)
            );

        /// <summary>
        /// <see cref="BottomLeft"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="BottomLeft"/>.
        /// </summary>
        public static readonly BindableProperty BottomLeftProperty
            = BindableProperty.Create(
                nameof(BottomLeft),
                typeof(float),
                typeof(ManagedCornerRadiusRawImageTransform)
            );
    }
}
