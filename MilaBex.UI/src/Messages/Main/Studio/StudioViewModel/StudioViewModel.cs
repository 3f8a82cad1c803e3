/*
 * Holds five strings: two in-progress notices (animation data, world) and three failure notices
 * (animation, world, world common data). All are get-only auto-properties filled once by the
 * constructor, so an instance stays fixed and a change of text requires building a new one.
 */
using UnityEngine;

namespace MilaBex.UI.Messages.Main.Studio.StudioViewModel
{
    /// <summary>
    /// スタジオビューモデル
    /// </summary>
    public sealed class StudioViewModel
    {
        /// <summary>
        /// アニメーションのダウンロード失敗
        /// </summary>
        public string AnimationDownloadFailed { get; }

        /// <summary>
        /// アニメーションデータのダウンロード中
        /// </summary>
        public string DownloadingAnimationData { get; }

        /// <summary>
        /// ワールドのダウンロード中
        /// </summary>
        public string DownloadingWorld { get; }

        /// <summary>
        /// ワールド共通データのダウンロード失敗
        /// </summary>
        public string WorldCommonDownloadFailed { get; }

        /// <summary>
        /// ワールドのダウンロード失敗
        /// </summary>
        public string WorldDownloadFailed { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="AnimationDownloadFailed">アニメーションのダウンロード失敗</param>
        /// <param name="DownloadingAnimationData">アニメーションデータのダウンロード中</param>
        /// <param name="DownloadingWorld">ワールドのダウンロード中</param>
        /// <param name="WorldCommonDownloadFailed">ワールド共通データのダウンロード失敗</param>
        /// <param name="WorldDownloadFailed">ワールドのダウンロード失敗</param>
        public StudioViewModel
            (
                string AnimationDownloadFailed,
                string DownloadingAnimationData,
                string DownloadingWorld,
                string WorldCommonDownloadFailed,
                string WorldDownloadFailed
            )
        {
            // Parameters follow the alphabetical order of the properties. All five are strings, so
            // swapped arguments at a call site still compile. For example, DownloadingWorld comes
            // third and WorldDownloadFailed fifth.
            this.AnimationDownloadFailed = AnimationDownloadFailed;
            this.DownloadingAnimationData = DownloadingAnimationData;
            this.DownloadingWorld = DownloadingWorld;
            this.WorldCommonDownloadFailed = WorldCommonDownloadFailed;
            this.WorldDownloadFailed = WorldDownloadFailed;
        }
    }
}
