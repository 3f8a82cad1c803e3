using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.CharacterNaming
{
    /// <summary>
    /// キャラクター命名
    /// </summary>
    public sealed class CharacterNaming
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
        public CharacterNaming
            (
                string Description,
                string Title
            )
        {
            // Description comes before Title. Both are stored unchecked.
            this.Description = Description;
            this.Title = Title;
        }
    }
}
