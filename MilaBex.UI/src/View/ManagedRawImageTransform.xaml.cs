using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    using Component;
    using Mux.Markup;
    using TextureSource;

    /// <summary>
    /// Raw Image の Rect Transform
    /// Rect Transform of Raw Image.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class ManagedRawImageTransform : RectTransform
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
        /// Gets the Behaviour representing the body.
        /// </summary>
        public UnityEngine.UI.RawImage GraphicBody => (UnityEngine.UI.RawImage)GetValue(GraphicBodyProperty);

        #endregion

        #region Life Cycle

        /// <summary>
        /// <see cref="ManagedRawImageTransform"/> のインスタンスを初期化します。
        /// Initializes an instance of <see cref="ManagedRawImageTransform"/>.
        /// </summary>
        public ManagedRawImageTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GraphicBody is only valid after this runs. Before that, it reads as null.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            // If _graphic is absent, this stores null rather than throwing.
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
                typeof(ManagedRawImageTransform)
            );

        /// <summary>
        /// Only this class writes GraphicBody, through the private key.
        /// </summary>
        private static readonly BindablePropertyKey s_GraphicBodyPropertyKey
            = BindableProperty.CreateReadOnly(
                nameof(GraphicBody),
                typeof(UnityEngine.UI.RawImage),
                typeof(ManagedRawImageTransform),
                null,
                BindingMode.OneWayToSource
            );

        /// <summary>
        /// <see cref="GraphicBody"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="GraphicBody"/>.
        /// </summary>
        public static readonly BindableProperty GraphicBodyProperty = s_GraphicBodyPropertyKey.BindableProperty;
    }
}
