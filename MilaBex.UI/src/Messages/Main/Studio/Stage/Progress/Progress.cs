/*
 * Wraps a TipModel reference supplied at construction and exposes it read-only, so Stage reaches
 * the tip title and body text through Progress.TipModel.
 */
using System;
using UnityEngine;
using MilaBex.UI.Messages.Main.Studio.Stage.Progress.TipModel;

namespace MilaBex.UI.Messages.Main.Studio.Stage.Progress
{
    /// <summary>
    /// 進捗
    /// </summary>
    public sealed class Progress
    {
        readonly TipModel.TipModel _tipModel;

        /// <summary>
        /// ヒントモデル
        /// </summary>
        public TipModel.TipModel TipModel => _tipModel;

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="TipModel">ヒントモデル</param>
        public Progress
            (
                TipModel.TipModel TipModel
            )
        {
            // The argument is kept as passed, without validation.
            _tipModel = TipModel;
        }
    }
}
