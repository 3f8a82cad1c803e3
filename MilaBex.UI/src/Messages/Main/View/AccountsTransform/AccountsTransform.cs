using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.AccountsTransform
{
    /// <summary>
    /// アカウント
    /// </summary>
    public sealed class AccountsTransform
    {
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Title">タイトル</param>
        public AccountsTransform
            (
                string Title
            )
        {
            // Title is the only member. It is stored unchecked.
            this.Title = Title;
        }
    }
}
