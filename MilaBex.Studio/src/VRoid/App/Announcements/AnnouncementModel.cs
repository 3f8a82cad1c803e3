using System;
using System.Collections.Generic;

namespace VRoid.App.Announcements
{
    /// <summary>
    /// The notice list of the notice server. No such server is reachable from here, so every
    /// update reports a failure and keeps the articles it already holds.
    /// </summary>
    public abstract class AnnouncementModel
    {
        public abstract string AnnouncementProductionIndexUrl { get; }
        public abstract string AnnouncementSandBoxIndexUrl { get; }

        public ArticleModel[] Articles { get; private set; } = new ArticleModel[0];

        /// <summary>Copies the stored read state into freshly fetched articles.</summary>
        public abstract void Restore(List<ArticleModel> fetchedArticleList);

        public void UpdateArticles(string locale, Action onSucceeded, Action<Exception> onFailed)
        {
            onFailed?.Invoke(new InvalidOperationException("No notice server is reachable: " + AnnouncementProductionIndexUrl + locale));
        }

        public void ClearNewArticleFlags()
        {
            foreach (var article in Articles)
            {
                article.isNew = false;
            }
        }
    }
}
