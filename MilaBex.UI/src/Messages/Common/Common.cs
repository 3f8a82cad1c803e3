/*
 * Read-only text records. Common gathers thirty strings and seven nested records, and Part,
 * Material and FileType, declared here in their own namespaces, are three of those records. Each
 * type takes all its values through one positional constructor and stores them in get-only
 * properties. Data therefore flows one way: the caller builds the nested records first, passes
 * them into Common, and readers use the properties. Nothing is shared, checked, copied or
 * defaulted. Properties and parameters follow one alphabetical order that ignores case, and
 * callers must match it exactly.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Scripting;
using MilaBex.UI.Messages.Common;
using MilaBex.UI.Messages.Common.Accessory;
using MilaBex.UI.Messages.Common.ClothingSet;
using MilaBex.UI.Messages.Common.Editable;
using MilaBex.UI.Messages.Common.FileType;
using MilaBex.UI.Messages.Common.Part;
using MilaBex.UI.Messages.Common.Color;
using MilaBex.UI.Messages.Common.Material;

namespace MilaBex.UI.Messages.Common
{
    /// <summary>
    /// Shared texts used across screens: buttons, prompts and several nested label groups. The
    /// nested records are stored by reference, unchecked, and null is accepted.
    /// </summary>
    public sealed class Common
    {
        /// <summary>
        /// Like every member here, this is a get-only auto-property. It is set once by the
        /// constructor and can't change afterwards, so a changed text needs a new Common.
        /// </summary>
        public string About { get; }
        public Accessory.Accessory Accessory { get; }
        public string AvatarNameError { get; }
        public string Cancel { get; }
        /// <summary>
        /// ClonedPostfix is text appended to a copied item's name, going by its name and its place
        /// beside Duplicate. An empty value would leave copies with the same name as the original.
        /// </summary>
        public string ClonedPostfix { get; }
        public ClothingSet.ClothingSet ClothingSet { get; }
        /// <summary>
        /// Color.Color is the record in the nested Color namespace. The qualification keeps it
        /// apart from UnityEngine.Color, which the using UnityEngine directive also brings into
        /// scope.
        /// </summary>
        public Color.Color Color { get; }
        public string Confirmation { get; }
        public string Delete { get; }
        public string DoNotShowThisMessageAgain { get; }
        public string Duplicate { get; }
        public Editable.Editable Editable { get; }
        public string Export { get; }
        /// <summary>
        /// FileType.FileType is the two-label record at the end of this file.
        /// </summary>
        public FileType.FileType FileType { get; }
        /// <summary>
        /// Free and GetForFree are independent entries. Neither is built from the other, so each
        /// needs its own text.
        /// </summary>
        public string Free { get; }
        public string GetForFree { get; }
        public string Guideline { get; }
        public string Import { get; }
        public string Loading { get; }
        public string Logout { get; }
        /// <summary>
        /// Material.Material likewise means the record declared below, not UnityEngine.Material. It
        /// carries only the normal map weight label.
        /// </summary>
        public Material.Material Material { get; }
        public string No { get; }
        public string OK { get; }
        public string Open { get; }
        /// <summary>
        /// Part.Part is the sixty-label record declared below. Common holds only the reference, so
        /// several Common instances can share one Part.
        /// </summary>
        public Part.Part Part { get; }
        public string PrivacyPolicy { get; }
        public string Purchase { get; }
        public string Quality { get; }
        public string Save { get; }
        public string Settings { get; }
        public string SomethingWentWrong { get; }
        /// <summary>
        /// Start and TOS come after Settings and SomethingWentWrong because the order ignores case.
        /// TOS, written in capitals, still follows Start.
        /// </summary>
        public string Start { get; }
        public string TOS { get; }
        /// <summary>
        /// TransmissionRetry and its Description form a title and body pair for a retry prompt.
        /// Keep them as two entries.
        /// </summary>
        public string TransmissionRetry { get; }
        public string TransmissionRetryDescription { get; }
        public string Use { get; }
        public string Yes { get; }

        /// <summary>
        /// Thirty-seven parameters where nested types interleave alphabetically with strings. Yes
        /// and No, or OK and Open, can be swapped without any compile error.
        /// </summary>
        public Common(string About, Accessory.Accessory Accessory, string AvatarNameError, string Cancel, string ClonedPostfix, ClothingSet.ClothingSet ClothingSet, Color.Color Color, string Confirmation, string Delete, string DoNotShowThisMessageAgain, string Duplicate, Editable.Editable Editable, string Export, FileType.FileType FileType, string Free, string GetForFree, string Guideline, string Import, string Loading, string Logout, Material.Material Material, string No, string OK, string Open, Part.Part Part, string PrivacyPolicy, string Purchase, string Quality, string Save, string Settings, string SomethingWentWrong, string Start, string TOS, string TransmissionRetry, string TransmissionRetryDescription, string Use, string Yes)
        {
            // Each assignment needs this. because the parameter has the same name as its property.
            // Without it, the parameter would be assigned to itself and the property would stay
            // null.
            this.About = About;
            this.Accessory = Accessory;
            this.AvatarNameError = AvatarNameError;
            this.Cancel = Cancel;
            this.ClonedPostfix = ClonedPostfix;
            this.ClothingSet = ClothingSet;
            this.Color = Color;
            this.Confirmation = Confirmation;
            this.Delete = Delete;
            this.DoNotShowThisMessageAgain = DoNotShowThisMessageAgain;
            this.Duplicate = Duplicate;
            this.Editable = Editable;
            this.Export = Export;
            this.FileType = FileType;
            this.Free = Free;
            this.GetForFree = GetForFree;
            this.Guideline = Guideline;
            this.Import = Import;
            this.Loading = Loading;
            this.Logout = Logout;
            // Nested records arrive already built. A null is stored as given and fails only when a
            // reader dereferences it, for example common.Material.NormalMapWeight.
            this.Material = Material;
            this.No = No;
            this.OK = OK;
            this.Open = Open;
            this.Part = Part;
            this.PrivacyPolicy = PrivacyPolicy;
            this.Purchase = Purchase;
            this.Quality = Quality;
            this.Save = Save;
            this.Settings = Settings;
            this.SomethingWentWrong = SomethingWentWrong;
            this.Start = Start;
            this.TOS = TOS;
            // TransmissionRetry and TransmissionRetryDescription are adjacent string parameters. A
            // swapped pair puts the body text in the title slot without any compile error.
            this.TransmissionRetry = TransmissionRetry;
            this.TransmissionRetryDescription = TransmissionRetryDescription;
            this.Use = Use;
            this.Yes = Yes;
        }
    }

    namespace Part
    {
        /// <summary>
        /// Part name labels. Onepiece and OnePiece are two separate properties whose names differ
        /// only in case. C# treats them as distinct, so both parameters must be passed, and in
        /// order.
        /// </summary>
        public sealed class Part
        {
            /// <summary>
            /// Nothing here is derived, so each label shows exactly the string passed for it, and a
            /// null or empty argument stays null or empty.
            /// </summary>
            public string Accessory { get; }
            public string AnimalEar { get; }
            public string Arm { get; }
            public string ArmAccessory { get; }
            public string BaseHair { get; }
            public string Bottoms { get; }
            public string Bust { get; }
            public string Cheek { get; }
            public string Ear { get; }
            public string Expression { get; }
            public string Eye { get; }
            public string EyeBall { get; }
            public string EyeBrow { get; }
            /// <summary>
            /// The F and M suffixes on EyeBrow, Eye and Mouth give separate labels for the female
            /// and male variants, next to a general entry without a suffix.
            /// </summary>
            public string EyeBrowF { get; }
            public string EyeBrowM { get; }
            public string EyeF { get; }
            public string EyeHighlight { get; }
            public string EyeIris { get; }
            public string EyeLash { get; }
            public string Eyelid { get; }
            public string Eyeline { get; }
            /// <summary>
            /// EyeM sorts after Eyeline, and EyeF sits between EyeBrowM and EyeHighlight. The F and
            /// M entries for Eye are therefore not adjacent, so positional callers must count the
            /// arguments rather than pair them up.
            /// </summary>
            public string EyeM { get; }
            public string EyeShape { get; }
            public string EyeSurrounding { get; }
            public string EyeWhite { get; }
            public string Face { get; }
            public string Faceline { get; }
            public string FacePaint { get; }
            public string FaceSkin { get; }
            public string Foot { get; }
            public string Glasses { get; }
            public string Hand { get; }
            public string Hat { get; }
            public string Head { get; }
            public string HeadPhone { get; }
            public string Horns { get; }
            public string Inner { get; }
            public string Leg { get; }
            public string Lip { get; }
            public string Mouth { get; }
            public string MouthF { get; }
            public string MouthLine { get; }
            /// <summary>
            /// MouthM is separated from MouthF by MouthLine for the same reason, because the sort
            /// ignores case.
            /// </summary>
            public string MouthM { get; }
            public string NeckAccessory { get; }
            public string Nose { get; }
            public string NoseLighting { get; }
            public string Onepiece { get; }
            public string OnePiece { get; }
            public string OnePieceShoes { get; }
            public string Pants { get; }
            public string Safety { get; }
            public string Shoes { get; }
            public string Shoulder { get; }
            public string Skin { get; }
            public string Socks { get; }
            public string Tie { get; }
            public string Tooth { get; }
            public string Tops { get; }
            public string Waist { get; }
            public string WholeBody { get; }

            /// <summary>
            /// Sixty string parameters. This is the longest list here and the easiest to misorder,
            /// because every argument has the same type.
            /// </summary>
            public Part(string Accessory, string AnimalEar, string Arm, string ArmAccessory, string BaseHair, string Bottoms, string Bust, string Cheek, string Ear, string Expression, string Eye, string EyeBall, string EyeBrow, string EyeBrowF, string EyeBrowM, string EyeF, string EyeHighlight, string EyeIris, string EyeLash, string Eyelid, string Eyeline, string EyeM, string EyeShape, string EyeSurrounding, string EyeWhite, string Face, string Faceline, string FacePaint, string FaceSkin, string Foot, string Glasses, string Hand, string Hat, string Head, string HeadPhone, string Horns, string Inner, string Leg, string Lip, string Mouth, string MouthF, string MouthLine, string MouthM, string NeckAccessory, string Nose, string NoseLighting, string Onepiece, string OnePiece, string OnePieceShoes, string Pants, string Safety, string Shoes, string Shoulder, string Skin, string Socks, string Tie, string Tooth, string Tops, string Waist, string WholeBody)
            {
                // The assignment order matches the parameter list. Adding a label means adding a
                // parameter, a property and an assignment in the same alphabetical slot, and
                // updating each caller.
                this.Accessory = Accessory;
                this.AnimalEar = AnimalEar;
                this.Arm = Arm;
                this.ArmAccessory = ArmAccessory;
                this.BaseHair = BaseHair;
                this.Bottoms = Bottoms;
                this.Bust = Bust;
                this.Cheek = Cheek;
                this.Ear = Ear;
                this.Expression = Expression;
                this.Eye = Eye;
                this.EyeBall = EyeBall;
                this.EyeBrow = EyeBrow;
                this.EyeBrowF = EyeBrowF;
                this.EyeBrowM = EyeBrowM;
                this.EyeF = EyeF;
                this.EyeHighlight = EyeHighlight;
                this.EyeIris = EyeIris;
                this.EyeLash = EyeLash;
                this.Eyelid = Eyelid;
                this.Eyeline = Eyeline;
                this.EyeM = EyeM;
                this.EyeShape = EyeShape;
                this.EyeSurrounding = EyeSurrounding;
                this.EyeWhite = EyeWhite;
                this.Face = Face;
                this.Faceline = Faceline;
                this.FacePaint = FacePaint;
                this.FaceSkin = FaceSkin;
                this.Foot = Foot;
                this.Glasses = Glasses;
                this.Hand = Hand;
                this.Hat = Hat;
                this.Head = Head;
                this.HeadPhone = HeadPhone;
                this.Horns = Horns;
                this.Inner = Inner;
                this.Leg = Leg;
                this.Lip = Lip;
                this.Mouth = Mouth;
                this.MouthF = MouthF;
                this.MouthLine = MouthLine;
                this.MouthM = MouthM;
                this.NeckAccessory = NeckAccessory;
                this.Nose = Nose;
                this.NoseLighting = NoseLighting;
                // Named arguments are matched case-sensitively. A caller writing Onepiece: and
                // OnePiece: binds each value to its own parameter and doesn't depend on position.
                this.Onepiece = Onepiece;
                this.OnePiece = OnePiece;
                this.OnePieceShoes = OnePieceShoes;
                this.Pants = Pants;
                this.Safety = Safety;
                this.Shoes = Shoes;
                this.Shoulder = Shoulder;
                this.Skin = Skin;
                this.Socks = Socks;
                this.Tie = Tie;
                this.Tooth = Tooth;
                this.Tops = Tops;
                this.Waist = Waist;
                // WholeBody is the sixtieth and last parameter. A positional call with fifty-nine
                // strings fails to compile, but a call with all sixty in shifted order compiles.
                this.WholeBody = WholeBody;
            }
        }
    }

    namespace Material
    {
        /// <summary>
        /// Holds a single label, for the normal map weight control.
        /// </summary>
        public sealed class Material
        {
            /// <summary>
            /// This record holds one label only. Adding a label would change the constructor and so
            /// every call to it.
            /// </summary>
            public string NormalMapWeight { get; }

            public Material(string NormalMapWeight)
            {
                // The value is stored unchecked, so Material(null) gives a null NormalMapWeight.
                this.NormalMapWeight = NormalMapWeight;
            }
        }
    }

    namespace FileType
    {
        /// <summary>
        /// File type labels. Transferable and VRoid name the two kinds of file offered.
        /// </summary>
        public sealed class FileType
        {
            /// <summary>
            /// Transferable comes before VRoid in both the properties and the constructor, matching
            /// the alphabetical order used elsewhere in this file.
            /// </summary>
            public string Transferable { get; }
            public string VRoid { get; }

            public FileType(string Transferable, string VRoid)
            {
                // With FileType(a, b), Transferable is a and VRoid is b. Both are strings, so a
                // reversed call compiles and swaps the two labels.
                this.Transferable = Transferable;
                this.VRoid = VRoid;
            }
        }
    }
}
