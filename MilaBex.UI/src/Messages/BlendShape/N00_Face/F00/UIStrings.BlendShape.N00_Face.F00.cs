/*
 * Builds the F00 part of the face-label tree from immutable objects. Three leaf classes, Eye,
 * Eyebrow and Mouth, each hold a fixed set of label strings, and F00 holds one of each. Every
 * value enters through a constructor and is read back through a get-only property, so a caller
 * creates the three leaf groups first and then passes them to F00. No string is validated, copied
 * or transformed, so an empty or null argument comes back unchanged when its property is read.
 */
using System.Resources;

namespace MilaBex.UI.Messages.BlendShape.N00_Face.F00
{
    /// <summary>
    /// Expression labels for the F00 key; it has the same structure as M00 but separate types, so
    /// its groups cannot be passed to M00.
    /// </summary>
    public sealed class F00
    {
        /// <summary>
        /// The type is written out in full because, inside this namespace, the bare name Eye refers
        /// to the nested Eye namespace rather than the class; the same holds for Eyebrow and Mouth
        /// below.
        /// </summary>
        public MilaBex.UI.Messages.BlendShape.N00_Face.F00.Eye.Eye Eye
        {
            get;
        }

        public MilaBex.UI.Messages.BlendShape.N00_Face.F00.Eyebrow.Eyebrow Eyebrow
        {
            get;
        }

        public MilaBex.UI.Messages.BlendShape.N00_Face.F00.Mouth.Mouth Mouth
        {
            get;
        }

        /// <summary>
        /// Stores the three groups with no null check, so a null group only shows up when a caller
        /// reads a label through it, for example F00.Mouth.Joy. Each parameter has a different
        /// type, so a call with the arguments swapped does not compile.
        /// </summary>
        public F00(
            MilaBex.UI.Messages.BlendShape.N00_Face.F00.Eye.Eye Eye,
            MilaBex.UI.Messages.BlendShape.N00_Face.F00.Eyebrow.Eyebrow Eyebrow,
            MilaBex.UI.Messages.BlendShape.N00_Face.F00.Mouth.Mouth Mouth
        )
        {
            // The this. prefix is needed because the parameters and properties share names; a bare
            // Eye = Eye would assign the parameter to itself and leave the property null.
            this.Eye = Eye;
            this.Eyebrow = Eyebrow;
            this.Mouth = Mouth;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.N00_Face.F00.Mouth
{
    /// <summary>
    /// Mouth labels for F00, vowels and emotions together; it has the same members as the M00
    /// Mouth.
    /// </summary>
    public sealed class Mouth
    {
        /// <summary>
        /// Like every property in these classes, this one has no setter, so it can be assigned only
        /// in the constructor and stays fixed for the object's lifetime.
        /// </summary>
        public string A
        {
            get;
        }
        
        public string Angry
        {
            get;
        }
        
        public string E
        {
            get;
        }
        
        public string Fun
        {
            get;
        }
        
        public string I
        {
            get;
        }
        
        public string Joy
        {
            get;
        }
        
        public string Neutral
        {
            get;
        }
        
        public string O
        {
            get;
        }
        
        public string Sorrow
        {
            get;
        }
        
        public string Surprised
        {
            get;
        }
        
        public string U
        {
            get;
        }
        
        /// <summary>
        /// Eleven parameters in alphabetical order; argument order must match exactly.
        /// </summary>
        public Mouth(
            string A,
            string Angry,
            string E,
            string Fun,
            string I,
            string Joy,
            string Neutral,
            string O,
            string Sorrow,
            string Surprised,
            string U
        )
        {
            this.A = A;
            this.Angry = Angry;
            this.E = E;
            this.Fun = Fun;
            this.I = I;
            this.Joy = Joy;
            this.Neutral = Neutral;
            this.O = O;
            this.Sorrow = Sorrow;
            this.Surprised = Surprised;
            this.U = U;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.N00_Face.F00.Eyebrow
{
    /// <summary>
    /// Eyebrow emotion labels for F00, with no Neutral entry.
    /// </summary>
    public sealed class Eyebrow
    {
        public string Angry
        {
            get;
        }
        
        public string Fun
        {
            get;
        }
        
        public string Joy
        {
            get;
        }
        
        public string Sorrow
        {
            get;
        }
        
        public string Surprised
        {
            get;
        }
        
        /// <summary>
        /// The five parameters are all strings and bound by position. Named arguments such as Joy:
        /// and Sorrow: tie each label to its property whatever the order, which a positional call
        /// does not.
        /// </summary>
        public Eyebrow(
            string Angry,
            string Fun,
            string Joy,
            string Sorrow,
            string Surprised
        )
        {
            this.Angry = Angry;
            this.Fun = Fun;
            this.Joy = Joy;
            this.Sorrow = Sorrow;
            this.Surprised = Surprised;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.N00_Face.F00.Eye
{
    /// <summary>
    /// Eye emotion labels for F00; only Joy is split into left and right.
    /// </summary>
    public sealed class Eye
    {
        public string Angry
        {
            get;
        }
        
        public string Fun
        {
            get;
        }
        
        public string Joy
        {
            get;
        }
        
        public string JoyL
        {
            get;
        }
        
        public string JoyR
        {
            get;
        }
        
        public string Sorrow
        {
            get;
        }
        
        public string Spread
        {
            get;
        }
        
        public string Surprised
        {
            get;
        }
        
        /// <summary>
        /// Joy, JoyL and JoyR are adjacent parameters, so an argument shifted by one moves a label
        /// to the other side or onto the shared Joy entry, and the code still compiles.
        /// </summary>
        public Eye(
            string Angry,
            string Fun,
            string Joy,
            string JoyL,
            string JoyR,
            string Sorrow,
            string Spread,
            string Surprised
        )
        {
            this.Angry = Angry;
            this.Fun = Fun;
            this.Joy = Joy;
            this.JoyL = JoyL;
            this.JoyR = JoyR;
            this.Sorrow = Sorrow;
            this.Spread = Spread;
            this.Surprised = Surprised;
        }
    }
}
