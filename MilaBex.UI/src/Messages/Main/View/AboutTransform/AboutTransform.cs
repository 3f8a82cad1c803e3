using System;
using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.AboutTransform
{
    /// <summary>
    /// このアプリについて
    /// </summary>
    public sealed class AboutTransform
    {
        /// <summary>
        /// ライセンス
        /// </summary>
        public string Licenses { get; }

        /// <summary>
        /// モデル条項
        /// </summary>
        public string ModelTerms { get; }

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Licenses">ライセンス</param>
        /// <param name="ModelTerms">モデル条項</param>
        /// <param name="Version">バージョン</param>
        public AboutTransform
            (
                string Licenses,
                string ModelTerms,
                string Version
            )
        {
            // Licenses, ModelTerms and Version are stored alphabetically. Version here is a
            // display text field, not a parsed value.
            this.Licenses = Licenses;
            this.ModelTerms = ModelTerms;
            this.Version = Version;
        }
    }
}
