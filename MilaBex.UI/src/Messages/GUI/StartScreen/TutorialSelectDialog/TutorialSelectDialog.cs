/*
 * Carries seven strings that the constructor sets once and that are read through get-only
 * properties, with no checks or defaults.
 */
namespace MilaBex.UI.Messages.GUI.StartScreen.TutorialSelectDialog
{
    public sealed class TutorialSelectDialog
    {
        public string Anime { get; }
        public string Description { get; }
        public string Illustration { get; }
        public string Skip { get; }
        public string Title { get; }
        public string Watch { get; }
        public string Young { get; }

        /// <summary>
        /// The parameters follow the same alphabetical order as the properties, and every one is a
        /// string, so only argument position keeps each value matched to its property.
        /// </summary>
        public TutorialSelectDialog(string Anime, string Description, string Illustration, string Skip, string Title, string Watch, string Young)
        {
            this.Anime = Anime;
            this.Description = Description;
            this.Illustration = Illustration;
            this.Skip = Skip;
            this.Title = Title;
            this.Watch = Watch;
            this.Young = Young;
        }
    }
}
