/*
 * Defines string identifiers for transferable parts in the F00, M00, N00 and Common groups, plus
 * one check that separates the additional-template identifiers from the rest. Most values follow
 * the pattern TransferableType.<group>.<name>, and comparisons go by these strings, not by the
 * field names. Because the fields are const, their values are copied into each assembly that uses
 * them when it is compiled, so changing a value also means rebuilding those assemblies.
 * IsAdditionalTemplateType is the only method, and it reads only Common constants.
 */
namespace CyveZo.Common.TransferableTypes
{
    public static class TransferableType
    {
        /// <summary>
        /// The F00 group holds 43 identifiers. They cover skin, eyes, brows, nose, mouth, teeth,
        /// ears, face shape, hair, body proportions, clothing, two accessories and Safety, each
        /// written as TransferableType.F00 followed by the name after the F00 prefix.
        /// </summary>
        public const string F00Skin = "TransferableType.F00.Skin";
        public const string F00Eyeline = "TransferableType.F00.Eyeline";
        public const string F00Eyelash = "TransferableType.F00.Eyelash";
        public const string F00EyePosition = "TransferableType.F00.EyePosition";
        public const string F00EyeShape = "TransferableType.F00.EyeShape";
        public const string F00IrisShape = "TransferableType.F00.IrisShape";
        /// <summary>
        /// The field is named IrisTexture, but its string ends in IrisPosition. Matching is by
        /// string, so any code that builds or parses these values sees IrisPosition. M00IrisTexture
        /// and N00IrisTexture follow the same pattern.
        /// </summary>
        public const string F00IrisTexture = "TransferableType.F00.IrisPosition";
        public const string F00EyeWhiteTexture = "TransferableType.F00.EyeWhiteTexture";
        public const string F00EyeHighlightTexture = "TransferableType.F00.EyeHighlightTexture";
        public const string F00EyebrowPosition = "TransferableType.F00.EyebrowPosition";
        public const string F00EyebrowTexture = "TransferableType.F00.EyebrowTexture";
        public const string F00Nose = "TransferableType.F00.Nose";
        public const string F00MouthShape = "TransferableType.F00.MouthShape";
        public const string F00MouthTexture = "TransferableType.F00.MouthTexture";
        public const string F00Teeth = "TransferableType.F00.Teeth";
        public const string F00Ear = "TransferableType.F00.Ear";
        public const string F00FaceShape = "TransferableType.F00.FaceShape";
        public const string F00Cheek = "TransferableType.F00.Cheek";
        public const string F00Lip = "TransferableType.F00.Lip";
        /// <summary>
        /// AllHair, HairFront, HairBack and BaseHair are four separate identifiers. Nothing in this
        /// class relates AllHair to the other three.
        /// </summary>
        public const string F00AllHair = "TransferableType.F00.AllHair";
        public const string F00HairFront = "TransferableType.F00.HairFront";
        public const string F00HairBack = "TransferableType.F00.HairBack";
        public const string F00BaseHair = "TransferableType.F00.BaseHair";
        public const string F00Tallness = "TransferableType.F00.Tallness";
        public const string F00Head = "TransferableType.F00.Head";
        public const string F00Neck = "TransferableType.F00.Neck";
        public const string F00Shoulder = "TransferableType.F00.Shoulder";
        public const string F00Arm = "TransferableType.F00.Arm";
        public const string F00Hand = "TransferableType.F00.Hand";
        public const string F00Breast = "TransferableType.F00.Breast";
        public const string F00Torso = "TransferableType.F00.Torso";
        public const string F00Waist = "TransferableType.F00.Waist";
        public const string F00Leg = "TransferableType.F00.Leg";
        public const string F00Foot = "TransferableType.F00.Foot";
        public const string F00Tops = "TransferableType.F00.Tops";
        public const string F00Bottoms = "TransferableType.F00.Bottoms";
        public const string F00Onepiece = "TransferableType.F00.Onepiece";
        public const string F00Shoes = "TransferableType.F00.Shoes";
        /// <summary>
        /// F00 has a single Inner identifier, whereas N00 splits this item into InnerTop and
        /// InnerBottom.
        /// </summary>
        public const string F00Inner = "TransferableType.F00.Inner";
        public const string F00Socks = "TransferableType.F00.Socks";
        public const string F00NeckAccessory = "TransferableType.F00.NeckAccessory";
        public const string F00ArmAccessory = "TransferableType.F00.ArmAccessory";
        public const string F00Safety = "TransferableType.F00.Safety";
        
        /// <summary>
        /// M00 repeats the same 43 names as F00, entry for entry and in the same order, so the two
        /// sets differ only in the group segment of each string. Adding a name to one group does
        /// not add it to the other, so keep the lists aligned by hand where they are expected to
        /// match.
        /// </summary>
        public const string M00Skin = "TransferableType.M00.Skin";
        public const string M00Eyeline = "TransferableType.M00.Eyeline";
        public const string M00Eyelash = "TransferableType.M00.Eyelash";
        public const string M00EyePosition = "TransferableType.M00.EyePosition";
        public const string M00EyeShape = "TransferableType.M00.EyeShape";
        public const string M00IrisShape = "TransferableType.M00.IrisShape";
        /// <summary>
        /// Like F00IrisTexture, this value ends in IrisPosition rather than IrisTexture.
        /// </summary>
        public const string M00IrisTexture = "TransferableType.M00.IrisPosition";
        public const string M00EyeWhiteTexture = "TransferableType.M00.EyeWhiteTexture";
        public const string M00EyeHighlightTexture = "TransferableType.M00.EyeHighlightTexture";
        public const string M00EyebrowPosition = "TransferableType.M00.EyebrowPosition";
        public const string M00EyebrowTexture = "TransferableType.M00.EyebrowTexture";
        public const string M00Nose = "TransferableType.M00.Nose";
        public const string M00MouthShape = "TransferableType.M00.MouthShape";
        public const string M00MouthTexture = "TransferableType.M00.MouthTexture";
        public const string M00Teeth = "TransferableType.M00.Teeth";
        public const string M00Ear = "TransferableType.M00.Ear";
        public const string M00FaceShape = "TransferableType.M00.FaceShape";
        public const string M00Cheek = "TransferableType.M00.Cheek";
        public const string M00Lip = "TransferableType.M00.Lip";
        public const string M00AllHair = "TransferableType.M00.AllHair";
        public const string M00HairFront = "TransferableType.M00.HairFront";
        public const string M00HairBack = "TransferableType.M00.HairBack";
        public const string M00BaseHair = "TransferableType.M00.BaseHair";
        public const string M00Tallness = "TransferableType.M00.Tallness";
        public const string M00Head = "TransferableType.M00.Head";
        public const string M00Neck = "TransferableType.M00.Neck";
        public const string M00Shoulder = "TransferableType.M00.Shoulder";
        public const string M00Arm = "TransferableType.M00.Arm";
        public const string M00Hand = "TransferableType.M00.Hand";
        public const string M00Breast = "TransferableType.M00.Breast";
        public const string M00Torso = "TransferableType.M00.Torso";
        public const string M00Waist = "TransferableType.M00.Waist";
        public const string M00Leg = "TransferableType.M00.Leg";
        public const string M00Foot = "TransferableType.M00.Foot";
        public const string M00Tops = "TransferableType.M00.Tops";
        public const string M00Bottoms = "TransferableType.M00.Bottoms";
        public const string M00Onepiece = "TransferableType.M00.Onepiece";
        public const string M00Shoes = "TransferableType.M00.Shoes";
        public const string M00Inner = "TransferableType.M00.Inner";
        public const string M00Socks = "TransferableType.M00.Socks";
        public const string M00NeckAccessory = "TransferableType.M00.NeckAccessory";
        public const string M00ArmAccessory = "TransferableType.M00.ArmAccessory";
        public const string M00Safety = "TransferableType.M00.Safety";
        
        /// <summary>
        /// Common identifiers carry no body-type prefix. CommonVRoidStudioHair has an extra dot
        /// segment, so splitting its value on dots gives four parts instead of the three that most
        /// other values give, which matters to any code that parses these strings.
        /// </summary>
        public const string CommonVRoidStudioHair = "TransferableType.Common.VRoidStudio.Hair";
        /// <summary>
        /// These three are the only identifiers IsAdditionalTemplateType accepts: two for added
        /// clothing and one for an added accessory.
        /// </summary>
        public const string CommonAdditionalClothingTemplate = "TransferableType.Common.AdditionalClothingTemplate";
        public const string CommonAdditionalClothingSkinAlphaMask = "TransferableType.Common.AdditionalClothingSkinAlphaMask";
        public const string CommonAdditionalAccessoryTemplate = "TransferableType.Common.AdditionalAccessoryTemplate";
        /// <summary>
        /// The field name ends in Transferable, but the value is TransferableType.Common.Base, so
        /// search by value rather than by field name. IsAdditionalTemplateType returns false for
        /// it.
        /// </summary>
        public const string CommonBaseTransferable = "TransferableType.Common.Base";

        /// <summary>
        /// The N00 group has 59 identifiers. It keeps 41 of the F00 names, replaces Skin with
        /// BodySkin and FaceSkin and Inner with InnerTop and InnerBottom, and adds 14 names that
        /// neither F00 nor M00 has.
        /// </summary>
        public const string N00BodySkin = "TransferableType.N00.BodySkin";
        /// <summary>
        /// No N00Skin exists, so any mapping from an F00 or M00 Skin value into N00 has BodySkin
        /// and FaceSkin as two possible targets.
        /// </summary>
        public const string N00FaceSkin = "TransferableType.N00.FaceSkin";
        public const string N00Eyeline = "TransferableType.N00.Eyeline";
        public const string N00Eyelash = "TransferableType.N00.Eyelash";
        public const string N00EyePosition = "TransferableType.N00.EyePosition";
        public const string N00EyeShape = "TransferableType.N00.EyeShape";
        public const string N00IrisShape = "TransferableType.N00.IrisShape";
        public const string N00IrisTexture = "TransferableType.N00.IrisPosition";
        public const string N00EyeWhiteTexture = "TransferableType.N00.EyeWhiteTexture";
        public const string N00EyeHighlightTexture = "TransferableType.N00.EyeHighlightTexture";
        public const string N00EyebrowPosition = "TransferableType.N00.EyebrowPosition";
        public const string N00EyebrowTexture = "TransferableType.N00.EyebrowTexture";
        /// <summary>
        /// Eyelid is the first of the N00-only identifiers. NoseLighting, FacePaint and MouthLine
        /// below are also absent from F00 and M00.
        /// </summary>
        public const string N00Eyelid = "TransferableType.N00.Eyelid";
        public const string N00Nose = "TransferableType.N00.Nose";
        public const string N00MouthShape = "TransferableType.N00.MouthShape";
        public const string N00MouthTexture = "TransferableType.N00.MouthTexture";
        public const string N00Teeth = "TransferableType.N00.Teeth";
        public const string N00Ear = "TransferableType.N00.Ear";
        public const string N00FaceShape = "TransferableType.N00.FaceShape";
        public const string N00Cheek = "TransferableType.N00.Cheek";
        public const string N00Lip = "TransferableType.N00.Lip";
        public const string N00NoseLighting = "TransferableType.N00.NoseLighting";
        public const string N00FacePaint = "TransferableType.N00.FacePaint";
        public const string N00MouthLine = "TransferableType.N00.MouthLine";
        /// <summary>
        /// HairSet sits beside AllHair as its own value. HairTied, HairAhoge, HairHanege and
        /// HairSideburns further down are likewise found only in N00.
        /// </summary>
        public const string N00HairSet = "TransferableType.N00.HairSet";
        public const string N00AllHair = "TransferableType.N00.AllHair";
        public const string N00HairFront = "TransferableType.N00.HairFront";
        public const string N00HairBack = "TransferableType.N00.HairBack";
        public const string N00BaseHair = "TransferableType.N00.BaseHair";
        public const string N00HairTied = "TransferableType.N00.HairTied";
        public const string N00HairAhoge = "TransferableType.N00.HairAhoge";
        public const string N00HairHanege = "TransferableType.N00.HairHanege";
        public const string N00HairSideburns = "TransferableType.N00.HairSideburns";
        /// <summary>
        /// FixedPreset exists only in N00 and has no counterpart in the other groups.
        /// </summary>
        public const string N00FixedPreset = "TransferableType.N00.FixedPreset";
        public const string N00Tallness = "TransferableType.N00.Tallness";
        public const string N00Head = "TransferableType.N00.Head";
        public const string N00Neck = "TransferableType.N00.Neck";
        public const string N00Shoulder = "TransferableType.N00.Shoulder";
        public const string N00Arm = "TransferableType.N00.Arm";
        public const string N00Hand = "TransferableType.N00.Hand";
        public const string N00Breast = "TransferableType.N00.Breast";
        public const string N00Torso = "TransferableType.N00.Torso";
        public const string N00Waist = "TransferableType.N00.Waist";
        public const string N00Leg = "TransferableType.N00.Leg";
        public const string N00Foot = "TransferableType.N00.Foot";
        public const string N00Tops = "TransferableType.N00.Tops";
        public const string N00Bottoms = "TransferableType.N00.Bottoms";
        public const string N00Onepiece = "TransferableType.N00.Onepiece";
        public const string N00Shoes = "TransferableType.N00.Shoes";
        /// <summary>
        /// Inner is split into InnerTop and InnerBottom here, so no N00Inner value exists.
        /// </summary>
        public const string N00InnerTop = "TransferableType.N00.InnerTop";
        public const string N00InnerBottom = "TransferableType.N00.InnerBottom";
        public const string N00Socks = "TransferableType.N00.Socks";
        public const string N00NeckAccessory = "TransferableType.N00.NeckAccessory";
        public const string N00ArmAccessory = "TransferableType.N00.ArmAccessory";
        public const string N00Safety = "TransferableType.N00.Safety";
        /// <summary>
        /// CatEar, RabbitEar, GlassesLow and GlassesHi close the N00 list and exist only in this
        /// group.
        /// </summary>
        public const string N00CatEar = "TransferableType.N00.CatEar";
        public const string N00RabbitEar = "TransferableType.N00.RabbitEar";
        public const string N00GlassesLow = "TransferableType.N00.GlassesLow";
        public const string N00GlassesHi = "TransferableType.N00.GlassesHi";

        /// <summary>
        /// Returns true only for the exact values of the three additional-template constants.
        /// String == compares content ordinally and case-sensitively. For example,
        /// TransferableType.Common.AdditionalAccessoryTemplate gives true, the same text in lower
        /// case gives false, and null gives false without throwing. CommonBaseTransferable,
        /// CommonVRoidStudioHair and every F00, M00 and N00 value give false.
        /// </summary>
        public static bool IsAdditionalTemplateType(string transferableType)
        {
            // The accepted set is written out here rather than derived from the fields, so a new
            // additional-template constant is only recognised once it is added to this expression.
            return transferableType == CommonAdditionalClothingTemplate || transferableType == CommonAdditionalClothingSkinAlphaMask|| transferableType == CommonAdditionalAccessoryTemplate;
        }
    }
}
