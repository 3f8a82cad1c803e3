/*
 * Gathers a Model, the Stage group, the StageType wrapper and the StudioViewModel strings into one
 * immutable object. Three parts use get-only auto-properties, while the view model sits in a
 * readonly field behind an expression-bodied property. Both forms can be set only in the
 * constructor.
 */
using UnityEngine;
using MilaBex.UI.Messages.Main.Studio.Model;
using MilaBex.UI.Messages.Main.Studio.Stage;
using MilaBex.UI.Messages.Main.Studio.StageType;
using MilaBex.UI.Messages.Main.Studio.StudioViewModel;

namespace MilaBex.UI.Messages.Main.Studio
{ 
    /// <summary>
    /// スタジオ
    /// </summary>
    public sealed class Studio
    {
        /// <summary>
        /// モデル
        /// </summary>
        public Model.Model Model { get; }

        /// <summary>
        /// ステージ
        /// </summary>
        public Stage.Stage Stage { get; }

        /// <summary>
        /// ステージタイプ
        /// </summary>
        public StageType.StageType StageType { get; }

        readonly StudioViewModel.StudioViewModel _studioViewModel;

        /// <summary>
        /// スタジオビューモデル
        /// </summary>
        public StudioViewModel.StudioViewModel StudioViewModel => _studioViewModel;

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="Model">モデル</param>
        /// <param name="Stage">ステージ</param>
        /// <param name="StageType">ステージタイプ</param>
        /// <param name="StudioViewModel">スタジオビューモデル</param>
        public Studio
            (
                Model.Model Model,
                Stage.Stage Stage,
                StageType.StageType StageType,
                StudioViewModel.StudioViewModel StudioViewModel
            )
        {
            // There are no null checks, so a null child is stored and returned as null.
            this.Model = Model;
            this.Stage = Stage;
            this.StageType = StageType;
            _studioViewModel = StudioViewModel;
        }
    }
}
