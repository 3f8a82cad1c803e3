using System;

namespace VRoid.App.Announcements
{
    /// <summary>One notice; a fetched notice is new and unread until the stored state says otherwise.</summary>
    [Serializable]
    public class ArticleModel
    {
        public string id;
        public string title;
        public string url;
        public DateTime postDate;
        public bool isNew = true;
        public bool isUnread = true;
    }
}
