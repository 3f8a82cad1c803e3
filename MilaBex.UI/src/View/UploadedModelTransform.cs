using Mux.Markup;
using Xamarin.Forms;


namespace MilaBex.UI.View
{
    /// <summary>
    /// アップロードしたモデルのレイアウト
    /// </summary>
    public partial class UploadedModelTransform : RectTransform
    {
        /// <summary>
        /// インタラクティブに操作できるかどうかのフラグ
        /// </summary>
        public static readonly BindableProperty InteractableProperty = BindableProperty.Create(
            nameof(Interactable),
            typeof(bool),
            typeof(UploadedModelTransform),
            defaultValue : true,
            defaultBindingMode : BindingMode.OneWay);

        /// <summary>
        /// テキスト
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(UploadedModelTransform),
            defaultValue : string.Empty,
            defaultBindingMode : BindingMode.OneWay);

        /// <summary>
        /// インタラクティブに操作できるかどうかのフラグ
        /// </summary>
        public bool Interactable
        {
            get => (bool) GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        /// <summary>
        /// テキスト
        /// </summary>
        public float Text
        {
            // The bindable property is registered as a string with an empty string as its default,
            // so the value is converted to and from float here.
            get => float.TryParse((string) GetValue(TextProperty), out var result) ? result : 0f;
            set => SetValue(TextProperty, value.ToString());
        }

        /// <summary>
        /// アイテム押下イベントハンドラー。
        /// 別スレッドから呼ばれる可能性があるので、操作は無し。
        /// </summary>
        private void OnClickItemDelegate()
        {
            // BindingContext must be an UploadedModelViewModel. If it is null this throws, and a
            // different type makes the cast fail.
            var viewModel = (UploadedModelViewModel) BindingContext;
            // The handler only forwards to the view model and touches no UI itself, because it may
            // be called off the main thread.
            viewModel.OnClickItemDelegate();
        }

        /// <summary>
        /// メニューボタン押下イベントハンドラー。
        /// 別スレッドから呼ばれる可能性があるので、操作は無し。
        /// </summary>
        private void OnClickMenuButtonDelegate()
        {
            // Same cast rule as the item click: this only works after the view model has been set
            // as the binding context.
            var viewModel = (UploadedModelViewModel) BindingContext;
            viewModel.OnClickMenuButtonDelegate();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadedModelTransform()
        {
            InitializeComponent();
        }
    }
}
