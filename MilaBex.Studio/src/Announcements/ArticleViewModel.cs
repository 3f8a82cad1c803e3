/*
 * Wraps one announcement article for display and handles opening it. A non-empty link marks the
 * article read, has the owning announcement view model save, and then opens the link.
 */
using System;
using VRoid.App.Announcements;
using MilaBex.UI;

namespace MilaBex.Studio.Announcements
{
    public sealed class ArticleViewModel : ViewModelBase
    {
        // モデルと紐づけ
        private readonly ArticleModel _model;
        private readonly AnnouncementViewModel _announcement;

        public string Id => _model.id;
        /// <summary>
        /// The stored post date is shown in the user's local time zone.
        /// </summary>
        public DateTime PostDate => _model.postDate.ToLocalTime();
        public string Title => _model.title;
        public bool IsNew => _model.isNew;
        public bool IsUnread => _model.isUnread;

        /// <summary>
        /// A null or empty URL only logs an error, leaving the article unread and nothing saved.
        /// </summary>
        public void OpenArticle()
        {
            var articleLink = _model.url;
            if (string.IsNullOrEmpty(articleLink))
            {
                UnityEngine.Debug.LogError("URLがnullまたは空文字です");
                return;
            }

            UpdateUnread();
            _announcement.Save();
            UnityEngine.Application.OpenURL(articleLink);
        }

        // 確認済みのとき
        private void UpdateUnread()
        {
            _model.isUnread = false;
            OnPropertyChanged(nameof(IsUnread));
        }

        public ArticleViewModel(
            ArticleModel model,
            AnnouncementViewModel announcement
        ) : base(announcement.Resources)
        {
            _model = model;
            _announcement = announcement;
        }
    }
}
