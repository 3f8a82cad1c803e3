/*
 * Holds fourteen read-only strings under upper-case property names, each assigned once by the
 * constructor and never changed afterwards; it is reached through
 * FaceEditor.BlendShapeCompositionViewModel.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.FaceEditor.BlendShapeCompositionViewModel
{
    public sealed class BlendShapeCompositionViewModel
    {
        public string A { get; }
        public string ANGRY { get; }
        public string BLINK { get; }
        public string BLINK_L { get; }
        public string BLINK_R { get; }
        public string E { get; }
        public string FUN { get; }
        public string I { get; }
        public string JOY { get; }
        public string NEUTRAL { get; }
        public string O { get; }
        public string SORROW { get; }
        public string SURPRISED { get; }
        public string U { get; }

        /// <summary>
        /// The fourteen string parameters follow the declared property order, which sorts
        /// single-letter and longer names together alphabetically, so positional callers must keep
        /// that order.
        /// </summary>
        public BlendShapeCompositionViewModel(
            string A,
            string ANGRY,
            string BLINK,
            string BLINK_L,
            string BLINK_R,
            string E,
            string FUN,
            string I,
            string JOY,
            string NEUTRAL,
            string O,
            string SORROW,
            string SURPRISED,
            string U)
        {
            // Parameter names match the upper-case property names exactly, so each assignment
            // needs this.; without it a parameter would be assigned to itself and the property
            // left null.
            this.A = A;
            this.ANGRY = ANGRY;
            this.BLINK = BLINK;
            this.BLINK_L = BLINK_L;
            this.BLINK_R = BLINK_R;
            this.E = E;
            this.FUN = FUN;
            this.I = I;
            this.JOY = JOY;
            this.NEUTRAL = NEUTRAL;
            this.O = O;
            this.SORROW = SORROW;
            this.SURPRISED = SURPRISED;
            this.U = U;
        }
    }
}
