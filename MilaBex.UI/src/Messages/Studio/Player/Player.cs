/*
 * Holds a PlayerCore with two strings, OtherModelLoadError and PlayerModelLoadError, each set once
 * in its constructor. Since they share a type, swapping the two arguments compiles and silently
 * exchanges them.
 */
namespace MilaBex.UI.Messages.Studio.Player
{
    public sealed class Player
    {
        public PlayerCore.PlayerCore PlayerCore { get; }

        public Player(PlayerCore.PlayerCore PlayerCore)
        {
            this.PlayerCore = PlayerCore;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.Player.PlayerCore
{
    public sealed class PlayerCore
    {
        public string OtherModelLoadError { get; }
        public string PlayerModelLoadError { get; }

        public PlayerCore(string OtherModelLoadError, string PlayerModelLoadError)
        {
            this.OtherModelLoadError = OtherModelLoadError;
            this.PlayerModelLoadError = PlayerModelLoadError;
        }
    }
}
