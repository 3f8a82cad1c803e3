using System;
using UnityEngine;

namespace MilaBex.UI.Messages.Main.Studio.Stage.Progress.TipModel.Title
{
    /// <summary>
    /// タイトル
    /// </summary>
    public sealed class Title
    {
        /// <summary>
        /// フォーカスモード
        /// </summary>
        public string Focus { get; }

        /// <summary>
        /// ハブ
        /// </summary>
        public string Hub { get; }

        /// <summary>
        /// ランドスケープモード
        /// </summary>
        public string Landscape { get; }

        /// <summary>
        /// ポージングモード
        /// </summary>
        public string Posing { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Focus">フォーカスモード</param>
        /// <param name="Hub">ハブ</param>
        /// <param name="Landscape">ランドスケープモード</param>
        /// <param name="Posing">ポージングモード</param>
        public Title
            (
                string Focus,
                string Hub,
                string Landscape,
                string Posing
            )
        {
            // The key set Focus, Hub, Landscape, Posing must match Body. A key added here needs a
            // matching one there, or that tip has no text.
            this.Focus = Focus;
            this.Hub = Hub;
            this.Landscape = Landscape;
            this.Posing = Posing;
        }
    }
}
