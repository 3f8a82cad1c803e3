using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.LicensesTransform
{
    /// <summary>
    /// ライセンス一覧
    /// </summary>
    public sealed class LicensesTransform
    {
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Title">タイトル</param>
        public LicensesTransform
            (
                string Title
            )
        {
            // Title is the only text on this screen holder. It is stored unchecked.
            this.Title = Title;
        }
    }
}
