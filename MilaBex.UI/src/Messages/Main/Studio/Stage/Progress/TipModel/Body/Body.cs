using System;
using UnityEngine;

namespace MilaBex.UI.Messages.Main.Studio.Stage.Progress.TipModel.Body
{
    /// <summary>
    /// ボディ
    /// </summary>
    public sealed class Body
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
        public Body
            (
                string Focus,
                string Hub,
                string Landscape,
                string Posing
            )
        {
            // The keys mirror Title. Order is alphabetical, and all four are strings, so
            // misordered arguments compile.
            this.Focus = Focus;
            this.Hub = Hub;
            this.Landscape = Landscape;
            this.Posing = Posing;
        }
    }
}
