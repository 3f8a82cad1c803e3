/*
 * Sits at the root of an immutable tree of text objects, grouping seven child sections that are
 * built elsewhere and passed in whole. Nothing is computed or checked. Every property is get-only
 * and set once, so the tree has to be assembled from the leaves up before this root can exist. A
 * null child is kept as given.
 */
using MilaBex.UI.Messages.GUI.Announcement;
using MilaBex.UI.Messages.GUI.AvatarEditor;
using MilaBex.UI.Messages.GUI.StartScreen;
using MilaBex.UI.Messages.GUI.UserControls;
using MilaBex.UI.Messages.GUI.Util;
using MilaBex.UI.Messages.GUI.VRoidStudioStyle;
using MilaBex.UI.Messages.GUI.Welcome;

namespace MilaBex.UI.Messages.GUI
{
    public sealed class GUI
    {
        public Announcement.Announcement Announcement { get; }
        public AvatarEditor.AvatarEditor AvatarEditor { get; }
        public StartScreen.StartScreen StartScreen { get; }
        public UserControls.UserControls UserControls { get; }
        public Util.Util Util { get; }
        public VRoidStudioStyle.VRoidStudioStyle VRoidStudioStyle { get; }
        public Welcome.Welcome Welcome { get; }

        /// <summary>
        /// Each parameter has the same name as its property, so the this. prefix is what stores it.
        /// Without the prefix the parameter would be assigned to itself and the property would stay
        /// null.
        /// </summary>
        public GUI(Announcement.Announcement Announcement, AvatarEditor.AvatarEditor AvatarEditor, StartScreen.StartScreen StartScreen, UserControls.UserControls UserControls, Util.Util Util, VRoidStudioStyle.VRoidStudioStyle VRoidStudioStyle, Welcome.Welcome Welcome)
        {
            this.Announcement = Announcement;
            this.AvatarEditor = AvatarEditor;
            this.StartScreen = StartScreen;
            this.UserControls = UserControls;
            this.Util = Util;
            this.VRoidStudioStyle = VRoidStudioStyle;
            this.Welcome = Welcome;
        }
    }
}
