/*
 * Wraps SceneController so its four strings are read as World.SceneController.
 */
namespace MilaBex.UI.Messages.Studio.World
{
	public sealed class World
	{
		public SceneController.SceneController SceneController { get; }

		public World
		(
			SceneController.SceneController SceneController
		)
		{
			this.SceneController = SceneController;
		}
	}
}
