/*
 * Mixes three plain strings with four nested bundles. All of them are passed to the constructor
 * and kept read-only. No value is checked, so a null child only surfaces when a caller tries to
 * read through it.
 */
using MilaBex.UI.Messages.GUI.Welcome.Avatars;
using MilaBex.UI.Messages.GUI.Welcome.ModelTypeSelection;
using MilaBex.UI.Messages.GUI.Welcome.Preferences;
using MilaBex.UI.Messages.GUI.Welcome.Samples;

namespace MilaBex.UI.Messages.GUI.Welcome
{
    public sealed class Welcome
    {
        public string AppDescription { get; }
        public Avatars.Avatars Avatars { get; }
        public string Login { get; }
        public ModelTypeSelection.ModelTypeSelection ModelTypeSelection { get; }
        public string NeedToLogin { get; }
        public Preferences.Preferences Preferences { get; }
        public Samples.Samples Samples { get; }

        /// <summary>
        /// The parameters mix strings and bundle types in alphabetical order. The three strings can
        /// be swapped with one another without a compile error, but a string passed where a bundle
        /// belongs will not compile.
        /// </summary>
        public Welcome(string AppDescription, Avatars.Avatars Avatars, string Login, ModelTypeSelection.ModelTypeSelection ModelTypeSelection, string NeedToLogin, Preferences.Preferences Preferences, Samples.Samples Samples)
        {
            this.AppDescription = AppDescription;
            this.Avatars = Avatars;
            this.Login = Login;
            this.ModelTypeSelection = ModelTypeSelection;
            this.NeedToLogin = NeedToLogin;
            this.Preferences = Preferences;
            this.Samples = Samples;
        }
    }
}
