/*
 * Holds four read-only strings, Error, ErrorDefault, ErrorGameFull and JoinRoomFailed; because
 * they share the string type, every call must pass them in this order.
 */
namespace MilaBex.UI.Messages.Studio.World.SceneController
{
	public sealed class SceneController
	{ 
		public string Error { get; }
		public string ErrorDefault { get; }
		public string ErrorGameFull { get; }
		public string JoinRoomFailed { get; }

		public SceneController
		(
			string Error,
			string ErrorDefault,
			string ErrorGameFull,
			string JoinRoomFailed
		)
		{
			this.Error = Error;
			this.ErrorDefault = ErrorDefault;
			this.ErrorGameFull = ErrorGameFull;
			this.JoinRoomFailed = JoinRoomFailed;
		}
	}
}
