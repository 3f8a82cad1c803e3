/*
 * Holds three strings, each set once by the constructor.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.AtlasResolution
{
    public sealed class AtlasResolution
    {
        /// <summary>
        /// The trailing underscore is required because C# forbids a member named the same as its
        /// enclosing class.
        /// </summary>
        public string AtlasResolution_ { get; }
        public string FourK { get; }
        public string TwoK { get; }
        
        public AtlasResolution(string AtlasResolution_, string FourK, string TwoK)
        {
            this.AtlasResolution_ = AtlasResolution_;
            this.FourK = FourK;
            this.TwoK = TwoK;
        }
    }
}
