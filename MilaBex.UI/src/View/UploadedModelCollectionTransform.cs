/*
 * Layout view for a list of uploaded models. It loads its markup in the constructor and exposes a
 * single one-way bindable ItemsSource collection.
 */
using System.Collections;
using Mux.Markup;
using Xamarin.Forms;


namespace MilaBex.UI.View
{
    /// <summary>
    /// アップロードしたモデル一覧のレイアウト
    /// </summary>
    public partial class UploadedModelCollectionTransform : RectTransform
    {
        /// <summary>
        /// アイテムのコレクション
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(ICollection),
            typeof(UploadedModelCollectionTransform),
            defaultBindingMode : BindingMode.OneWay);

        /// <summary>
        /// アイテムのコレクション
        /// </summary>
        public ICollection ItemsSource
        {
            // No default value is given, so this returns null until something is bound or
            // assigned.
            get => (ICollection) GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
    
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadedModelCollectionTransform()
        {
            InitializeComponent();
        }
    }
}
