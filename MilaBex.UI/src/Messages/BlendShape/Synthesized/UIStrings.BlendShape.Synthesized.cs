/*
 * A second branch of the blend-shape strings: Synthesized, then N00_Face, then N00, which splits
 * into All, Eye and Mouth leaf sections of plain strings. Each level only stores the objects
 * handed to its constructor in get-only properties, so the tree is immutable and must be assembled
 * from the leaves up. The class names repeat those in the N00_Face branch but live in separate
 * namespaces, so the fully qualified names decide which one is meant.
 */
using System.Resources;

namespace MilaBex.UI.Messages.BlendShape.Synthesized
{
    /// <summary>
    /// Holds a single child; its N00_Face is the Synthesized.N00_Face class, not
    /// BlendShape.N00_Face.N00_Face.
    /// </summary>
    public sealed class Synthesized
    {
        public MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00_Face N00_Face
        {
            get;
        }

        public Synthesized(
            MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00_Face N00_Face
        )
        {
            this.N00_Face = N00_Face;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face
{
    /// <summary>
    /// A single-child link from Synthesized down to N00.
    /// </summary>
    public sealed class N00_Face
    {
        public MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.N00 N00
        {
            get;
        }

        public N00_Face(
            MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.N00 N00
        )
        {
            this.N00 = N00;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00
{
    /// <summary>
    /// Joins three leaf sections; unlike the N00 in the N00_Face branch, it has All instead of
    /// Tooth.
    /// </summary>
    public sealed class N00
    {
        public MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.All.All All
        {
            get;
        }

        public MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.Eye.Eye Eye
        {
            get;
        }

        public MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.Mouth.Mouth Mouth
        {
            get;
        }

        public N00(
            MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.All.All All,
            MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.Eye.Eye Eye,
            MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.Mouth.Mouth Mouth
        )
        {
            this.All = All;
            this.Eye = Eye;
            this.Mouth = Mouth;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.Mouth
{
    /// <summary>
    /// Five strings named after the vowels A, E, I, O and U.
    /// </summary>
    public sealed class Mouth
    {
        public string A
        {
            get;
        }
        
        public string E
        {
            get;
        }
        
        public string I
        {
            get;
        }
        
        public string O
        {
            get;
        }
        
        public string U
        {
            get;
        }
        
        public Mouth(
            string A,
            string E,
            string I,
            string O,
            string U
        )
        {
            this.A = A;
            this.E = E;
            this.I = I;
            this.O = O;
            this.U = U;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.Eye
{
    /// <summary>
    /// Three strings: Close plus its L and R variants.
    /// </summary>
    public sealed class Eye
    {
        public string Close
        {
            get;
        }
        
        public string CloseL
        {
            get;
        }
        
        public string CloseR
        {
            get;
        }
        
        public Eye(
            string Close,
            string CloseL,
            string CloseR
        )
        {
            this.Close = Close;
            this.CloseL = CloseL;
            this.CloseR = CloseR;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.Synthesized.N00_Face.N00.All
{
    public sealed class All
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

        public string Neutral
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
        /// Six same-typed arguments are bound by position, so passing Joy where Fun belongs
        /// compiles and silently swaps the two labels.
        /// </summary>
        public All(
            string Angry,
            string Fun,
            string Joy,
            string Neutral,
            string Sorrow,
            string Surprised
        )
        {
            this.Angry = Angry;
            this.Fun = Fun;
            this.Joy = Joy;
            this.Neutral = Neutral;
            this.Sorrow = Sorrow;
            this.Surprised = Surprised;
        }
    }
}
