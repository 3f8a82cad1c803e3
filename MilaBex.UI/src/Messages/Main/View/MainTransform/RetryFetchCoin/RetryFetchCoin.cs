using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.RetryFetchCoin
{
    /// <summary>
    /// コインを取得しリトライする
    /// </summary>
    public sealed class RetryFetchCoin
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public RetryFetchCoin
            (
                string Description
            )
        {
            // Description is the only member. It is stored without a null or empty check.
            this.Description = Description;
        }
    }
}
