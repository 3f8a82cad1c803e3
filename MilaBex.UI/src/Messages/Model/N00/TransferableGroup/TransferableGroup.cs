/*
 * Bundles sixty-one string values into one immutable object, one per get-only auto-property, and
 * exposes them to readers by property name. The sole constructor takes every value as a positional
 * string argument. It copies each argument into the property with the same name, in the order the
 * properties are declared. Nothing is computed, checked or transformed, so whatever a caller
 * passes, null included, is exactly what the property returns afterwards. The properties have no
 * setters and string is immutable, so an instance's contents are fixed once the constructor
 * returns, and a caller must have every value ready before building one.
 */
namespace MilaBex.UI.Messages.Model.N00.TransferableGroup
{
    /// <summary>
    /// The class is sealed, so no subclass can add state or behaviour. It is a plain class rather
    /// than a record and defines no Equals or GetHashCode, so two instances built from identical
    /// arguments still compare unequal with == and act as distinct keys in a dictionary or set. To
    /// add, remove or rename a value, change three places together: the property, the constructor
    /// parameter and its assignment. Then update every call of the constructor, since it is the
    /// only way to create an instance.
    /// </summary>
    public sealed class TransferableGroup
    {
        /// <summary>
        /// The first four properties carry Attachment in their names: two end in AnimalEar and two
        /// in Glasses. Unlike the Clothing properties below, all four share the 000_00 segment. The
        /// constructor takes them in this same order, so a positional call supplies the CatEar
        /// value first and the RabbitEar value fourth.
        /// </summary>
        public string caldatra_VRoid_Attachment_CatEar_N00_Base_N00_000_00_Accessory_CatEar_TransferableGroupType_N00_Level1_AnimalEar_transferablegroup { get; }
        /// <summary>
        /// GlassesHi and GlassesLow are separate values that share the Glasses suffix. Nothing in
        /// this class links them, so a reader that needs both must read both properties.
        /// </summary>
        public string caldatra_VRoid_Attachment_GlassesHi_N00_Base_N00_000_00_Accessory_GlassesHi_TransferableGroupType_N00_Level1_Glasses_transferablegroup { get; }
        public string caldatra_VRoid_Attachment_GlassesLow_N00_Base_N00_000_00_Accessory_GlassesLow_TransferableGroupType_N00_Level1_Glasses_transferablegroup { get; }
        public string caldatra_VRoid_Attachment_RabbitEar_N00_Base_N00_000_00_Accessory_RabbitEar_TransferableGroupType_N00_Level1_AnimalEar_transferablegroup { get; }
        /// <summary>
        /// Thirteen AccessoryArm properties follow: twelve numbered entries running from 001_01 to
        /// 007_03, then one SkinOverlay entry closing the run. The Onepiece and Tops runs further
        /// down use exactly the same numbered segments, and all three runs carry a Tops segment in
        /// their names. When editing, the Level1 suffix (ArmAccessory here) is what tells this run
        /// apart from the other two.
        /// </summary>
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        /// <summary>
        /// Worked position for one entry: the 003_01 value is the eleventh constructor argument. It
        /// comes after the four Attachment values and the six AccessoryArm entries from 001_01
        /// through 002_04. If a caller passes that value one slot early, it lands in the 002_04
        /// property instead, and the compiler cannot notice because every parameter is a string.
        /// </summary>
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        /// <summary>
        /// There are three 007 entries, 007_01 to 007_03, and four 002 entries. The Onepiece and
        /// Tops runs have identical counts, which gives a quick check that the three runs still
        /// line up after an edit to any one of them.
        /// </summary>
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        /// <summary>
        /// Each SkinOverlay entry has no numbered segment and is the last entry of its run. The
        /// same holds in the AccessoryNeck, Bottoms, Onepiece, Shoes and Tops runs, while
        /// InnerBottom and InnerTop consist of a SkinOverlay entry alone. This entry is the
        /// seventeenth constructor argument and closes the AccessoryArm positions, which span five
        /// to seventeen.
        /// </summary>
        public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup { get; }
        /// <summary>
        /// Three AccessoryNeck properties take constructor positions eighteen to twenty. The first
        /// two are numbered 001_01 and 001_02, and their names also contain Accessory_Tie. The
        /// SkinOverlay entry follows them.
        /// </summary>
        public string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_01_Accessory_Tie_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_02_Accessory_Tie_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup { get; }
        /// <summary>
        /// Five Bottoms properties take positions twenty-one to twenty-five: entries numbered
        /// 001_01, 001_02, 001_03 and 003_01, then SkinOverlay. Unlike the AccessoryArm, Onepiece
        /// and Tops runs, the numbered segment here is followed by Bottoms rather than Tops.
        /// </summary>
        public string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_01_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_02_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_03_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_003_01_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Bottoms_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Bottoms_transferablegroup { get; }
        /// <summary>
        /// InnerBottom and InnerTop each hold a single SkinOverlay value, at positions twenty-six
        /// and twenty-seven. All sixty-one declarations are sorted in ordinal alphabetical order of
        /// their names, which is why these two sit between Bottoms and Onepiece. Placing a new
        /// entry by the same rule keeps the constructor order predictable.
        /// </summary>
        public string caldatra_VRoid_Clothing_InnerBottom_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_InnerBottom_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_InnerTop_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_InnerTop_transferablegroup { get; }
        /// <summary>
        /// Thirteen Onepiece properties take positions twenty-eight to forty. They have the same
        /// numbered segments and the same trailing SkinOverlay as the AccessoryArm run, so only the
        /// Onepiece category and its Level1 suffix tell the two runs apart.
        /// </summary>
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        /// <summary>
        /// Worked position: Onepiece 007_01 is the thirty-seventh argument. It follows the nine
        /// numbered entries from 001_01 to 005_01 that start at twenty-eight, and 28 + 9 = 37.
        /// </summary>
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Onepiece_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Onepiece_transferablegroup { get; }
        /// <summary>
        /// Seven Shoes properties take positions forty-one to forty-seven: six numbered entries
        /// from 001_01 to 006_01, each ending in _01, then SkinOverlay.
        /// </summary>
        public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_001_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_002_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_003_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_004_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_005_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup { get; }
        /// <summary>
        /// Shoes 006_01, at position forty-six, is the only entry in the whole list whose numbered
        /// segment starts with 006.
        /// </summary>
        public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_006_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Shoes_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Shoes_transferablegroup { get; }
        /// <summary>
        /// Socks is a single value at position forty-eight. It is the one Clothing name that has
        /// neither a numbered segment nor a SkinOverlay form.
        /// </summary>
        public string caldatra_VRoid_Clothing_Socks_N00_Base_TransferableGroupType_N00_Level1_Socks_transferablegroup { get; }
        /// <summary>
        /// Thirteen Tops properties close the list at positions forty-nine to sixty-one, with the
        /// same numbering as the AccessoryArm and Onepiece runs.
        /// </summary>
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        /// <summary>
        /// Worked position: Tops 007_01 is the fifty-eighth argument, twenty-one places after
        /// Onepiece 007_01 at thirty-seven. The gap is the thirteen Onepiece entries plus seven
        /// Shoes plus one Socks (13 + 7 + 1 = 21). Every pair of matching Onepiece and Tops entries
        /// is the same distance apart, for example 001_01 at twenty-eight and forty-nine.
        /// </summary>
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }
        /// <summary>
        /// This SkinOverlay entry is the last property, and its parameter is the sixty-first and
        /// final constructor argument.
        /// </summary>
        public string caldatra_VRoid_Clothing_Tops_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Tops_transferablegroup { get; }

        /// <summary>
        /// The constructor takes one string per property, in declaration order, and has no optional
        /// parameters or defaults, so every call must pass all sixty-one values. It makes no null
        /// or format checks: a null argument simply becomes a null property, and readers must
        /// handle that. Named arguments tie each value to its parameter by name, so they keep
        /// working if the order changes. Positional calls depend entirely on the order shown here.
        /// </summary>
        public TransferableGroup(
                string caldatra_VRoid_Attachment_CatEar_N00_Base_N00_000_00_Accessory_CatEar_TransferableGroupType_N00_Level1_AnimalEar_transferablegroup,
                string caldatra_VRoid_Attachment_GlassesHi_N00_Base_N00_000_00_Accessory_GlassesHi_TransferableGroupType_N00_Level1_Glasses_transferablegroup,
                string caldatra_VRoid_Attachment_GlassesLow_N00_Base_N00_000_00_Accessory_GlassesLow_TransferableGroupType_N00_Level1_Glasses_transferablegroup,
                string caldatra_VRoid_Attachment_RabbitEar_N00_Base_N00_000_00_Accessory_RabbitEar_TransferableGroupType_N00_Level1_AnimalEar_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_01_Accessory_Tie_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_02_Accessory_Tie_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup,
                string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_01_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup,
                string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_02_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup,
                string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_03_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup,
                string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_003_01_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup,
                string caldatra_VRoid_Clothing_Bottoms_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Bottoms_transferablegroup,
                string caldatra_VRoid_Clothing_InnerBottom_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_InnerBottom_transferablegroup,
                string caldatra_VRoid_Clothing_InnerTop_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_InnerTop_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Onepiece_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Onepiece_transferablegroup,
                string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_001_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup,
                string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_002_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup,
                string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_003_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup,
                string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_004_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup,
                string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_005_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup,
                string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_006_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup,
                string caldatra_VRoid_Clothing_Shoes_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Shoes_transferablegroup,
                string caldatra_VRoid_Clothing_Socks_N00_Base_TransferableGroupType_N00_Level1_Socks_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup,
                string caldatra_VRoid_Clothing_Tops_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Tops_transferablegroup)
        {
            // Each assignment needs the this. qualifier because the parameter has exactly the same
            // name as the property and hides it inside the constructor. Without the qualifier, the
            // statement would assign the parameter to itself and the property would keep its
            // default of null. A get-only auto-property can be written only in the constructor,
            // which is what keeps instances unchangeable afterwards.
            this.caldatra_VRoid_Attachment_CatEar_N00_Base_N00_000_00_Accessory_CatEar_TransferableGroupType_N00_Level1_AnimalEar_transferablegroup = caldatra_VRoid_Attachment_CatEar_N00_Base_N00_000_00_Accessory_CatEar_TransferableGroupType_N00_Level1_AnimalEar_transferablegroup;
            this.caldatra_VRoid_Attachment_GlassesHi_N00_Base_N00_000_00_Accessory_GlassesHi_TransferableGroupType_N00_Level1_Glasses_transferablegroup = caldatra_VRoid_Attachment_GlassesHi_N00_Base_N00_000_00_Accessory_GlassesHi_TransferableGroupType_N00_Level1_Glasses_transferablegroup;
            this.caldatra_VRoid_Attachment_GlassesLow_N00_Base_N00_000_00_Accessory_GlassesLow_TransferableGroupType_N00_Level1_Glasses_transferablegroup = caldatra_VRoid_Attachment_GlassesLow_N00_Base_N00_000_00_Accessory_GlassesLow_TransferableGroupType_N00_Level1_Glasses_transferablegroup;
            this.caldatra_VRoid_Attachment_RabbitEar_N00_Base_N00_000_00_Accessory_RabbitEar_TransferableGroupType_N00_Level1_AnimalEar_transferablegroup = caldatra_VRoid_Attachment_RabbitEar_N00_Base_N00_000_00_Accessory_RabbitEar_TransferableGroupType_N00_Level1_AnimalEar_transferablegroup;
            // The statements contain no branching, and each one writes a different property, so
            // their order does not affect the result. What matters is that each statement pairs a
            // property with the parameter of the identical name. If an assignment is left out when
            // a value is added, the code still compiles and that property silently stays null.
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_ArmAccessory_transferablegroup;
            // Worked trace: if a caller passes null as the twentieth argument, the AccessoryNeck
            // SkinOverlay property reads null. Its two numbered neighbours keep whatever was
            // passed as arguments eighteen and nineteen. The assignments are independent, so no
            // value ever affects another.
            this.caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_01_Accessory_Tie_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_01_Accessory_Tie_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_02_Accessory_Tie_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_02_Accessory_Tie_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup = caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_NeckAccessory_transferablegroup;
            this.caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_01_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup = caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_01_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup;
            this.caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_02_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup = caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_02_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup;
            this.caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_03_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup = caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_03_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup;
            this.caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_003_01_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup = caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_003_01_Bottoms_TransferableGroupType_N00_Level1_Bottoms_transferablegroup;
            this.caldatra_VRoid_Clothing_Bottoms_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Bottoms_transferablegroup = caldatra_VRoid_Clothing_Bottoms_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Bottoms_transferablegroup;
            this.caldatra_VRoid_Clothing_InnerBottom_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_InnerBottom_transferablegroup = caldatra_VRoid_Clothing_InnerBottom_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_InnerBottom_transferablegroup;
            this.caldatra_VRoid_Clothing_InnerTop_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_InnerTop_transferablegroup = caldatra_VRoid_Clothing_InnerTop_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_InnerTop_transferablegroup;
            // The property list, the parameter list and this assignment block each contain
            // sixty-one entries in the same order. Comparing the three counts is a quick check
            // that an edit touched all three places.
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Onepiece_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Onepiece_transferablegroup = caldatra_VRoid_Clothing_Onepiece_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Onepiece_transferablegroup;
            this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_001_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_001_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup;
            this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_002_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_002_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup;
            this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_003_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_003_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup;
            this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_004_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_004_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup;
            this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_005_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_005_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup;
            this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_006_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_006_01_Shoes_TransferableGroupType_N00_Level1_Shoes_transferablegroup;
            this.caldatra_VRoid_Clothing_Shoes_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Shoes_transferablegroup = caldatra_VRoid_Clothing_Shoes_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Shoes_transferablegroup;
            // No property computes its value later or falls back to another value. Reading the
            // Socks property, or any other, always returns the argument stored by its statement
            // here and never throws.
            this.caldatra_VRoid_Clothing_Socks_N00_Base_TransferableGroupType_N00_Level1_Socks_transferablegroup = caldatra_VRoid_Clothing_Socks_N00_Base_TransferableGroupType_N00_Level1_Socks_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_03_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_04_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_003_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_004_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_005_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_01_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_02_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_03_Tops_TransferableGroupType_N00_Level1_Tops_transferablegroup;
            // This last assignment completes construction. The constructor never passes this to
            // other code, and a plain assignment cannot throw, so callers only ever see an
            // instance with all sixty-one values in place.
            this.caldatra_VRoid_Clothing_Tops_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Tops_transferablegroup = caldatra_VRoid_Clothing_Tops_N00_Base_SkinOverlay_TransferableGroupType_N00_Level1_Tops_transferablegroup;
        }
    }
}
