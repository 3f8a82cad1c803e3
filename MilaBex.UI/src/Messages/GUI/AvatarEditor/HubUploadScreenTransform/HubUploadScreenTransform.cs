/*
 * Carries one Title string, fixed when the object is constructed and never reassigned.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HubUploadScreenTransform
{
    public sealed class HubUploadScreenTransform
    {
        public string Title { get; }
        
        public HubUploadScreenTransform(string Title)
        {
            this.Title = Title;
        }
    }
}
