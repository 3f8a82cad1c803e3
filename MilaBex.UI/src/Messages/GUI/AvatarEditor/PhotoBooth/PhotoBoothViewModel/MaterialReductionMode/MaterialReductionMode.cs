/*
 * Four read-only strings keyed High, Low, Medium and None, listed in alphabetical rather than
 * ranking order. All are required constructor arguments, and none is checked.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MaterialReductionMode
{
    public sealed class MaterialReductionMode
    {
        public string High { get; }
        public string Low { get; }
        public string Medium { get; }
        public string None { get; }
        
        public MaterialReductionMode(string High, string Low, string Medium, string None)
        {
            this.High = High;
            this.Low = Low;
            this.Medium = Medium;
            this.None = None;
        }
    }
}
