/*
 * Holds three strings, named for texture download failure, texture download success and a failed
 * events update, stored once by the constructor. The parameters come in declaration order, and a
 * null argument is stored unchanged.
 */
namespace MilaBex.UI.Messages.Main.Studio.Stage.PhotoViewModel
{
    public sealed class PhotoViewModel
    {
        public string TextureDownloadFailed
        {
            get;
        }

        public string TextureDownloadSucceeded
        {
            get;
        }

        public string UpdateEventsFailed
        {
            get;
        }

        public PhotoViewModel(string TextureDownloadFailed, string TextureDownloadSucceeded, string UpdateEventsFailed)
        {
            this.TextureDownloadFailed = TextureDownloadFailed;
            this.TextureDownloadSucceeded = TextureDownloadSucceeded;
            this.UpdateEventsFailed = UpdateEventsFailed;
        }
    }
}
