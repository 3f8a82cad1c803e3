/*
 * Defines fixed blend-shape names for face expressions and pairs each one with a second name that
 * starts with "Fcl_". Fourteen synthesized categories (six under All, three under Eye, five under
 * Mouth) are mapped through CategoryPhysicalKey and listed again, in the same order, in
 * AllCategories. The other fields are two-element arrays that hold a "BlendShape.N00_Face." path
 * at index 0 and its "Fcl_" name at index 1, and AllParts gathers them into nine groups. Static
 * initializers run in textual order, so the dictionary, the category list and AllParts must stay
 * below the fields they read, or they would see nulls.
 */
using System.Collections.Generic;
using MilaBex.Studio.ShapeParameter.BaseAvatars;

namespace MilaBex.Studio.ExpressionParameter.Base
{
    /// <summary>
    /// Holds data only: no member here computes anything, and all members are static.
    /// </summary>
    internal static class FaceExpressionInfo
    {
        /// <summary>
        /// All fourteen synthesized names share the prefix "BlendShape.Synthesized.N00_Face.N00."
        /// and differ only in their last two segments, here "All.Neutral".
        /// </summary>
        public static readonly string Neutral = "BlendShape.Synthesized.N00_Face.N00.All.Neutral";
        public static readonly string Fun = "BlendShape.Synthesized.N00_Face.N00.All.Fun";
        public static readonly string Sorrow = "BlendShape.Synthesized.N00_Face.N00.All.Sorrow";
        public static readonly string Angry = "BlendShape.Synthesized.N00_Face.N00.All.Angry";
        public static readonly string Joy = "BlendShape.Synthesized.N00_Face.N00.All.Joy";
        public static readonly string Surprised = "BlendShape.Synthesized.N00_Face.N00.All.Surprised";
        /// <summary>
        /// From here the next-to-last segment changes from All to Eye, and these three names end in
        /// Close, CloseR and CloseL.
        /// </summary>
        public static readonly string Close = "BlendShape.Synthesized.N00_Face.N00.Eye.Close";
        public static readonly string CloseR = "BlendShape.Synthesized.N00_Face.N00.Eye.CloseR";
        public static readonly string CloseL = "BlendShape.Synthesized.N00_Face.N00.Eye.CloseL";
        /// <summary>
        /// These five names have Mouth as the next-to-last segment and end in the single letters A,
        /// I, U, E and O.
        /// </summary>
        public static readonly string A = "BlendShape.Synthesized.N00_Face.N00.Mouth.A";
        public static readonly string I = "BlendShape.Synthesized.N00_Face.N00.Mouth.I";
        public static readonly string U = "BlendShape.Synthesized.N00_Face.N00.Mouth.U";
        public static readonly string E = "BlendShape.Synthesized.N00_Face.N00.Mouth.E";
        public static readonly string O = "BlendShape.Synthesized.N00_Face.N00.Mouth.O";

        /// <summary>
        /// Maps each of the fourteen names above to an "Fcl_" string. The collection initializer
        /// calls Add, so a repeated key would throw the first time the class is used, and a lookup
        /// with any other string finds nothing. For example, CategoryPhysicalKey[CloseR] gives
        /// "Fcl_EYE_Close_R", the same string as N00_Eye_CloseR[1].
        /// </summary>
        public static IReadOnlyDictionary<string, string> CategoryPhysicalKey { get; } = new Dictionary<string, string>
        {
            { Neutral, "Fcl_ALL_Neutral" },
            { Fun, "Fcl_ALL_Fun" },
            { Sorrow, "Fcl_ALL_Sorrow" },
            { Angry, "Fcl_ALL_Angry" },
            { Joy, "Fcl_ALL_Joy" },
            { Surprised, "Fcl_ALL_Surprised" },
            { Close, "Fcl_EYE_Close" },
            { CloseR, "Fcl_EYE_Close_R" },
            { CloseL, "Fcl_EYE_Close_L" },
            { A, "Fcl_MTH_A" },
            { I, "Fcl_MTH_I" },
            { U, "Fcl_MTH_U" },
            { E, "Fcl_MTH_E" },
            { O, "Fcl_MTH_O" },
        };

        /// <summary>
        /// Lists the same fourteen names in the same order as CategoryPhysicalKey, each with an
        /// identical second argument. The array is exposed as IReadOnlyCollection, so callers get
        /// Count and enumeration but no indexer through this property.
        /// </summary>
        public static IReadOnlyCollection<CategoryInfo> AllCategories { get; } = new[]
        {
            new CategoryInfo(Neutral, "\uE00B"),
            new CategoryInfo(Fun, "\uE00B"),
            new CategoryInfo(Sorrow, "\uE00B"),
            new CategoryInfo(Angry, "\uE00B"),
            new CategoryInfo(Joy, "\uE00B"),
            new CategoryInfo(Surprised, "\uE00B"),
            new CategoryInfo(Close, "\uE00B"),
            new CategoryInfo(CloseR, "\uE00B"),
            new CategoryInfo(CloseL, "\uE00B"),
            new CategoryInfo(A, "\uE00B"),
            new CategoryInfo(I, "\uE00B"),
            new CategoryInfo(U, "\uE00B"),
            new CategoryInfo(E, "\uE00B"),
            new CategoryInfo(O, "\uE00B"),
        };

        /// <summary>
        /// Every part field from here on is a two-element array: index 0 is a path starting
        /// "BlendShape.N00_Face." followed by F00, M00 or N00, and index 1 is its "Fcl_" name. Only
        /// position tells the two apart, so code reading these must keep to index 0 and index 1 as
        /// laid out here.
        /// </summary>
        public static readonly string[] F00_Eyebrow_Angry = new[]
        {
            "BlendShape.N00_Face.F00.Eyebrow.Angry",
            "Fcl_BRW_Angry"
        };
        /// <summary>
        /// The F00 eyebrow set has five entries, Angry, Fun, Joy, Sorrow and Surprised, each paired
        /// with "Fcl_BRW_" plus the same word.
        /// </summary>
        public static readonly string[] F00_Eyebrow_Fun = new[]
        {
            "BlendShape.N00_Face.F00.Eyebrow.Fun",
            "Fcl_BRW_Fun"
        };
        public static readonly string[] F00_Eyebrow_Joy = new[]
        {
            "BlendShape.N00_Face.F00.Eyebrow.Joy",
            "Fcl_BRW_Joy"
        };
        public static readonly string[] F00_Eyebrow_Sorrow = new[]
        {
            "BlendShape.N00_Face.F00.Eyebrow.Sorrow",
            "Fcl_BRW_Sorrow"
        };
        public static readonly string[] F00_Eyebrow_Surprised = new[]
        {
            "BlendShape.N00_Face.F00.Eyebrow.Surprised",
            "Fcl_BRW_Surprised"
        };
        /// <summary>
        /// F00 eye shapes pair with "Fcl_EYE_" names; for a plain word the second element just adds
        /// the prefix, so "Eye.Angry" gives "Fcl_EYE_Angry".
        /// </summary>
        public static readonly string[] F00_Eye_Angry = new[]
        {
            "BlendShape.N00_Face.F00.Eye.Angry",
            "Fcl_EYE_Angry"
        };
        public static readonly string[] F00_Eye_Fun = new[]
        {
            "BlendShape.N00_Face.F00.Eye.Fun",
            "Fcl_EYE_Fun"
        };
        public static readonly string[] F00_Eye_Joy = new[]
        {
            "BlendShape.N00_Face.F00.Eye.Joy",
            "Fcl_EYE_Joy"
        };
        /// <summary>
        /// Side variants put an underscore before the side letter only in the second element:
        /// "Eye.JoyR" gives "Fcl_EYE_Joy_R", so the second name is not simply the path's last
        /// segment with a prefix.
        /// </summary>
        public static readonly string[] F00_Eye_JoyR = new[]
        {
            "BlendShape.N00_Face.F00.Eye.JoyR",
            "Fcl_EYE_Joy_R"
        };
        /// <summary>
        /// JoyL follows JoyR, ending in "_L".
        /// </summary>
        public static readonly string[] F00_Eye_JoyL = new[]
        {
            "BlendShape.N00_Face.F00.Eye.JoyL",
            "Fcl_EYE_Joy_L"
        };
        public static readonly string[] F00_Eye_Sorrow = new[]
        {
            "BlendShape.N00_Face.F00.Eye.Sorrow",
            "Fcl_EYE_Sorrow"
        };
        public static readonly string[] F00_Eye_Surprised = new[]
        {
            "BlendShape.N00_Face.F00.Eye.Surprised",
            "Fcl_EYE_Surprised"
        };
        /// <summary>
        /// Spread is the eighth F00 eye entry, and it has no synthesized category of its own in
        /// CategoryPhysicalKey.
        /// </summary>
        public static readonly string[] F00_Eye_Spread = new[]
        {
            "BlendShape.N00_Face.F00.Eye.Spread",
            "Fcl_EYE_Spread"
        };
        /// <summary>
        /// F00 mouth shapes pair with "Fcl_MTH_"; with Neutral and the five vowels they make eleven
        /// entries.
        /// </summary>
        public static readonly string[] F00_Mouth_Angry = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.Angry",
            "Fcl_MTH_Angry"
        };
        public static readonly string[] F00_Mouth_Fun = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.Fun",
            "Fcl_MTH_Fun"
        };
        public static readonly string[] F00_Mouth_Joy = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.Joy",
            "Fcl_MTH_Joy"
        };
        public static readonly string[] F00_Mouth_Sorrow = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.Sorrow",
            "Fcl_MTH_Sorrow"
        };
        public static readonly string[] F00_Mouth_Surprised = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.Surprised",
            "Fcl_MTH_Surprised"
        };
        public static readonly string[] F00_Mouth_Neutral = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.Neutral",
            "Fcl_MTH_Neutral"
        };
        /// <summary>
        /// The vowel entries A to O carry the same second names as the synthesized A to O:
        /// F00_Mouth_A[1] and CategoryPhysicalKey[A] are both "Fcl_MTH_A", while their paths
        /// differ.
        /// </summary>
        public static readonly string[] F00_Mouth_A = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.A",
            "Fcl_MTH_A"
        };
        public static readonly string[] F00_Mouth_I = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.I",
            "Fcl_MTH_I"
        };
        public static readonly string[] F00_Mouth_U = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.U",
            "Fcl_MTH_U"
        };
        public static readonly string[] F00_Mouth_E = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.E",
            "Fcl_MTH_E"
        };
        public static readonly string[] F00_Mouth_O = new[]
        {
            "BlendShape.N00_Face.F00.Mouth.O",
            "Fcl_MTH_O"
        };
        /// <summary>
        /// The M00 fields repeat the F00 ones shape for shape with M00 in the path, and their
        /// second elements are the very same strings: F00_Eyebrow_Angry[1] and M00_Eyebrow_Angry[1]
        /// are both "Fcl_BRW_Angry", so index 1 alone cannot tell the two sets apart.
        /// </summary>
        public static readonly string[] M00_Eyebrow_Angry = new[]
        {
            "BlendShape.N00_Face.M00.Eyebrow.Angry",
            "Fcl_BRW_Angry"
        };
        public static readonly string[] M00_Eyebrow_Fun = new[]
        {
            "BlendShape.N00_Face.M00.Eyebrow.Fun",
            "Fcl_BRW_Fun"
        };
        public static readonly string[] M00_Eyebrow_Joy = new[]
        {
            "BlendShape.N00_Face.M00.Eyebrow.Joy",
            "Fcl_BRW_Joy"
        };
        public static readonly string[] M00_Eyebrow_Sorrow = new[]
        {
            "BlendShape.N00_Face.M00.Eyebrow.Sorrow",
            "Fcl_BRW_Sorrow"
        };
        public static readonly string[] M00_Eyebrow_Surprised = new[]
        {
            "BlendShape.N00_Face.M00.Eyebrow.Surprised",
            "Fcl_BRW_Surprised"
        };
        /// <summary>
        /// M00 eye entries match the F00 ones in count (eight) and in second names, including the
        /// "_R" and "_L" forms for JoyR and JoyL.
        /// </summary>
        public static readonly string[] M00_Eye_Angry = new[]
        {
            "BlendShape.N00_Face.M00.Eye.Angry",
            "Fcl_EYE_Angry"
        };
        public static readonly string[] M00_Eye_Fun = new[]
        {
            "BlendShape.N00_Face.M00.Eye.Fun",
            "Fcl_EYE_Fun"
        };
        public static readonly string[] M00_Eye_Joy = new[]
        {
            "BlendShape.N00_Face.M00.Eye.Joy",
            "Fcl_EYE_Joy"
        };
        public static readonly string[] M00_Eye_JoyR = new[]
        {
            "BlendShape.N00_Face.M00.Eye.JoyR",
            "Fcl_EYE_Joy_R"
        };
        public static readonly string[] M00_Eye_JoyL = new[]
        {
            "BlendShape.N00_Face.M00.Eye.JoyL",
            "Fcl_EYE_Joy_L"
        };
        public static readonly string[] M00_Eye_Sorrow = new[]
        {
            "BlendShape.N00_Face.M00.Eye.Sorrow",
            "Fcl_EYE_Sorrow"
        };
        public static readonly string[] M00_Eye_Surprised = new[]
        {
            "BlendShape.N00_Face.M00.Eye.Surprised",
            "Fcl_EYE_Surprised"
        };
        public static readonly string[] M00_Eye_Spread = new[]
        {
            "BlendShape.N00_Face.M00.Eye.Spread",
            "Fcl_EYE_Spread"
        };
        /// <summary>
        /// Like the F00 set, the M00 mouth entries total eleven: six expression shapes and five
        /// vowels.
        /// </summary>
        public static readonly string[] M00_Mouth_Angry = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.Angry",
            "Fcl_MTH_Angry"
        };
        public static readonly string[] M00_Mouth_Fun = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.Fun",
            "Fcl_MTH_Fun"
        };
        public static readonly string[] M00_Mouth_Joy = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.Joy",
            "Fcl_MTH_Joy"
        };
        public static readonly string[] M00_Mouth_Sorrow = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.Sorrow",
            "Fcl_MTH_Sorrow"
        };
        public static readonly string[] M00_Mouth_Surprised = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.Surprised",
            "Fcl_MTH_Surprised"
        };
        public static readonly string[] M00_Mouth_Neutral = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.Neutral",
            "Fcl_MTH_Neutral"
        };
        public static readonly string[] M00_Mouth_A = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.A",
            "Fcl_MTH_A"
        };
        public static readonly string[] M00_Mouth_I = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.I",
            "Fcl_MTH_I"
        };
        public static readonly string[] M00_Mouth_U = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.U",
            "Fcl_MTH_U"
        };
        public static readonly string[] M00_Mouth_E = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.E",
            "Fcl_MTH_E"
        };
        public static readonly string[] M00_Mouth_O = new[]
        {
            "BlendShape.N00_Face.M00.Mouth.O",
            "Fcl_MTH_O"
        };
        /// <summary>
        /// N00 fields have no F00 or M00 counterpart; these three eye closes share their second
        /// names with the synthesized Close, CloseR and CloseL, though their paths lack the
        /// "Synthesized" segment.
        /// </summary>
        public static readonly string[] N00_Eye_Close = new[]
        {
            "BlendShape.N00_Face.N00.Eye.Close",
            "Fcl_EYE_Close"
        };
        public static readonly string[] N00_Eye_CloseR = new[]
        {
            "BlendShape.N00_Face.N00.Eye.CloseR",
            "Fcl_EYE_Close_R"
        };
        public static readonly string[] N00_Eye_CloseL = new[]
        {
            "BlendShape.N00_Face.N00.Eye.CloseL",
            "Fcl_EYE_Close_L"
        };
        /// <summary>
        /// Iris and highlight entries reorder words between the two elements: "Eye.IrisIn" gives
        /// "Fcl_EYE_Iris_In", but "Eye.HideIris" gives "Fcl_EYE_Iris_Hide", so neither name can be
        /// derived from the other by one fixed text rule.
        /// </summary>
        public static readonly string[] N00_Eye_IrisIn = new[]
        {
            "BlendShape.N00_Face.N00.Eye.IrisIn",
            "Fcl_EYE_Iris_In"
        };
        public static readonly string[] N00_Eye_HideIris = new[]
        {
            "BlendShape.N00_Face.N00.Eye.HideIris",
            "Fcl_EYE_Iris_Hide"
        };
        public static readonly string[] N00_Eye_IrisClose = new[]
        {
            "BlendShape.N00_Face.N00.Eye.IrisClose",
            "Fcl_EYE_Iris_Close"
        };
        public static readonly string[] N00_Eye_IrisOpen = new[]
        {
            "BlendShape.N00_Face.N00.Eye.IrisOpen",
            "Fcl_EYE_Iris_Open"
        };
        public static readonly string[] N00_Eye_IrisCat = new[]
        {
            "BlendShape.N00_Face.N00.Eye.IrisCat",
            "Fcl_EYE_Iris_Cat"
        };
        /// <summary>
        /// HideHighlight follows the HideIris pattern, so its second name ends in "Highlight_Hide".
        /// </summary>
        public static readonly string[] N00_Eye_HideHighlight = new[]
        {
            "BlendShape.N00_Face.N00.Eye.HideHighlight",
            "Fcl_EYE_Highlight_Hide"
        };
        /// <summary>
        /// The ten N00 mouth shapes pair with "Fcl_MTH_" names that do not appear among the F00 or
        /// M00 mouth entries.
        /// </summary>
        public static readonly string[] N00_Mouth_Close = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.Close",
            "Fcl_MTH_Close"
        };
        public static readonly string[] N00_Mouth_Up = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.Up",
            "Fcl_MTH_Up"
        };
        public static readonly string[] N00_Mouth_Down = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.Down",
            "Fcl_MTH_Down"
        };
        public static readonly string[] N00_Mouth_Cat = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.Cat",
            "Fcl_MTH_Cat"
        };
        /// <summary>
        /// CatUp splits into "Cat_Up" in the second element.
        /// </summary>
        public static readonly string[] N00_Mouth_CatUp = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.CatUp",
            "Fcl_MTH_Cat_Up"
        };
        public static readonly string[] N00_Mouth_Small = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.Small",
            "Fcl_MTH_Small"
        };
        public static readonly string[] N00_Mouth_Large = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.Large",
            "Fcl_MTH_Large"
        };
        public static readonly string[] N00_Mouth_SkinFung = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.SkinFung",
            "Fcl_MTH_SkinFung"
        };
        /// <summary>
        /// SkinFungR and SkinFungL add "_R" and "_L" the same way as the eye side variants.
        /// </summary>
        public static readonly string[] N00_Mouth_SkinFungR = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.SkinFungR",
            "Fcl_MTH_SkinFung_R"
        };
        public static readonly string[] N00_Mouth_SkinFungL = new[]
        {
            "BlendShape.N00_Face.N00.Mouth.SkinFungL",
            "Fcl_MTH_SkinFung_L"
        };
        /// <summary>
        /// Tooth shapes pair with "Fcl_HA_" names; the Lower and Upper suffixes shorten to "_Low"
        /// and "_Up", so "Tooth.HideLower" gives "Fcl_HA_Hide_Low".
        /// </summary>
        public static readonly string[] N00_Tooth_Hide = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Hide",
            "Fcl_HA_Hide"
        };
        public static readonly string[] N00_Tooth_HideLower = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.HideLower",
            "Fcl_HA_Hide_Low"
        };
        public static readonly string[] N00_Tooth_HideUpper = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.HideUpper",
            "Fcl_HA_Hide_Up"
        };
        /// <summary>
        /// Hide, Fung1, Fung2, Fung3 and Short each come as a plain, Lower and Upper triple, which
        /// gives the fifteen tooth entries.
        /// </summary>
        public static readonly string[] N00_Tooth_Fung1 = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Fung1",
            "Fcl_HA_Fung1"
        };
        public static readonly string[] N00_Tooth_Fung1Lower = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Fung1Lower",
            "Fcl_HA_Fung1_Low"
        };
        public static readonly string[] N00_Tooth_Fung1Upper = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Fung1Upper",
            "Fcl_HA_Fung1_Up"
        };
        public static readonly string[] N00_Tooth_Fung2 = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Fung2",
            "Fcl_HA_Fung2"
        };
        public static readonly string[] N00_Tooth_Fung2Lower = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Fung2Lower",
            "Fcl_HA_Fung2_Low"
        };
        public static readonly string[] N00_Tooth_Fung2Upper = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Fung2Upper",
            "Fcl_HA_Fung2_Up"
        };
        public static readonly string[] N00_Tooth_Fung3 = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Fung3",
            "Fcl_HA_Fung3"
        };
        public static readonly string[] N00_Tooth_Fung3Lower = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Fung3Lower",
            "Fcl_HA_Fung3_Low"
        };
        public static readonly string[] N00_Tooth_Fung3Upper = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Fung3Upper",
            "Fcl_HA_Fung3_Up"
        };
        /// <summary>
        /// The Short triple closes the tooth fields, and ShortUpper is the last part field
        /// declared.
        /// </summary>
        public static readonly string[] N00_Tooth_Short = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.Short",
            "Fcl_HA_Short"
        };
        public static readonly string[] N00_Tooth_ShortLower = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.ShortLower",
            "Fcl_HA_Short_Low"
        };
        public static readonly string[] N00_Tooth_ShortUpper = new[]
        {
            "BlendShape.N00_Face.N00.Tooth.ShortUpper",
            "Fcl_HA_Short_Up"
        };

        /// <summary>
        /// Nine named groups hold 82 part arrays, and each part field above appears in exactly one
        /// group; since this list is declared last, every field it reads is already set. Group
        /// names ending in F or M hold only F00 or M00 arrays, and the rest hold N00 arrays. Order
        /// inside a group follows this listing, not the declaration order: both eyebrow groups list
        /// Fun, Sorrow, Angry, Joy, Surprised. The group sizes are 5, 5, 8, 8, 9, 11, 11, 10 and
        /// 15.
        /// </summary>
        public static IReadOnlyCollection<(string groupName, string[][] parts)> AllParts { get; } = new List<(string groupName, string[][] parts)>
        {
            ("Common.Part.EyeBrowF", new[]
            {
                F00_Eyebrow_Fun,
                F00_Eyebrow_Sorrow,
                F00_Eyebrow_Angry,
                F00_Eyebrow_Joy,
                F00_Eyebrow_Surprised
            }),
            ("Common.Part.EyeBrowM", new[]
            {
                M00_Eyebrow_Fun,
                M00_Eyebrow_Sorrow,
                M00_Eyebrow_Angry,
                M00_Eyebrow_Joy,
                M00_Eyebrow_Surprised
            }),
            ("Common.Part.EyeF", new[]
            {
                F00_Eye_Fun,
                F00_Eye_Sorrow,
                F00_Eye_Angry,
                F00_Eye_Joy,
                F00_Eye_JoyR,
                F00_Eye_JoyL,
                F00_Eye_Surprised,
                F00_Eye_Spread
            }),
            ("Common.Part.EyeM", new[]
            {
                M00_Eye_Fun,
                M00_Eye_Sorrow,
                M00_Eye_Angry,
                M00_Eye_Joy,
                M00_Eye_JoyR,
                M00_Eye_JoyL,
                M00_Eye_Surprised,
                M00_Eye_Spread
            }),
            ("Common.Part.Eye", new[]
            {
                N00_Eye_Close,
                N00_Eye_CloseR,
                N00_Eye_CloseL,
                N00_Eye_IrisIn,
                N00_Eye_HideIris,
                N00_Eye_IrisClose,
                N00_Eye_IrisOpen,
                N00_Eye_IrisCat,
                N00_Eye_HideHighlight
            }),
            ("Common.Part.MouthF", new[]
            {
                F00_Mouth_Neutral,
                F00_Mouth_Fun,
                F00_Mouth_Sorrow,
                F00_Mouth_Angry,
                F00_Mouth_Joy,
                F00_Mouth_Surprised,
                F00_Mouth_A,
                F00_Mouth_I,
                F00_Mouth_U,
                F00_Mouth_E,
                F00_Mouth_O
            }),
            ("Common.Part.MouthM", new[]
            {
                M00_Mouth_Neutral,
                M00_Mouth_Fun,
                M00_Mouth_Sorrow,
                M00_Mouth_Angry,
                M00_Mouth_Joy,
                M00_Mouth_Surprised,
                M00_Mouth_A,
                M00_Mouth_I,
                M00_Mouth_U,
                M00_Mouth_E,
                M00_Mouth_O
            }),
            ("Common.Part.Mouth", new[]
            {
                N00_Mouth_Close,
                N00_Mouth_Up,
                N00_Mouth_Down,
                N00_Mouth_Cat,
                N00_Mouth_CatUp,
                N00_Mouth_Small,
                N00_Mouth_Large,
                N00_Mouth_SkinFung,
                N00_Mouth_SkinFungR,
                N00_Mouth_SkinFungL
            }),
            ("Common.Part.Tooth", new[]
            {
                N00_Tooth_Hide,
                N00_Tooth_HideLower,
                N00_Tooth_HideUpper,
                N00_Tooth_Fung1,
                N00_Tooth_Fung1Lower,
                N00_Tooth_Fung1Upper,
                N00_Tooth_Fung2,
                N00_Tooth_Fung2Lower,
                N00_Tooth_Fung2Upper,
                N00_Tooth_Fung3,
                N00_Tooth_Fung3Lower,
                N00_Tooth_Fung3Upper,
                N00_Tooth_Short,
                N00_Tooth_ShortLower,
                N00_Tooth_ShortUpper
            })
        };
    }
}
