/*
 * Holds one read-only Description string set at construction. It matches
 * RequireToBackToHomeToAcceptInvitation in shape, but as a separate type it cannot be passed where
 * that one is expected.
 */
using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.RequireToBackToHomeToShooting
{
    /// <summary>
    /// ホームワールドに戻って撮影機能を使う必要がある
    /// </summary>
    public sealed class RequireToBackToHomeToShooting
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public RequireToBackToHomeToShooting
            (
                string Description
            )
        {
            // Assigned once, without checks.
            this.Description = Description;
        }
    }
}
