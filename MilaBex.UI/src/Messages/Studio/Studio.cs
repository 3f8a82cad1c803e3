/*
 * Root of the studio message tree: one immutable object whose eleven get-only properties each hold
 * a section, all filled in one constructor call. Names resolve against this namespace first, so
 * StartScreen, View and HairEditor here are the Studio-level types, and the same-named
 * Scripts-level types are reached through the Scripts property instead.
 */
namespace MilaBex.UI.Messages.Studio
{
    public sealed class Studio
    {
        public Dialog.Dialog Dialog { get; }
        public EditRootScreen.EditRootScreen EditRootScreen { get; }
        public GUI.GUI GUI { get; } 
        public HairEditor.HairEditor HairEditor { get; }
        public MessageOverlay.MessageOverlay MessageOverlay { get; }
        public ModelPresetsSelector.ModelPresetsSelector ModelPresetsSelector { get; }
        public Player.Player Player { get; }
        public Scripts.Scripts Scripts { get; }
        public StartScreen.StartScreen StartScreen { get; }
        public View.View View { get; }
        public World.World World { get; }

        /// <summary>
        /// The parameters are in alphabetical order and each has a distinct type, so a misordered
        /// call fails to compile; null arguments are stored unchecked and surface only when a
        /// reader dereferences that section.
        /// </summary>
        public Studio
        (
            Dialog.Dialog Dialog,
            EditRootScreen.EditRootScreen EditRootScreen,
            GUI.GUI GUI,
            HairEditor.HairEditor HairEditor,
            MessageOverlay.MessageOverlay MessageOverlay,
            ModelPresetsSelector.ModelPresetsSelector ModelPresetsSelector,
            Player.Player Player,
            Scripts.Scripts Scripts,
            StartScreen.StartScreen StartScreen,
            View.View View,
            World.World World
            ) 
        {
            this.Dialog = Dialog;
            this.EditRootScreen = EditRootScreen;
            this.GUI = GUI;
            this.HairEditor = HairEditor;
            this.MessageOverlay = MessageOverlay;
            this.ModelPresetsSelector = ModelPresetsSelector;
            this.Player = Player;
            this.Scripts = Scripts;
            this.StartScreen = StartScreen;
            this.View = View;
            this.World = World;
        }
    }
}
