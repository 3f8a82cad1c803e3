/*
 * Holds the UI strings for one blend-shape group as an immutable tree: N00 groups an Eye, a Mouth
 * and a Tooth section, and each section is a flat set of strings. Every value is passed to a
 * constructor and exposed through a get-only property, so a built object never changes. Parents
 * take already-built children, so construction runs bottom-up: the three leaf sections first, then
 * N00.
 */
using System.Resources;

namespace MilaBex.UI.Messages.BlendShape.N00_Face.N00
{
    /// <summary>
    /// A container with no strings of its own; it only links the three sections.
    /// </summary>
    public sealed class N00
    {
        /// <summary>
        /// Fully qualified because, inside this namespace, the simple name Eye would bind to the
        /// child namespace Eye rather than the class.
        /// </summary>
        public MilaBex.UI.Messages.BlendShape.N00_Face.N00.Eye.Eye Eye
        {
            get;
        }

        public MilaBex.UI.Messages.BlendShape.N00_Face.N00.Mouth.Mouth Mouth
        {
            get;
        }

        public MilaBex.UI.Messages.BlendShape.N00_Face.N00.Tooth.Tooth Tooth
        {
            get;
        }

        /// <summary>
        /// Each parameter shares its property's name, so this. is needed; a bare Eye = Eye would
        /// assign the parameter to itself and leave the property null. Arguments are not checked,
        /// so a null is stored as-is.
        /// </summary>
        public N00(
            MilaBex.UI.Messages.BlendShape.N00_Face.N00.Eye.Eye Eye,
            MilaBex.UI.Messages.BlendShape.N00_Face.N00.Mouth.Mouth Mouth,
            MilaBex.UI.Messages.BlendShape.N00_Face.N00.Tooth.Tooth Tooth
        )
        {
            this.Eye = Eye;
            this.Mouth = Mouth;
            this.Tooth = Tooth;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.N00_Face.N00.Tooth
{
    /// <summary>
    /// Fifteen strings: Fung1, Fung2, Fung3, Hide and Short, each with a Lower and an Upper
    /// variant.
    /// </summary>
    public sealed class Tooth
    {
        public string Fung1
        {
            get;
        }
        
        public string Fung1Lower
        {
            get;
        }
        
        public string Fung1Upper
        {
            get;
        }
        
        public string Fung2
        {
            get;
        }
        
        public string Fung2Lower
        {
            get;
        }
        
        public string Fung2Upper
        {
            get;
        }
        
        public string Fung3
        {
            get;
        }
        
        public string Fung3Lower
        {
            get;
        }
        
        public string Fung3Upper
        {
            get;
        }
        
        public string Hide
        {
            get;
        }
        
        public string HideLower
        {
            get;
        }
        
        public string HideUpper
        {
            get;
        }
        
        public string Short
        {
            get;
        }
        
        public string ShortLower
        {
            get;
        }
        
        public string ShortUpper
        {
            get;
        }
        
        /// <summary>
        /// All fifteen parameters are strings, so the compiler cannot catch two swapped arguments.
        /// Callers must pass them in the declared order, e.g. Fung1, Fung1Lower, Fung1Upper, then
        /// Fung2.
        /// </summary>
        public Tooth(
            string Fung1,
            string Fung1Lower,
            string Fung1Upper,
            string Fung2,
            string Fung2Lower,
            string Fung2Upper,
            string Fung3,
            string Fung3Lower,
            string Fung3Upper,
            string Hide,
            string HideLower,
            string HideUpper,
            string Short,
            string ShortLower,
            string ShortUpper
        )
        {
            this.Fung1 = Fung1;
            this.Fung1Lower = Fung1Lower;
            this.Fung1Upper = Fung1Upper;
            this.Fung2 = Fung2;
            this.Fung2Lower = Fung2Lower;
            this.Fung2Upper = Fung2Upper;
            this.Fung3 = Fung3;
            this.Fung3Lower = Fung3Lower;
            this.Fung3Upper = Fung3Upper;
            this.Hide = Hide;
            this.HideLower = HideLower;
            this.HideUpper = HideUpper;
            this.Short = Short;
            this.ShortLower = ShortLower;
            this.ShortUpper = ShortUpper;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.N00_Face.N00.Mouth
{
    /// <summary>
    /// Ten strings; SkinFung comes with L and R variants, and Cat with an Up variant.
    /// </summary>
    public sealed class Mouth
    {
        public string Cat
        {
            get;
        }
        
        public string CatUp
        {
            get;
        }
        
        public string Close
        {
            get;
        }
        
        public string Down
        {
            get;
        }
        
        public string Large
        {
            get;
        }
        
        public string SkinFung
        {
            get;
        }
        
        public string SkinFungL
        {
            get;
        }
        
        public string SkinFungR
        {
            get;
        }
        
        public string Small
        {
            get;
        }
        
        public string Up
        {
            get;
        }
        
        /// <summary>
        /// Positional like Tooth: ten same-typed arguments are bound in declaration order, and each
        /// is stored under its own name.
        /// </summary>
        public Mouth(
            string Cat,
            string CatUp,
            string Close,
            string Down,
            string Large,
            string SkinFung,
            string SkinFungL,
            string SkinFungR,
            string Small,
            string Up
        )
        {
            this.Cat = Cat;
            this.CatUp = CatUp;
            this.Close = Close;
            this.Down = Down;
            this.Large = Large;
            this.SkinFung = SkinFung;
            this.SkinFungL = SkinFungL;
            this.SkinFungR = SkinFungR;
            this.Small = Small;
            this.Up = Up;
        }
    }
}

namespace MilaBex.UI.Messages.BlendShape.N00_Face.N00.Eye
{
    /// <summary>
    /// Nine strings: Close is split into L and R variants, and four entries are prefixed Iris.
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
        
        public string HideHighlight
        {
            get;
        }
        
        public string HideIris
        {
            get;
        }
        
        public string IrisCat
        {
            get;
        }
        
        public string IrisClose
        {
            get;
        }
        
        public string IrisIn
        {
            get;
        }
        
        public string IrisOpen
        {
            get;
        }
        
        /// <summary>
        /// The same pattern as the other sections: nine strings are assigned one-to-one with no
        /// validation, so a null passes straight through.
        /// </summary>
        public Eye(
            string Close,
            string CloseL,
            string CloseR,
            string HideHighlight,
            string HideIris,
            string IrisCat,
            string IrisClose,
            string IrisIn,
            string IrisOpen
        )
        {
            this.Close = Close;
            this.CloseL = CloseL;
            this.CloseR = CloseR;
            this.HideHighlight = HideHighlight;
            this.HideIris = HideIris;
            this.IrisCat = IrisCat;
            this.IrisClose = IrisClose;
            this.IrisIn = IrisIn;
            this.IrisOpen = IrisOpen;
        }
    }
}
