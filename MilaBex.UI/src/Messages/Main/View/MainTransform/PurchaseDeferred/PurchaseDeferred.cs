using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.PurchaseDeferred
{
    /// <summary>
    /// 購入処理遅延
    /// </summary>
    public sealed class PurchaseDeferred
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public PurchaseDeferred
            (
                string Description
            )
        {
            // Description is the only text. It is assigned unchecked.
            this.Description = Description;
        }
    }
}
