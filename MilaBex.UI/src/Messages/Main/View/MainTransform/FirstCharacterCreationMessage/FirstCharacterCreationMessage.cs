using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.FirstCharacterCreationMessage
{
    /// <summary>
    /// 初回キャラクター作成メッセージ
    /// </summary>
    public sealed class FirstCharacterCreationMessage
    {
        /// <summary>
        /// 確認テキスト
        /// </summary>
        public string ConfirmationText { get; }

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
        /// <param name="ConfirmationText">確認テキスト</param>
        /// <param name="Description">説明文</param>
        /// <param name="Title">タイトル</param>
        public FirstCharacterCreationMessage
            (
                string ConfirmationText,
                string Description,
                string Title
            )
        {
            // Parameter order is ConfirmationText, Description, Title. All three are strings, so
            // misordering goes unnoticed by the compiler.
            this.ConfirmationText = ConfirmationText;
            this.Description = Description;
            this.Title = Title;
        }
    }
}
