using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    using Component;
    /// <summary>
    /// マウスの位置を監視します。
    /// Monitors the position of the mouse.
    /// </summary>
    public sealed class MousePositionObserver : Mux.Markup.Behaviour<Component.MousePositionObserver>
    {
        /// <summary>
        /// 監視対象の <see cref="RectTransform"/> を取得または設定します。<br />
        /// 現在のマウス位置は、ここに設定された <see cref="RectTransform"/> に合わせて相対的なものに変換され、<see cref="CurrentPoint"/> に設定されます。<br />
        /// 本プロパティが null の場合、<see cref="RectTransform"/> に合わせた相対的なマウス位置が常に <c>Vector2.zero</c> になります。
        /// Gets or sets the <c>RectTransform</c> to be monitored.<br />
        /// The current mouse position is converted to be relative to the <c>RectTransform</c> set here and set to <see cref="Body.CurrentPoint"/>.<br />
        /// If this property is null, the relative mouse position with respect to <see cref="RectTransform"/> will always be <c>Vector2.zero</c>.
        /// </summary>
        public RectTransform TargetRectTransform
        {
            // Setting this to null is allowed. The summary above states that the relative position
            // then stays Vector2.zero.
            get { return (RectTransform)GetValue(TargetRectTransformProperty); }
            set { SetValue(TargetRectTransformProperty, value); }
        }

        /// <summary>
        /// <see cref="TargetRectTransform"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="TargetRectTransform"/>.
        /// </summary>
        public static readonly BindableProperty TargetRectTransformProperty
            = CreateBindableBodyProperty(
                nameof(TargetRectTransform),
                typeof(MousePositionObserver),
                (Component.MousePositionObserver body, RectTransform value) => body.TargetRectTransform = value
            );
    }
}
