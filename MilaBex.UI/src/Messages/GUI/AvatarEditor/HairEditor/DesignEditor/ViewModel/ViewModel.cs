/*
 * Immutable bundle of seven strings, one per hair part key, set in a single constructor call and
 * never changed afterwards. No value is checked, so null or empty strings pass straight through
 * and come back unchanged from the getters.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.DesignEditor.ViewModel
{
    public sealed class ViewModel
    {
        public string AllHair { get; }
        public string HairAhoge { get; }
        public string HairBack { get; }
        public string HairFront { get; }
        public string HairHanege { get; }
        public string HairSideburns { get; }
        public string HairTied { get; }
        
        /// <summary>
        /// All seven parameters are strings, so swapping two positional arguments compiles
        /// silently. Named arguments keep each value in its own property.
        /// </summary>
        public ViewModel(string AllHair, string HairAhoge, string HairBack, string HairFront, string HairHanege, string HairSideburns, string HairTied)
        {
            this.AllHair = AllHair;
            this.HairAhoge = HairAhoge;
            this.HairBack = HairBack;
            this.HairFront = HairFront;
            this.HairHanege = HairHanege;
            this.HairSideburns = HairSideburns;
            this.HairTied = HairTied;
        }
    }
}
