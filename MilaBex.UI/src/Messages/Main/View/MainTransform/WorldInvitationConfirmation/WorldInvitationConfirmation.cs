using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.WorldInvitationConfirmation
{
    /// <summary>
    /// ワールド招待
    /// </summary>
    public sealed class WorldInvitationConfirmation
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
        ///  初期化する
        /// </summary>
        /// <param name="ConfirmationText">確認テキスト</param>
        /// <param name="Description">説明文</param>
        public WorldInvitationConfirmation
            (
                string ConfirmationText,
                string Description
            )
        {
            // Both values are stored unchecked. A null ConfirmationText reaches the dialog
            // unchanged.
            this.ConfirmationText = ConfirmationText;
            this.Description = Description;
        }
    }
}
