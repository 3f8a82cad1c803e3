using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.LoginFailureMessage
{
    /// <summary>
    /// ログイン失敗メッセージ
    /// </summary>
    public sealed class LoginFailureMessage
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
        public LoginFailureMessage
            (
                string Description,
                string Title
            )
        {
            // Description comes before Title. Neither is checked for null.
            this.Description = Description;
            this.Title = Title;
        }
    }
}
