using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.VRMUploadFailureMessage
{
    /// <summary>
    /// VRMアップロード失敗メッセージ
    /// </summary>
    public sealed class VRMUploadFailureMessage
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
        public VRMUploadFailureMessage
            (
                string Description,
                string Title
            )
        {
            // Parameters are in alphabetical order, Description before Title. Swapping them at a
            // call site still compiles.
            this.Description = Description;
            this.Title = Title;
        }
    }
}
