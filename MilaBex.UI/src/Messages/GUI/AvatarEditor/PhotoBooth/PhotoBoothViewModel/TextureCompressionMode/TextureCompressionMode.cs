/*
 * Two read-only strings, Original and Shrinked, supplied by the constructor and returned unchanged
 * by their getters.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.TextureCompressionMode
{
    public sealed class TextureCompressionMode
    {
        public string Original { get; }
        public string Shrinked { get; }
        
        public TextureCompressionMode(string Original, string Shrinked)
        {
            this.Original = Original;
            this.Shrinked = Shrinked;
        }
    }
}
