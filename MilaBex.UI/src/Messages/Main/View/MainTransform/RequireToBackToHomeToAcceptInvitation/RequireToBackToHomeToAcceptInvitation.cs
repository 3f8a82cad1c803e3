/*
 * Holds one Description string, assigned once by the constructor and read-only afterward; its
 * shape matches RequireToBackToHomeToShooting.
 */
using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.RequireToBackToHomeToAcceptInvitation
{
    /// <summary>
    /// ホームワールドに戻って招待を受ける必要がある
    /// </summary>
    public sealed class RequireToBackToHomeToAcceptInvitation
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public RequireToBackToHomeToAcceptInvitation
            (
                string Description
            )
        {
            // Stored as passed, null included.
            this.Description = Description;
        }
    }
}
