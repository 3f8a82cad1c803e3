/*
 * Holds fifty-two strings in one flat, read-only object. The constructor copies each argument into
 * the property of the same name and does nothing else, so nulls and repeated values are stored as
 * given. Unlike every other type here, the class and its namespace are both the lower-case name,
 * so references must use exactly that spelling.
 */
namespace MilaBex.UI.Messages.Main.ModelEditor.Category.CategoryModel.name
{
    public sealed class name
    {
        /// <summary>
        /// The properties run in the same alphabetical order as the constructor parameters, so
        /// comparing the two lists side by side quickly shows a missing or extra entry.
        /// </summary>
        public string AllHair { get; }
        public string Arm { get; }
        public string ArmAccessory { get; }
        /// <summary>
        /// HairEditor also has a BaseHair property. The two strings belong to different objects and
        /// are set independently.
        /// </summary>
        public string BaseHair { get; }
        public string Bottoms { get; }
        public string Cheek { get; }
        public string Chest { get; }
        public string ClothingSet { get; }
        public string Ear { get; }
        public string ExpressionEdit { get; }
        public string Eye { get; }
        public string EyeBall { get; }
        /// <summary>
        /// EyeBall and EyeballSet differ in the case of the b. Member names are case-sensitive, so
        /// callers must match each spelling exactly.
        /// </summary>
        public string EyeballSet { get; }
        public string Eyebrow { get; }
        public string EyeHighlight { get; }
        public string Eyelash { get; }
        public string Eyelid { get; }
        public string Eyeline { get; }
        public string EyeSet { get; }
        public string EyeSurrounding { get; }
        public string EyeWhite { get; }
        public string FacePaint { get; }
        public string FaceSet { get; }
        public string FaceShape { get; }
        public string HairAhoge { get; }
        public string HairBack { get; }
        public string HairFront { get; }
        public string HairHanege { get; }
        public string HairSet { get; }
        public string HairSideburns { get; }
        public string HairTied { get; }
        public string Hand { get; }
        public string Head { get; }
        public string InnerBottom { get; }
        public string InnerTop { get; }
        public string Leg { get; }
        public string Lip { get; }
        public string Mouth { get; }
        public string MouthLine { get; }
        public string Neck { get; }
        public string NeckAccessory { get; }
        public string Nose { get; }
        public string NoseLighting { get; }
        public string Onepiece { get; }
        public string Shoes { get; }
        public string Shoulder { get; }
        public string Skin { get; }
        public string Socks { get; }
        public string Tops { get; }
        public string Torso { get; }
        public string Waist { get; }
        public string WholeBody { get; }

        /// <summary>
        /// The constructor takes fifty-two string parameters in case-insensitive alphabetical order
        /// (EyeBall, EyeballSet, Eyebrow, EyeHighlight). Because they all share one type, a shifted
        /// or swapped argument still compiles and quietly puts text under the wrong property. Named
        /// arguments at the call site tie each value to its parameter by name instead of by
        /// position.
        /// </summary>
        public name(string AllHair, string Arm, string ArmAccessory, string BaseHair, string Bottoms, string Cheek, string Chest, string ClothingSet, string Ear, string ExpressionEdit, string Eye, string EyeBall, string EyeballSet, string Eyebrow, string EyeHighlight, string Eyelash, string Eyelid, string Eyeline, string EyeSet, string EyeSurrounding, string EyeWhite, string FacePaint, string FaceSet, string FaceShape, string HairAhoge, string HairBack, string HairFront, string HairHanege, string HairSet, string HairSideburns, string HairTied, string Hand, string Head, string InnerBottom, string InnerTop, string Leg, string Lip, string Mouth, string MouthLine, string Neck, string NeckAccessory, string Nose, string NoseLighting, string Onepiece, string Shoes, string Shoulder, string Skin, string Socks, string Tops, string Torso, string Waist, string WholeBody)
        {
            // The assignments mirror the parameter list one to one. Adding a property means adding
            // both a parameter and an assignment here; otherwise the new property stays null.
            this.AllHair = AllHair;
            this.Arm = Arm;
            this.ArmAccessory = ArmAccessory;
            this.BaseHair = BaseHair;
            this.Bottoms = Bottoms;
            this.Cheek = Cheek;
            this.Chest = Chest;
            this.ClothingSet = ClothingSet;
            this.Ear = Ear;
            this.ExpressionEdit = ExpressionEdit;
            this.Eye = Eye;
            this.EyeBall = EyeBall;
            this.EyeballSet = EyeballSet;
            this.Eyebrow = Eyebrow;
            this.EyeHighlight = EyeHighlight;
            this.Eyelash = Eyelash;
            this.Eyelid = Eyelid;
            this.Eyeline = Eyeline;
            this.EyeSet = EyeSet;
            this.EyeSurrounding = EyeSurrounding;
            this.EyeWhite = EyeWhite;
            this.FacePaint = FacePaint;
            this.FaceSet = FaceSet;
            this.FaceShape = FaceShape;
            this.HairAhoge = HairAhoge;
            this.HairBack = HairBack;
            this.HairFront = HairFront;
            this.HairHanege = HairHanege;
            this.HairSet = HairSet;
            this.HairSideburns = HairSideburns;
            this.HairTied = HairTied;
            this.Hand = Hand;
            this.Head = Head;
            this.InnerBottom = InnerBottom;
            this.InnerTop = InnerTop;
            this.Leg = Leg;
            this.Lip = Lip;
            this.Mouth = Mouth;
            this.MouthLine = MouthLine;
            this.Neck = Neck;
            this.NeckAccessory = NeckAccessory;
            this.Nose = Nose;
            this.NoseLighting = NoseLighting;
            this.Onepiece = Onepiece;
            this.Shoes = Shoes;
            this.Shoulder = Shoulder;
            this.Skin = Skin;
            this.Socks = Socks;
            this.Tops = Tops;
            this.Torso = Torso;
            this.Waist = Waist;
            this.WholeBody = WholeBody;
        }
    }
}
