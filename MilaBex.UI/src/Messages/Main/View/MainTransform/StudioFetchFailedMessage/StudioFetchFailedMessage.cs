using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.StudioFetchFailedMessage
{
    /// <summary>
    /// スタジオ入室に失敗したとき
    /// </summary>
    public sealed class StudioFetchFailedMessage
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        /// <param name="Title">タイトル</param>
        public StudioFetchFailedMessage
            (
                string Description,
                string Title
            )
        {
            // Description comes before Title, alphabetically. Both are stored as given.
            this.Description = Description;
            this.Title = Title;
        }
    }
}
