using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.UpdateAssetBundle
{
    /// <summary>
    /// アセットバンドルのアップデート
    /// </summary>
    public sealed class UpdateAssetBundle
    {
        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Description">説明文</param>
        public UpdateAssetBundle
            (
                string Description
            )
        {
            // Description is the only text held. It is stored without a null check.
            this.Description = Description;
        }
    }
}
