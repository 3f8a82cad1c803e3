using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.ModelNaming
{
    /// <summary>
    /// モデル命名
    /// </summary>
    public sealed class ModelNaming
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
        public ModelNaming
            (
                string Description,
                string Title
            )
        {
            // Description comes before Title. Both are stored without a check.
            this.Description = Description;
            this.Title = Title;
        }
    }
}
