using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.WaitForUnityIap
{
    /// <summary>
    /// UnityIapの応答を待つ
    /// </summary>
    public sealed class WaitForUnityIap
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public WaitForUnityIap
            (
                string Description
            )
        {
            // Description is the only text for this notice. It has no title or button label.
            this.Description = Description;
        }
    }
}
