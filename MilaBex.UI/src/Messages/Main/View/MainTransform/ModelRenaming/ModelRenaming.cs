using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.MainTransform.ModelRenaming
{
    /// <summary>
    /// モデル改名
    /// </summary>
    public sealed class ModelRenaming
    {
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Title">タイトル</param>
        public ModelRenaming
            (
                string Title
            )
        {
            // Only a Title is held. A rename dialog gets no description text from this type.
            this.Title = Title;
        }
    }
}
