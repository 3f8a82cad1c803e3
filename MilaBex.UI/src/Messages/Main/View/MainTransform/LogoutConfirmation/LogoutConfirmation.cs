using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.LogoutConfirmation
{
    /// <summary>
    /// ログアウト時の確認
    /// </summary>
    public sealed class LogoutConfirmation
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public LogoutConfirmation
            (
                string Description
            )
        {
            // Description is the only text. It is stored as given.
            this.Description = Description;
        }
    }
}
