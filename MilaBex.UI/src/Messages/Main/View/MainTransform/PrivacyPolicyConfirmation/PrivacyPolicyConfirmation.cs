using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.PrivacyPolicyConfirmation
{
    /// <summary>
    /// プライバシーポリシー確認
    /// </summary>
    public sealed class PrivacyPolicyConfirmation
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
        public PrivacyPolicyConfirmation
            (
                string Description,
                string Title
            )
        {
            // Parameters are alphabetical, Description before Title. A swap compiles, because both
            // are strings.
            this.Description = Description;
            this.Title = Title;
        }
    }
}
