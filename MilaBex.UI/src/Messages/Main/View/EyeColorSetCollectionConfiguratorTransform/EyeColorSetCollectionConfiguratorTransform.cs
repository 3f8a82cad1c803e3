using UnityEngine;

namespace MilaBex.UI.Messages.Main.View.EyeColorSetCollectionConfiguratorTransform
{
    /// <summary>
    /// 瞳の色セット設定
    /// </summary>
    public sealed class EyeColorSetCollectionConfiguratorTransform
    {
        /// <summary>
        /// 一括編集
        /// </summary>
        public string BulkEdit { get; }

        /// <summary>
        /// カスタムの色
        /// </summary>
        public string CustomColor { get; }

        /// <summary>
        /// 編集
        /// </summary>
        public string Edit { get; }

        /// <summary>
        /// 終了
        /// </summary>
        public string Exit { get; }

        /// <summary>
        /// 左目
        /// </summary>
        public string LeftEye { get; }

        /// <summary>
        /// 右目
        /// </summary>
        public string RightEye { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="BulkEdit">一括編集</param>
        /// <param name="CustomColor">カスタムの色</param>
        /// <param name="Edit">編集</param>
        /// <param name="Exit">終了</param>
        /// <param name="LeftEye">左目</param>
        /// <param name="RightEye">右目</param>
        public EyeColorSetCollectionConfiguratorTransform
            (
                string BulkEdit,
                string CustomColor,
                string Edit,
                string Exit,
                string LeftEye,
                string RightEye
            )
        {
            // Six strings are set in alphabetical order. LeftEye and RightEye are adjacent, so a
            // swapped pair at a call site compiles silently and shows the wrong eye labels.
            this.BulkEdit = BulkEdit;
            this.CustomColor = CustomColor;
            this.Edit = Edit;
            this.Exit = Exit;
            this.LeftEye = LeftEye;
            this.RightEye = RightEye;
        }
    }
}
