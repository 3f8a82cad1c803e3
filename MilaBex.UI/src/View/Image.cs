using Mux.Markup;

namespace MilaBex.UI.View
{
    /// <summary>
    /// 画像を表示するコンポーネント
    /// </summary>
    public sealed class Image : Mux.Markup.Image
    {
        /// <summary>
        /// <see cref="Image"/>要素のインスタンスを作成する
        /// </summary>
        public Image()
        {
            // Every Image made here shares one material instance from StaticResources. Editing
            // that material changes every such image at once.
            Material = StaticResources.VRoidUIDefaultMaterial;
        }
    }
}
