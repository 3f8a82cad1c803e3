using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.UpdateRequiredMessage
{
    /// <summary>
    /// アップデート必須メッセージ
    /// </summary>
    public sealed class UpdateRequiredMessage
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
        public UpdateRequiredMessage
            (
                string Description,
                string Title
            )
        {
            // Both are stored unchecked. The positional string parameters make Description and
            // Title easy to swap at a call site.
            this.Description = Description;
            this.Title = Title;
        }
    }
}
