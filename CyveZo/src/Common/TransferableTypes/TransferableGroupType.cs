/*
 * Declares the string keys for transferable group types, plus arrays that bundle N00 keys into
 * nested sets. Each key is "TransferableGroupType." followed by a prefix, a level and a part name,
 * and the identifier is those last three segments joined without dots, e.g. F00Level1Eyebrow for
 * "TransferableGroupType.F00.Level1.Eyebrow". F00 and M00 share the same part names, while N00
 * adds parts and splits Inner in two. The face set contains the eye set and the eye set contains
 * the eyeball set, and the two computed properties expand that nesting by concatenation on every
 * read.
 */
using System.Linq;
using CyveZo.Common.Json;


namespace CyveZo.Common.TransferableTypes
{
    /// <summary>
    /// Members are const strings or arrays of them; the three static readonly arrays are the only
    /// objects shared between callers.
    /// </summary>
    public static class TransferableGroupType
    {
        /// <summary>
        /// The All key has three segments and no level, unlike every other F00 key. Because these
        /// are const, each value is copied into calling assemblies at compile time, so changing a
        /// string also requires rebuilding those callers.
        /// </summary>
        public const string F00All = "TransferableGroupType.F00.All";

        /// <summary>
        /// Level0 keys name whole sets; the same five Level0 names appear again under M00 and N00.
        /// </summary>
        public const string F00Level0FaceSet = "TransferableGroupType.F00.Level0.FaceSet";
        public const string F00Level0HairSet = "TransferableGroupType.F00.Level0.HairSet";
        public const string F00Level0BodySet = "TransferableGroupType.F00.Level0.BodySet";
        public const string F00Level0ClothingSet = "TransferableGroupType.F00.Level0.ClothingSet";
        public const string F00Level0Skin = "TransferableGroupType.F00.Level0.Skin";

        /// <summary>
        /// Under N00, the arrays at the end of this class make the Level1 EyeSet hold the Level2
        /// eye keys, and the Level2 EyeballSet hold the Level3 keys. F00 has no such arrays.
        /// </summary>
        public const string F00Level1EyeSet = "TransferableGroupType.F00.Level1.EyeSet";
        public const string F00Level1Eyebrow = "TransferableGroupType.F00.Level1.Eyebrow";
        public const string F00Level1Nose = "TransferableGroupType.F00.Level1.Nose";
        public const string F00Level1Mouth = "TransferableGroupType.F00.Level1.Mouth";
        public const string F00Level1Ear = "TransferableGroupType.F00.Level1.Ear";
        public const string F00Level1FaceShape = "TransferableGroupType.F00.Level1.FaceShape";
        public const string F00Level1Cheek = "TransferableGroupType.F00.Level1.Cheek";
        public const string F00Level1Lip = "TransferableGroupType.F00.Level1.Lip";

        /// <summary>
        /// There are four Level2 keys here; N00 adds Eyelid, which F00 and M00 lack.
        /// </summary>
        public const string F00Level2EyeballSet = "TransferableGroupType.F00.Level2.EyeballSet";
        public const string F00Level2EyeSurrounding = "TransferableGroupType.F00.Level2.EyeSurrounding";
        public const string F00Level2Eyeline = "TransferableGroupType.F00.Level2.Eyeline";
        public const string F00Level2Eyelash = "TransferableGroupType.F00.Level2.Eyelash";

        /// <summary>
        /// Level3 is the deepest level that any key in this class uses.
        /// </summary>
        public const string F00Level3Iris = "TransferableGroupType.F00.Level3.Iris";
        public const string F00Level3EyeWhite = "TransferableGroupType.F00.Level3.EyeWhite";
        public const string F00Level3EyeHighlight = "TransferableGroupType.F00.Level3.EyeHighlight";

        /// <summary>
        /// Hair keys carry Level1 even though they are declared after the Level3 keys. The level
        /// comes only from the string segment, not from the order of declaration.
        /// </summary>
        public const string F00Level1BaseHair = "TransferableGroupType.F00.Level1.BaseHair";
        public const string F00Level1AllHair = "TransferableGroupType.F00.Level1.AllHair";
        public const string F00Level1HairFront = "TransferableGroupType.F00.Level1.HairFront";
        public const string F00Level1HairBack = "TransferableGroupType.F00.Level1.HairBack";

        /// <summary>
        /// F00 has nineteen body-part and clothing keys, from WholeBody to Safety. Clothing keys
        /// share Level1 with body parts rather than having a level of their own.
        /// </summary>
        public const string F00Level1WholeBody = "TransferableGroupType.F00.Level1.WholeBody";
        public const string F00Level1Head = "TransferableGroupType.F00.Level1.Head";
        public const string F00Level1Neck = "TransferableGroupType.F00.Level1.Neck";
        public const string F00Level1Shoulder = "TransferableGroupType.F00.Level1.Shoulder";
        public const string F00Level1Arm = "TransferableGroupType.F00.Level1.Arm";
        public const string F00Level1Hand = "TransferableGroupType.F00.Level1.Hand";
        public const string F00Level1Chest = "TransferableGroupType.F00.Level1.Chest";
        public const string F00Level1Torso = "TransferableGroupType.F00.Level1.Torso";
        public const string F00Level1Waist = "TransferableGroupType.F00.Level1.Waist";
        public const string F00Level1Leg = "TransferableGroupType.F00.Level1.Leg";
        public const string F00Level1Tops = "TransferableGroupType.F00.Level1.Tops";
        public const string F00Level1Bottoms = "TransferableGroupType.F00.Level1.Bottoms";
        public const string F00Level1Onepiece = "TransferableGroupType.F00.Level1.Onepiece";
        public const string F00Level1Shoes = "TransferableGroupType.F00.Level1.Shoes";
        /// <summary>
        /// Inner is a single key under F00 and M00; N00 replaces it with InnerTop and InnerBottom.
        /// </summary>
        public const string F00Level1Inner = "TransferableGroupType.F00.Level1.Inner";
        public const string F00Level1Socks = "TransferableGroupType.F00.Level1.Socks";
        public const string F00Level1NeckAccessory = "TransferableGroupType.F00.Level1.NeckAccessory";
        public const string F00Level1ArmAccessory = "TransferableGroupType.F00.Level1.ArmAccessory";
        public const string F00Level1Safety = "TransferableGroupType.F00.Level1.Safety";

        /// <summary>
        /// M00 repeats the F00 names one for one, so each key differs from its F00 twin only in the
        /// prefix segment, e.g. "TransferableGroupType.M00.Level1.Nose" against
        /// "TransferableGroupType.F00.Level1.Nose".
        /// </summary>
        public const string M00All = "TransferableGroupType.M00.All";

        public const string M00Level0FaceSet = "TransferableGroupType.M00.Level0.FaceSet";
        public const string M00Level0HairSet = "TransferableGroupType.M00.Level0.HairSet";
        public const string M00Level0BodySet = "TransferableGroupType.M00.Level0.BodySet";
        public const string M00Level0ClothingSet = "TransferableGroupType.M00.Level0.ClothingSet";
        public const string M00Level0Skin = "TransferableGroupType.M00.Level0.Skin";

        public const string M00Level1EyeSet = "TransferableGroupType.M00.Level1.EyeSet";
        public const string M00Level1Eyebrow = "TransferableGroupType.M00.Level1.Eyebrow";
        public const string M00Level1Nose = "TransferableGroupType.M00.Level1.Nose";
        public const string M00Level1Mouth = "TransferableGroupType.M00.Level1.Mouth";
        public const string M00Level1Ear = "TransferableGroupType.M00.Level1.Ear";
        public const string M00Level1FaceShape = "TransferableGroupType.M00.Level1.FaceShape";
        public const string M00Level1Cheek = "TransferableGroupType.M00.Level1.Cheek";
        public const string M00Level1Lip = "TransferableGroupType.M00.Level1.Lip";

        /// <summary>
        /// These are the same four Level2 names as under F00, with no Eyelid.
        /// </summary>
        public const string M00Level2EyeballSet = "TransferableGroupType.M00.Level2.EyeballSet";
        public const string M00Level2EyeSurrounding = "TransferableGroupType.M00.Level2.EyeSurrounding";
        public const string M00Level2Eyeline = "TransferableGroupType.M00.Level2.Eyeline";
        public const string M00Level2Eyelash = "TransferableGroupType.M00.Level2.Eyelash";

        public const string M00Level3Iris = "TransferableGroupType.M00.Level3.Iris";
        public const string M00Level3EyeWhite = "TransferableGroupType.M00.Level3.EyeWhite";
        public const string M00Level3EyeHighlight = "TransferableGroupType.M00.Level3.EyeHighlight";

        /// <summary>
        /// These are the same four hair keys as under F00, without the extra hair parts that N00
        /// has.
        /// </summary>
        public const string M00Level1BaseHair = "TransferableGroupType.M00.Level1.BaseHair";
        public const string M00Level1AllHair = "TransferableGroupType.M00.Level1.AllHair";
        public const string M00Level1HairFront = "TransferableGroupType.M00.Level1.HairFront";
        public const string M00Level1HairBack = "TransferableGroupType.M00.Level1.HairBack";

        public const string M00Level1WholeBody = "TransferableGroupType.M00.Level1.WholeBody";
        public const string M00Level1Head = "TransferableGroupType.M00.Level1.Head";
        public const string M00Level1Neck = "TransferableGroupType.M00.Level1.Neck";
        public const string M00Level1Shoulder = "TransferableGroupType.M00.Level1.Shoulder";
        public const string M00Level1Arm = "TransferableGroupType.M00.Level1.Arm";
        public const string M00Level1Hand = "TransferableGroupType.M00.Level1.Hand";
        public const string M00Level1Chest = "TransferableGroupType.M00.Level1.Chest";
        public const string M00Level1Torso = "TransferableGroupType.M00.Level1.Torso";
        public const string M00Level1Waist = "TransferableGroupType.M00.Level1.Waist";
        public const string M00Level1Leg = "TransferableGroupType.M00.Level1.Leg";
        public const string M00Level1Tops = "TransferableGroupType.M00.Level1.Tops";
        public const string M00Level1Bottoms = "TransferableGroupType.M00.Level1.Bottoms";
        public const string M00Level1Onepiece = "TransferableGroupType.M00.Level1.Onepiece";
        public const string M00Level1Shoes = "TransferableGroupType.M00.Level1.Shoes";
        public const string M00Level1Inner = "TransferableGroupType.M00.Level1.Inner";
        public const string M00Level1Socks = "TransferableGroupType.M00.Level1.Socks";
        public const string M00Level1NeckAccessory = "TransferableGroupType.M00.Level1.NeckAccessory";
        public const string M00Level1ArmAccessory = "TransferableGroupType.M00.Level1.ArmAccessory";
        public const string M00Level1Safety = "TransferableGroupType.M00.Level1.Safety";

        /// <summary>
        /// N00 is the only prefix the set arrays below draw from, and it has more keys than F00 or
        /// M00.
        /// </summary>
        public const string N00All = "TransferableGroupType.N00.All";

        public const string N00Level0FaceSet = "TransferableGroupType.N00.Level0.FaceSet";
        public const string N00Level0HairSet = "TransferableGroupType.N00.Level0.HairSet";
        public const string N00Level0BodySet = "TransferableGroupType.N00.Level0.BodySet";
        public const string N00Level0ClothingSet = "TransferableGroupType.N00.Level0.ClothingSet";
        public const string N00Level0Skin = "TransferableGroupType.N00.Level0.Skin";
        /// <summary>
        /// FaceSkin and BodySkin exist only under N00. FaceSkin is part of
        /// FaceSetTransferableGroupTypes, while BodySkin is in none of the arrays.
        /// </summary>
        public const string N00Level1FaceSkin = "TransferableGroupType.N00.Level1.FaceSkin";
        public const string N00Level1BodySkin = "TransferableGroupType.N00.Level1.BodySkin";

        public const string N00Level1EyeSet = "TransferableGroupType.N00.Level1.EyeSet";
        public const string N00Level1Eyebrow = "TransferableGroupType.N00.Level1.Eyebrow";
        public const string N00Level1Nose = "TransferableGroupType.N00.Level1.Nose";
        public const string N00Level1Mouth = "TransferableGroupType.N00.Level1.Mouth";
        public const string N00Level1Ear = "TransferableGroupType.N00.Level1.Ear";
        public const string N00Level1FaceShape = "TransferableGroupType.N00.Level1.FaceShape";
        public const string N00Level1Cheek = "TransferableGroupType.N00.Level1.Cheek";
        public const string N00Level1Lip = "TransferableGroupType.N00.Level1.Lip";
        /// <summary>
        /// NoseLighting, FacePaint and MouthLine are N00-only Level1 face keys, and all three are
        /// included in the face set.
        /// </summary>
        public const string N00Level1NoseLighting = "TransferableGroupType.N00.Level1.NoseLighting";
        public const string N00Level1FacePaint = "TransferableGroupType.N00.Level1.FacePaint";
        public const string N00Level1MouthLine = "TransferableGroupType.N00.Level1.MouthLine";

        public const string N00Level2EyeballSet = "TransferableGroupType.N00.Level2.EyeballSet";
        public const string N00Level2EyeSurrounding = "TransferableGroupType.N00.Level2.EyeSurrounding";
        public const string N00Level2Eyeline = "TransferableGroupType.N00.Level2.Eyeline";
        /// <summary>
        /// Eyelid is N00-only and belongs to EyeSetTransferableGroupTypes.
        /// </summary>
        public const string N00Level2Eyelid = "TransferableGroupType.N00.Level2.Eyelid";
        public const string N00Level2Eyelash = "TransferableGroupType.N00.Level2.Eyelash";

        public const string N00Level3Iris = "TransferableGroupType.N00.Level3.Iris";
        public const string N00Level3EyeWhite = "TransferableGroupType.N00.Level3.EyeWhite";
        public const string N00Level3EyeHighlight = "TransferableGroupType.N00.Level3.EyeHighlight";

        public const string N00Level1BaseHair = "TransferableGroupType.N00.Level1.BaseHair";
        public const string N00Level1AllHair = "TransferableGroupType.N00.Level1.AllHair";
        public const string N00Level1HairFront = "TransferableGroupType.N00.Level1.HairFront";
        public const string N00Level1HairBack = "TransferableGroupType.N00.Level1.HairBack";
        /// <summary>
        /// These four hair keys exist only under N00. Together with the four shared ones, they make
        /// up the eight entries of HairSetTransferableGroupTypes.
        /// </summary>
        public const string N00Level1HairTied = "TransferableGroupType.N00.Level1.HairTied";
        public const string N00Level1HairAhoge = "TransferableGroupType.N00.Level1.HairAhoge";
        public const string N00Level1HairHanege = "TransferableGroupType.N00.Level1.HairHanege";
        public const string N00Level1HairSideburns = "TransferableGroupType.N00.Level1.HairSideburns";

        /// <summary>
        /// FixedPreset is N00-only and belongs to none of the arrays.
        /// </summary>
        public const string N00Level1FixedPreset = "TransferableGroupType.N00.Level1.FixedPreset";

        /// <summary>
        /// The body-part keys from WholeBody to Leg are in none of the arrays. Only the clothing
        /// keys from Tops to Safety are gathered into ClothingSetTransferableGroupTypes.
        /// </summary>
        public const string N00Level1WholeBody = "TransferableGroupType.N00.Level1.WholeBody";
        public const string N00Level1Head = "TransferableGroupType.N00.Level1.Head";
        public const string N00Level1Neck = "TransferableGroupType.N00.Level1.Neck";
        public const string N00Level1Shoulder = "TransferableGroupType.N00.Level1.Shoulder";
        public const string N00Level1Arm = "TransferableGroupType.N00.Level1.Arm";
        public const string N00Level1Hand = "TransferableGroupType.N00.Level1.Hand";
        public const string N00Level1Chest = "TransferableGroupType.N00.Level1.Chest";
        public const string N00Level1Torso = "TransferableGroupType.N00.Level1.Torso";
        public const string N00Level1Waist = "TransferableGroupType.N00.Level1.Waist";
        public const string N00Level1Leg = "TransferableGroupType.N00.Level1.Leg";
        public const string N00Level1Tops = "TransferableGroupType.N00.Level1.Tops";
        public const string N00Level1Bottoms = "TransferableGroupType.N00.Level1.Bottoms";
        public const string N00Level1Onepiece = "TransferableGroupType.N00.Level1.Onepiece";
        public const string N00Level1Shoes = "TransferableGroupType.N00.Level1.Shoes";
        public const string N00Level1InnerTop = "TransferableGroupType.N00.Level1.InnerTop";
        public const string N00Level1InnerBottom = "TransferableGroupType.N00.Level1.InnerBottom";
        public const string N00Level1Socks = "TransferableGroupType.N00.Level1.Socks";
        public const string N00Level1NeckAccessory = "TransferableGroupType.N00.Level1.NeckAccessory";
        public const string N00Level1ArmAccessory = "TransferableGroupType.N00.Level1.ArmAccessory";
        public const string N00Level1Safety = "TransferableGroupType.N00.Level1.Safety";

        /// <summary>
        /// Horns, AnimalEar and Glasses are N00-only and belong to none of the arrays.
        /// </summary>
        public const string N00Level1Horns = "TransferableGroupType.N00.Level1.Horns";
        public const string N00Level1AnimalEar = "TransferableGroupType.N00.Level1.AnimalEar";

        public const string N00Level1Glasses = "TransferableGroupType.N00.Level1.Glasses";

        // NOTE: 古い VRoidStudio が SchemaVersion2~4 を出力する時代に使っていたもので、現在は VRoid Project でもそのためだけに使われている
        public const string CommonVRoidStudioHair = "TransferableGroupType.Common.VRoidStudio.Hair";
        

        /// <summary>
        /// Builds a new 20-element array on every read: the 12 Level1 face keys listed here, with
        /// EyeSet itself among them, followed by the 8 keys of EyeSetTransferableGroupTypes. A
        /// caller that changes the returned array does not affect later reads.
        /// </summary>
        public static string[] FaceSetTransferableGroupTypes
        {
            get
            {
                // The result lists these keys first and then the eye keys in EyeSet's order, so
                // index 12 is N00Level2EyeballSet.
                return new string[]
                {
                    TransferableGroupType.N00Level1EyeSet,
                    // 眉
                    TransferableGroupType.N00Level1Eyebrow,
                    // 鼻
                    TransferableGroupType.N00Level1Nose,
                    // 口
                    TransferableGroupType.N00Level1Mouth,
                    // 耳
                    TransferableGroupType.N00Level1Ear,
                    // 輪郭
                    TransferableGroupType.N00Level1FaceShape,
                    // 頬
                    TransferableGroupType.N00Level1Cheek,
                    // 唇
                    TransferableGroupType.N00Level1Lip,
                    // 鼻影
                    TransferableGroupType.N00Level1NoseLighting,
                    // 顔ペイント
                    TransferableGroupType.N00Level1FacePaint,
                    // 口線
                    TransferableGroupType.N00Level1MouthLine,
                    // 肌
                    TransferableGroupType.N00Level1FaceSkin
                }.Concat(EyeSetTransferableGroupTypes).ToArray();
            }
        }

        /// <summary>
        /// Also rebuilt on each read: 5 Level2 keys followed by the 3 Level3 keys, 8 in total.
        /// N00Level1EyeSet itself is not included; FaceSetTransferableGroupTypes adds it.
        /// </summary>
        public static string[] EyeSetTransferableGroupTypes
        {
            get
            {
                // Concat reads EyeballSetTransferableGroupTypes when the getter runs, so it works
                // even though that field is declared further down. A static field initializer that
                // read the field earlier in the file would get null, because static fields
                // initialize in textual order.
                return new string[]
                {
                    // 眼球
                    TransferableGroupType.N00Level2EyeballSet,
                    // 目周辺
                    TransferableGroupType.N00Level2EyeSurrounding,
                    // アイライン
                    TransferableGroupType.N00Level2Eyeline,
                    // まぶた
                    TransferableGroupType.N00Level2Eyelid,
                    // まつ毛
                    TransferableGroupType.N00Level2Eyelash
                }.Concat(EyeballSetTransferableGroupTypes).ToArray();
            }
        }

        /// <summary>
        /// Unlike the two properties above, this array and the next two are single shared
        /// instances. Readonly stops reassigning the field but not writing into its elements, and
        /// any such write would be seen by every reader.
        /// </summary>
        public static readonly string[] ClothingSetTransferableGroupTypes = new string[]
        {
            // トップス
            TransferableGroupType.N00Level1Tops,
            // ボトムス
            TransferableGroupType.N00Level1Bottoms,
            // ワンピース
            TransferableGroupType.N00Level1Onepiece,
            // 靴
            TransferableGroupType.N00Level1Shoes,
            // インナートップ
            TransferableGroupType.N00Level1InnerTop,
            // インナーボトム
            TransferableGroupType.N00Level1InnerBottom,
            // 靴下
            TransferableGroupType.N00Level1Socks,
            // アクセサリー
            TransferableGroupType.N00Level1NeckAccessory,
            TransferableGroupType.N00Level1ArmAccessory,
            TransferableGroupType.N00Level1Safety
        };

        /// <summary>
        /// Holds eight hair keys, all Level1; the Level0 HairSet key is not itself in the array.
        /// </summary>
        public static readonly string[] HairSetTransferableGroupTypes = new string[]
        {
            // 根元
            TransferableGroupType.N00Level1BaseHair,

            // 全毛
            TransferableGroupType.N00Level1AllHair,

            // 前毛
            TransferableGroupType.N00Level1HairFront,

            // 後毛
            TransferableGroupType.N00Level1HairBack,

            // 結毛
            TransferableGroupType.N00Level1HairTied,

            // アホ毛
            TransferableGroupType.N00Level1HairAhoge,

            // ハネ毛
            TransferableGroupType.N00Level1HairHanege,

            // サイドバーン
            TransferableGroupType.N00Level1HairSideburns
        };

        /// <summary>
        /// EyeSetTransferableGroupTypes concatenates this shared array on every read, so results
        /// from the eye-set and face-set properties reflect its current contents.
        /// </summary>
        public static readonly string[] EyeballSetTransferableGroupTypes = new string[]
        {
            // 黒目
            TransferableGroupType.N00Level3Iris,
            // 白目
            TransferableGroupType.N00Level3EyeWhite,
            // ハイライト
            TransferableGroupType.N00Level3EyeHighlight
        };
    }
}
