/*
 * Read-only list of fifteen pose strings: AStance plus fourteen entries prefixed shot_. Each is
 * set once through the constructor and exposed by a getter-only property.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel
{
    public sealed class PoseModel
    {
        public string AStance { get; }
        /// <summary>
        /// The shot_ identifiers are used verbatim, mixed casing included, as in shot_standingKnee.
        /// Code reading them must match these names exactly.
        /// </summary>
        public string shot_aori { get; }
        public string shot_face_hand { get; }
        public string shot_fight { get; }
        public string shot_hair_up { get; }
        public string shot_hizidon { get; }
        public string shot_left_hand { get; }
        public string shot_newyear_kirarajump_a { get; }
        public string shot_newyear_nezumi { get; }
        public string shot_nicely_stand { get; }
        public string shot_nose { get; }
        public string shot_question { get; }
        public string shot_salute { get; }
        public string shot_sitting { get; }
        public string shot_standingKnee { get; }
        
        /// <summary>
        /// Fifteen string parameters, AStance first and then the shot_ entries alphabetically. A
        /// positional caller must follow this order, because any string fits any slot.
        /// </summary>
        public PoseModel(string AStance, string shot_aori, string shot_face_hand, string shot_fight, string shot_hair_up, string shot_hizidon, string shot_left_hand, string shot_newyear_kirarajump_a, string shot_newyear_nezumi, string shot_nicely_stand, string shot_nose, string shot_question, string shot_salute, string shot_sitting, string shot_standingKnee)
        {
            this.AStance = AStance;
            this.shot_aori = shot_aori;
            this.shot_face_hand = shot_face_hand;
            this.shot_fight = shot_fight;
            this.shot_hair_up = shot_hair_up;
            this.shot_hizidon = shot_hizidon;
            this.shot_left_hand = shot_left_hand;
            this.shot_newyear_kirarajump_a = shot_newyear_kirarajump_a;
            this.shot_newyear_nezumi = shot_newyear_nezumi;
            this.shot_nicely_stand = shot_nicely_stand;
            this.shot_nose = shot_nose;
            this.shot_question = shot_question;
            this.shot_salute = shot_salute;
            this.shot_sitting = shot_sitting;
            this.shot_standingKnee = shot_standingKnee;
        }
    }
}
