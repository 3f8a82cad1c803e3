/*
 * Keeps the read state of announcement articles across sessions by storing it as XML under the
 * app's persistent data path. On construction the model creates a PreferenceManager, which loads
 * the stored article list at once or falls back to an empty one. Restore copies the stored flags
 * onto a freshly fetched list, matching articles by id. Store writes the current article array
 * back through the manager, so read flags persist only if Store runs after they change.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using VRoid.App.Announcements;
using UnityEngine;

namespace MilaBex.Studio.Announcements
{
    /// <summary>
    /// 更新履歴のモデル
    /// </summary>
    public sealed class AnnouncementModel : VRoid.App.Announcements.AnnouncementModel
    {
        private readonly PreferenceManager _preferenceManager;

        // production用
        public override string AnnouncementProductionIndexUrl { get; } =
            "https://notices.example/api/studio/notice?locale=";

        // sandbox用
        public override string AnnouncementSandBoxIndexUrl { get; } =
            "https://notices-sandbox.example/api/studio/notice?locale=";

        public AnnouncementModel() : base()
        {
            _preferenceManager = new PreferenceManager();
        }

        /// <summary>
        /// Looks up each fetched article among the stored ones by linear scan. A fetched article
        /// with a stored match is marked as not new and takes the stored unread flag. An article
        /// with no match keeps the flags it arrived with.
        /// </summary>
        public override void Restore(
            List<ArticleModel> fetchedArticleList
        )
        {
            ArticleModel[] loadedArticles = _preferenceManager.AnnouncePreference.articles;
            foreach (ArticleModel fetchedArticle in fetchedArticleList)
            {
                var loadedArticle = new ArticleModel();
                foreach (var article in loadedArticles)
                {
                    if (article.id != fetchedArticle.id) continue;
                    loadedArticle = article;
                    break;
                }

                // Skips the fetched article when the matched entry, or the placeholder left when
                // nothing matched, has a null or empty id.
                if (string.IsNullOrEmpty(loadedArticle.id))
                {
                    continue;
                }

                // An article stored in an earlier session is no longer new, whatever the fetched
                // data says.
                fetchedArticle.isNew = false;
                fetchedArticle.isUnread = loadedArticle.isUnread;
            }
        }

        /// <summary>
        /// Writes the whole Articles array, replacing the stored list.
        /// </summary>
        public void Store()
        {
            _preferenceManager.Save(Articles);
        }
    }

    /// <summary>
    /// Root element of the stored XML. The articles array starts empty, so a default preference
    /// still gives Restore a list to scan.
    /// </summary>
    [XmlRoot("Preference")]
    public class AnnouncePreference
    {
        [XmlArray("Articles")]
        public ArticleModel[] articles = new ArticleModel[]
        {
        };
    }

    public class PreferenceManager
    {
        private const string FileName = "announcements.xml";
        private const string DirName = "preferences";

        public AnnouncePreference AnnouncePreference => _announcePreference;

        public string PreferencePath => Path.Combine(Application.persistentDataPath, DirName,
            FileName);

        private readonly AnnouncePreference _announcePreference = new AnnouncePreference();

        public PreferenceManager()
        {
            _announcePreference = Load();
        }

        /// <summary>
        /// Any failure while reading, such as a missing file or malformed XML, is logged and
        /// replaced by an empty preference, so construction does not throw from here.
        /// </summary>
        private AnnouncePreference Load()
        {
            try
            {
                return LoadFromFile();
            }
            catch (System.Exception)
            {
                Debug.Log("[AnnouncePreference] Loading Default file.");

                return new AnnouncePreference();
            }
        }

        public void Save(ArticleModel[] articles)
        {
            // The in-memory list is updated before the directory check, so a later Restore through
            // this manager sees the new articles even if writing fails.
            _announcePreference.articles = articles;
            if (!CheckSaveDirectory()) return;

            string savePath = PreferencePath;
            try
            {
                // Append is false, so each save overwrites the whole file in UTF-8; failures are
                // logged and not rethrown.
                using (var writer =
                    new StreamWriter(savePath, false, System.Text.Encoding.UTF8))
                {
                    var serializer =
                        new XmlSerializer(typeof(AnnouncePreference));
                    serializer.Serialize(writer, _announcePreference);
                }
                
                Debug.Log("[AnnouncePreference] Save file.");
            }
            catch (System.Exception e)
            {
                Debug.LogFormat("[AnnouncePreference] Save failed.\n{0}", e);
            }
        }

        private AnnouncePreference LoadFromFile()
        {
            var preference = new AnnouncePreference();
            // The reader rejects DTDs and has no resolver, so no document type or external
            // resources are processed during deserialization.
            using (var reader = new System.IO.StreamReader(PreferencePath))
            using (var xmlReader = System.Xml.XmlReader.Create(reader,
                new System.Xml.XmlReaderSettings
                {
                    DtdProcessing = System.Xml.DtdProcessing.Prohibit,
                    XmlResolver = null
                }))
            {
                var serializer =
                    new System.Xml.Serialization.XmlSerializer(
                        typeof(AnnouncePreference));
                preference =
                    (AnnouncePreference)serializer.Deserialize(xmlReader);
            }

            Debug.Log("[AnnouncePreference] Loading file.");

            return preference;
        }

        /// <summary>
        /// Creates the preferences folder if it is absent. If that fails, it logs the error and
        /// returns false, which makes Save skip the write.
        /// </summary>
        private bool CheckSaveDirectory()
        {
            try
            {
                var dirPath = Path.Combine(Application.persistentDataPath, DirName);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogErrorFormat("[AnnouncePreference] Create Directory failed.\n{0}", e.Message);
                return false;
            }

            return true;
        }
    }
}
