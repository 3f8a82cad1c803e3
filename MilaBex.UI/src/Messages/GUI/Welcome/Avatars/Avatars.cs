/*
 * Holds two strings, Header and NewAvatar, which the constructor stores unchecked and which are
 * exposed read-only.
 */
namespace MilaBex.UI.Messages.GUI.Welcome.Avatars
{
    public sealed class Avatars
    {
        public string Header { get; }
        public string NewAvatar { get; }

        public Avatars(string Header, string NewAvatar)
        {
            this.Header = Header;
            this.NewAvatar = NewAvatar;
        }
    }
}
