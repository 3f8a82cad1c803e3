/*
 * Holds three strings that are fixed at construction.
 */
namespace MilaBex.UI.Messages.GUI.Welcome.Preferences.Language
{
    public sealed class Language
    {
        public string English { get; }
        public string Japanese { get; }
        /// <summary>
        /// The trailing underscore is required because C# rejects a member with the same name as
        /// its enclosing type, Language.
        /// </summary>
        public string Language_ { get; }

        public Language(string English, string Japanese, string Language_)
        {
            this.English = English;
            this.Japanese = Japanese;
            this.Language_ = Language_;
        }
    }
}
