using UnityEngine;

namespace MilaBex.UI.Messages.Main.Studio.Stage.StageViewModel
{
    /// <summary>
    /// ステージビューモデル
    /// </summary>
    public sealed class StageViewModel
    {
        /// <summary>
        /// チャンネル参加
        /// </summary>
        public string ChannelJoined { get; }

        /// <summary>
        /// 通知
        /// </summary>
        public string Notification { get; }

        /// <summary>
        /// ユーザー参加
        /// </summary>
        public string UserJoined { get; }

        /// <summary>
        ///  初期化する
        /// </summary>
        /// <param name="ChannelJoined">チャンネル参加</param>
        /// <param name="Notification">通知</param>
        /// <param name="UserJoined">ユーザー参加</param>
        public StageViewModel
            (
                string ChannelJoined,
                string Notification,
                string UserJoined
            )
        {
            // ChannelJoined, Notification and UserJoined are all strings in alphabetical order. A
            // swap at a call site compiles silently.
            this.ChannelJoined = ChannelJoined;
            this.Notification = Notification;
            this.UserJoined = UserJoined;
        }
    }
}
