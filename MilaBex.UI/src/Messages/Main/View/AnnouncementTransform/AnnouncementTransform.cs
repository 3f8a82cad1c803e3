using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.AnnouncementTransform
{
    /// <summary>
    /// 告知
    /// </summary>
    public sealed class AnnouncementTransform
    {
        /// <summary>
        /// エラー
        /// </summary>
        public string Error { get; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Error">エラー</param>
        /// <param name="Title">タイトル</param>
        public AnnouncementTransform
            (
                string Error,
                string Title
            )
        {
            // Error comes before Title. Both are strings, so a swap is not caught.
            this.Error = Error;
            this.Title = Title;
        }
    }
}
