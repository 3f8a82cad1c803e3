/*
 * Pairs a Body and a Title, each holding one string per mode (Focus, Hub, Landscape, Posing), and
 * keeps both references fixed after construction.
 */
using System;
using UnityEngine;
using MilaBex.UI.Messages.Main.Studio.Stage.Progress.TipModel.Body;
using MilaBex.UI.Messages.Main.Studio.Stage.Progress.TipModel.Title;

namespace MilaBex.UI.Messages.Main.Studio.Stage.Progress.TipModel
{
    /// <summary>
    /// ヒントモデル
    /// </summary>
    public sealed class TipModel
    {
        readonly Body.Body _body;

        /// <summary>
        /// ボディ
        /// </summary>
        public Body.Body Body => _body;

        readonly Title.Title _title;

        /// <summary>
        /// タイトル
        /// </summary>
        public Title.Title Title => _title;

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Body">ボディ</param>
        /// <param name="Title">タイトル</param>
        public TipModel
            (
                Body.Body Body,
                Title.Title Title
            )
        {
            // Both readonly fields are set only here, so changing a tip's title or body means
            // building a new TipModel.
            _body = Body;
            _title = Title;
        }
    }
}
