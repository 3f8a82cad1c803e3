using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    /// <summary>
    /// ViewModelをバインドしたLabelの要素
    /// </summary>
    public sealed partial class LabelTransform : LabelTransformBase
    {
        /// <summary>
        /// <see cref="LabelTransform"/>要素のインスタンスを作成する
        /// </summary>
        public LabelTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Llabel要素の<see cref="Label.Content"/> プロパティに文字列を設定するBindableなプロパティ
        /// </summary>
        /// <value><see cref="Label.Content"/> プロパティに文字列</value>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(
                nameof(Content),
                typeof(string),
                typeof(LabelTransform));

        /// <summary>
        /// Llabel要素の<see cref="Label.Content"/> プロパティに文字列を設定する
        /// </summary>
        /// <value><see cref="Label.Content"/> プロパティに文字列</value>
        public string Content
        {
            get => (string) GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }
    }
}
