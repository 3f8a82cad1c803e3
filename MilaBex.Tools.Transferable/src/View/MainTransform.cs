/*
 * Root view. After InitializeComponent builds the markup, the constructor checks the
 * _previewModelTransform element and publishes it through the read-only bindable property
 * PreviewModelTransform.
 */
using System;
using MilaBex.Tools.Transferable.View;
using MilaBex.UI;
using Xamarin.Forms.Xaml;

#pragma warning disable XFC1000 // 生成された __InitComponent() は Roslyn の analyzer に対して到達不能

namespace MilaBex.Tools.Transferable.View
{
    /// <summary>
    /// メインのView要素.
    /// IL2Cppのビルドで x:Reference を持つ要素がdestroyされるとnull参照例外が発生するので
    /// ルートオブジェクトと同じ要素を作成しないようにする
    /// </summary>
    public sealed partial class MainTransform : Mux.Markup.Transform
    {
        #region Properties

        /// <summary>
        /// Only this class holds the key, so only the constructor can set the value. Other code can
        /// read it through PreviewModelTransformProperty but cannot set it.
        /// </summary>
        private static readonly global::Xamarin.Forms.BindablePropertyKey s_previewModelTransformPropertyKey =
            global::Xamarin.Forms.BindableProperty.CreateReadOnly(
                propertyName: "PreviewModelTransform",
                returnType: typeof(global::MilaBex.Tools.Transferable.View.PreviewModelTransform),
                declaringType: typeof(global::MilaBex.Tools.Transferable.View.MainTransform),
                defaultValue: (global::MilaBex.Tools.Transferable.View.PreviewModelTransform)null);

        public static readonly global::Xamarin.Forms.BindableProperty PreviewModelTransformProperty =
            s_previewModelTransformPropertyKey.BindableProperty;

        /// <summary>
        /// Returns the element stored by the constructor, so it is never null on a constructed
        /// instance.
        /// </summary>
        public global::MilaBex.Tools.Transferable.View.PreviewModelTransform PreviewModelTransform => (global::MilaBex.Tools.Transferable.View.PreviewModelTransform)GetValue(PreviewModelTransformProperty);

        #endregion Properties

        public MainTransform()
        {
            InitializeComponent();
            // Construction stops here if the markup did not create the element, so a null value is
            // never published.
            if (_previewModelTransform == null)
            {
                throw new global::System.InvalidOperationException("_previewModelTransform is null");
            }

            SetValue(s_previewModelTransformPropertyKey, _previewModelTransform);
        }
    }
}
