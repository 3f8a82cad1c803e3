/*
 * Immutable pair of strings, ProhibitionControlPoint and ProhibitionRetouch, both required by the
 * constructor. Neither is checked, so a null argument is stored and returned as is.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairEditorViewController
{
    public sealed class HairEditorViewController
    {
        public string ProhibitionControlPoint { get; }
        public string ProhibitionRetouch { get; }
        
        public HairEditorViewController(string ProhibitionControlPoint, string ProhibitionRetouch)
        {
            this.ProhibitionControlPoint = ProhibitionControlPoint;
            this.ProhibitionRetouch = ProhibitionRetouch;
        }
    }
}
