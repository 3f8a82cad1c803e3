/*
 * Holds one immutable set of 65 string values, each received once through the constructor and
 * exposed through a read-only property of the same name. Data flows one way: a caller supplies
 * every value positionally or by name, the constructor copies each argument into its matching
 * auto-property, and readers afterwards only get values. No value is computed, checked or combined
 * with another, so null, empty and duplicate strings are stored exactly as given. The parameters
 * and properties fall into groups whose names share a segment such as AccessoryArm, Bottoms,
 * Onepiece, Shoes, Socks or Tops, and most groups end with a SkinOverlay entry.
 */
namespace MilaBex.UI.Messages.Model.N00.Transferable
{
  /// <summary>
  /// Sealed, so no subclass can add state or hide these properties. It declares no Equals or
  /// GetHashCode of its own, so two instances holding identical strings still compare unequal under
  /// the default reference equality inherited from object. Code that needs value comparison must
  /// compare the properties one by one. It has exactly one constructor and no setters, so every
  /// instance is fully populated at creation and never changes afterwards.
  /// </summary>
  public sealed class Transferable
  {
    /// <summary>
    /// The only way to build an instance; it takes all 65 strings with no defaults and no
    /// overloads, so every caller must supply every value. All parameters share the type string, so
    /// passing arguments in the wrong order still compiles and silently stores values under the
    /// wrong properties. Named arguments guard against this. The order is short CatEar, GlassesHi
    /// and GlassesLow as the first three, then the long-named entries grouped by segment, and short
    /// RabbitEar last at position 65, not beside the other short names.
    /// </summary>
    public Transferable(
        string CatEar,
        string GlassesHi,
        string GlassesLow,
        string caldatra_VRoid_Attachment_CatEar_N00_Base_N00_000_00_Accessory_CatEar_TransferableType_N00_CatEar_transferable,
        string caldatra_VRoid_Attachment_GlassesHi_N00_Base_N00_000_00_Accessory_GlassesHi_TransferableType_N00_GlassesHi_transferable,
        string caldatra_VRoid_Attachment_GlassesLow_N00_Base_N00_000_00_Accessory_GlassesLow_TransferableType_N00_GlassesLow_transferable,
        string caldatra_VRoid_Attachment_RabbitEar_N00_Base_N00_000_00_Accessory_RabbitEar_TransferableType_N00_RabbitEar_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_01_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_02_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_01_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_02_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_03_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_04_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_003_01_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_004_01_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_005_01_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_01_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_02_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_03_Tops_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_SkinOverlay_TransferableType_N00_ArmAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_01_Accessory_Tie_TransferableType_N00_NeckAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_02_Accessory_Tie_TransferableType_N00_NeckAccessory_transferable,
        string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_SkinOverlay_TransferableType_N00_NeckAccessory_transferable,
        string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_01_Bottoms_TransferableType_N00_Bottoms_transferable,
        string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_02_Bottoms_TransferableType_N00_Bottoms_transferable,
        string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_03_Bottoms_TransferableType_N00_Bottoms_transferable,
        string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_003_01_Bottoms_TransferableType_N00_Bottoms_transferable,
        string caldatra_VRoid_Clothing_Bottoms_N00_Base_SkinOverlay_TransferableType_N00_Bottoms_transferable,
        string caldatra_VRoid_Clothing_InnerBottom_N00_Base_SkinOverlay_TransferableType_N00_InnerBottom_transferable,
        string caldatra_VRoid_Clothing_InnerTop_N00_Base_SkinOverlay_TransferableType_N00_InnerTop_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_01_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_02_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_01_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_02_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_03_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_04_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_003_01_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_004_01_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_005_01_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_01_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_02_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_03_Tops_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Onepiece_N00_Base_SkinOverlay_TransferableType_N00_Onepiece_transferable,
        string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_001_01_Shoes_TransferableType_N00_Shoes_transferable,
        string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_002_01_Shoes_TransferableType_N00_Shoes_transferable,
        string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_003_01_Shoes_TransferableType_N00_Shoes_transferable,
        string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_004_01_Shoes_TransferableType_N00_Shoes_transferable,
        string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_005_01_Shoes_TransferableType_N00_Shoes_transferable,
        string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_006_01_Shoes_TransferableType_N00_Shoes_transferable,
        string caldatra_VRoid_Clothing_Shoes_N00_Base_SkinOverlay_TransferableType_N00_Shoes_transferable,
        string caldatra_VRoid_Clothing_Socks_N00_Base_TransferableType_N00_Socks_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_01_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_02_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_01_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_02_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_03_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_04_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_003_01_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_004_01_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_005_01_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_01_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_02_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_03_Tops_TransferableType_N00_Tops_transferable,
        string caldatra_VRoid_Clothing_Tops_N00_Base_SkinOverlay_TransferableType_N00_Tops_transferable,
        string RabbitEar
    )
    {
      // Each parameter has exactly the same name as its property, so the this. prefix is what
      // makes the left side the property. Without it the statement would assign the parameter to
      // itself and the property would stay null. The same rule holds for every assignment below.
      // Get-only auto-properties can only be written here or in an initializer, so this block is
      // the single place any value is set.
      this.CatEar = CatEar;
      this.GlassesHi = GlassesHi;
      this.GlassesLow = GlassesLow;
      // Positions 4 to 7 are the Attachment entries, in the order CatEar, GlassesHi, GlassesLow,
      // RabbitEar. Each has a short-named counterpart (CatEar, GlassesHi, GlassesLow, RabbitEar),
      // yet nothing in this class links a short property to its long one. Passing one value for a
      // pair keeps them equal only because the caller chose to.
      this.caldatra_VRoid_Attachment_CatEar_N00_Base_N00_000_00_Accessory_CatEar_TransferableType_N00_CatEar_transferable = caldatra_VRoid_Attachment_CatEar_N00_Base_N00_000_00_Accessory_CatEar_TransferableType_N00_CatEar_transferable;
      this.caldatra_VRoid_Attachment_GlassesHi_N00_Base_N00_000_00_Accessory_GlassesHi_TransferableType_N00_GlassesHi_transferable = caldatra_VRoid_Attachment_GlassesHi_N00_Base_N00_000_00_Accessory_GlassesHi_TransferableType_N00_GlassesHi_transferable;
      this.caldatra_VRoid_Attachment_GlassesLow_N00_Base_N00_000_00_Accessory_GlassesLow_TransferableType_N00_GlassesLow_transferable = caldatra_VRoid_Attachment_GlassesLow_N00_Base_N00_000_00_Accessory_GlassesLow_TransferableType_N00_GlassesLow_transferable;
      this.caldatra_VRoid_Attachment_RabbitEar_N00_Base_N00_000_00_Accessory_RabbitEar_TransferableType_N00_RabbitEar_transferable = caldatra_VRoid_Attachment_RabbitEar_N00_Base_N00_000_00_Accessory_RabbitEar_TransferableType_N00_RabbitEar_transferable;
      // Positions 8 to 20 are the AccessoryArm group: twelve numbered entries followed by one
      // SkinOverlay entry. The numbered suffixes run 001_01, 001_02, 002_01 to 002_04, 003_01,
      // 004_01, 005_01 and 007_01 to 007_03; there is no 006 here. For example, the eighth
      // positional argument lands in the 001_01 entry and the nineteenth in 007_03.
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_01_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_01_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_02_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_02_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_01_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_01_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_02_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_02_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_03_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_03_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_04_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_04_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_003_01_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_003_01_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_004_01_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_004_01_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_005_01_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_005_01_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_01_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_01_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_02_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_02_Tops_TransferableType_N00_ArmAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_03_Tops_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_03_Tops_TransferableType_N00_ArmAccessory_transferable;
      // The SkinOverlay entry closes the AccessoryArm group at position 20. Unlike the numbered
      // entries before it, its name has no number pair, so it is the group's only entry not tied
      // to a numbered variant. It is assigned like every other value, with no fallback from the
      // numbered ones.
      this.caldatra_VRoid_Clothing_AccessoryArm_N00_Base_SkinOverlay_TransferableType_N00_ArmAccessory_transferable = caldatra_VRoid_Clothing_AccessoryArm_N00_Base_SkinOverlay_TransferableType_N00_ArmAccessory_transferable;
      // Positions 21 to 23 are the AccessoryNeck group. It holds only two numbered entries, 001_01
      // and 001_02, both carrying a Tie segment, and then its SkinOverlay entry at position 23. A
      // change to this group shifts every later position by the same amount for positional
      // callers.
      this.caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_01_Accessory_Tie_TransferableType_N00_NeckAccessory_transferable = caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_01_Accessory_Tie_TransferableType_N00_NeckAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_02_Accessory_Tie_TransferableType_N00_NeckAccessory_transferable = caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_02_Accessory_Tie_TransferableType_N00_NeckAccessory_transferable;
      this.caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_SkinOverlay_TransferableType_N00_NeckAccessory_transferable = caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_SkinOverlay_TransferableType_N00_NeckAccessory_transferable;
      // Positions 24 to 28 are the Bottoms group. The numbered entries are 001_01, 001_02, 001_03
      // and 003_01, so this group has a third 001 variant that Tops, Onepiece and AccessoryArm
      // lack, and no 002 entries at all. It ends with its SkinOverlay entry at position 28.
      this.caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_01_Bottoms_TransferableType_N00_Bottoms_transferable = caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_01_Bottoms_TransferableType_N00_Bottoms_transferable;
      this.caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_02_Bottoms_TransferableType_N00_Bottoms_transferable = caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_02_Bottoms_TransferableType_N00_Bottoms_transferable;
      this.caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_03_Bottoms_TransferableType_N00_Bottoms_transferable = caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_03_Bottoms_TransferableType_N00_Bottoms_transferable;
      this.caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_003_01_Bottoms_TransferableType_N00_Bottoms_transferable = caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_003_01_Bottoms_TransferableType_N00_Bottoms_transferable;
      // SkinOverlay for Bottoms is position 28; the two lines after it are the only groups made of
      // a SkinOverlay entry alone, with no numbered variants beside them.
      this.caldatra_VRoid_Clothing_Bottoms_N00_Base_SkinOverlay_TransferableType_N00_Bottoms_transferable = caldatra_VRoid_Clothing_Bottoms_N00_Base_SkinOverlay_TransferableType_N00_Bottoms_transferable;
      // InnerBottom at position 29 and InnerTop at position 30 each consist of one SkinOverlay
      // entry. Because they are single-member groups sitting between Bottoms and Onepiece, an
      // argument list that drops either one shifts every Onepiece, Shoes, Socks and Tops value by
      // one place without any compile error, as long as the total count still matches.
      this.caldatra_VRoid_Clothing_InnerBottom_N00_Base_SkinOverlay_TransferableType_N00_InnerBottom_transferable = caldatra_VRoid_Clothing_InnerBottom_N00_Base_SkinOverlay_TransferableType_N00_InnerBottom_transferable;
      this.caldatra_VRoid_Clothing_InnerTop_N00_Base_SkinOverlay_TransferableType_N00_InnerTop_transferable = caldatra_VRoid_Clothing_InnerTop_N00_Base_SkinOverlay_TransferableType_N00_InnerTop_transferable;
      // Positions 31 to 43 are the Onepiece group. Its twelve numbered entries use exactly the
      // same suffix set as AccessoryArm and Tops, namely 001_01, 001_02, 002_01 to 002_04, 003_01,
      // 004_01, 005_01 and 007_01 to 007_03, each carrying a Tops segment in the name. Adding a
      // suffix to one of these three groups does not add it to the others; each list is maintained
      // by hand.
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_01_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_01_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_02_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_02_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_01_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_01_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_02_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_02_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_03_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_03_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_04_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_04_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_003_01_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_003_01_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_004_01_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_004_01_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_005_01_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_005_01_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_01_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_01_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_02_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_02_Tops_TransferableType_N00_Onepiece_transferable;
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_03_Tops_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_03_Tops_TransferableType_N00_Onepiece_transferable;
      // SkinOverlay for Onepiece at position 43 ends the second thirteen-entry group. The
      // Onepiece, AccessoryArm and Tops groups are the three largest in this class and have equal
      // sizes.
      this.caldatra_VRoid_Clothing_Onepiece_N00_Base_SkinOverlay_TransferableType_N00_Onepiece_transferable = caldatra_VRoid_Clothing_Onepiece_N00_Base_SkinOverlay_TransferableType_N00_Onepiece_transferable;
      // Positions 44 to 50 are the Shoes group. Its numbered entries run 001_01 to 006_01 with one
      // entry per first number and a second number of 01 throughout. It is the only group whose
      // numbering includes 006. The SkinOverlay entry at position 50 closes it.
      this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_001_01_Shoes_TransferableType_N00_Shoes_transferable = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_001_01_Shoes_TransferableType_N00_Shoes_transferable;
      this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_002_01_Shoes_TransferableType_N00_Shoes_transferable = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_002_01_Shoes_TransferableType_N00_Shoes_transferable;
      this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_003_01_Shoes_TransferableType_N00_Shoes_transferable = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_003_01_Shoes_TransferableType_N00_Shoes_transferable;
      this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_004_01_Shoes_TransferableType_N00_Shoes_transferable = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_004_01_Shoes_TransferableType_N00_Shoes_transferable;
      this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_005_01_Shoes_TransferableType_N00_Shoes_transferable = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_005_01_Shoes_TransferableType_N00_Shoes_transferable;
      this.caldatra_VRoid_Clothing_Shoes_N00_Base_N00_006_01_Shoes_TransferableType_N00_Shoes_transferable = caldatra_VRoid_Clothing_Shoes_N00_Base_N00_006_01_Shoes_TransferableType_N00_Shoes_transferable;
      this.caldatra_VRoid_Clothing_Shoes_N00_Base_SkinOverlay_TransferableType_N00_Shoes_transferable = caldatra_VRoid_Clothing_Shoes_N00_Base_SkinOverlay_TransferableType_N00_Shoes_transferable;
      // Socks at position 51 is the only entry with neither a number pair nor a SkinOverlay
      // segment in its name, and it forms a group of one. It sits between Shoes and Tops in the
      // parameter list.
      this.caldatra_VRoid_Clothing_Socks_N00_Base_TransferableType_N00_Socks_transferable = caldatra_VRoid_Clothing_Socks_N00_Base_TransferableType_N00_Socks_transferable;
      // Positions 52 to 64 are the Tops group, with the same twelve numbered suffixes as
      // AccessoryArm and Onepiece. For example, 002_03 in this group is position 57, while 002_03
      // in Onepiece is position 35 and in AccessoryArm position 12, so the three never share a
      // slot even when their suffixes match.
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_01_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_01_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_02_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_02_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_01_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_01_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_02_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_02_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_03_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_03_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_04_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_04_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_003_01_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_003_01_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_004_01_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_004_01_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_005_01_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_005_01_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_01_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_01_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_02_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_02_Tops_TransferableType_N00_Tops_transferable;
      this.caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_03_Tops_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_03_Tops_TransferableType_N00_Tops_transferable;
      // SkinOverlay for Tops at position 64 is the last long-named value. Seven groups
      // (AccessoryArm, AccessoryNeck, Bottoms, Onepiece, Shoes, Tops plus the single InnerBottom
      // and InnerTop entries) carry a SkinOverlay entry, while Attachment and Socks have none.
      this.caldatra_VRoid_Clothing_Tops_N00_Base_SkinOverlay_TransferableType_N00_Tops_transferable = caldatra_VRoid_Clothing_Tops_N00_Base_SkinOverlay_TransferableType_N00_Tops_transferable;
      // RabbitEar is the final parameter, position 65, although the other three short names come
      // first. A caller that lists the four short names together must still pass this one last;
      // named arguments avoid that mismatch.
      this.RabbitEar = RabbitEar;
    }

    /// <summary>
    /// The properties are get-only auto-properties with no logic, so reading one returns exactly
    /// the string stored by the constructor, including null or an empty string. Strings are
    /// immutable in .NET and no setter exists, so a value read once never changes for the life of
    /// the instance. The declaration order mirrors the constructor parameter order.
    /// </summary>
    public string CatEar { get; }
    public string GlassesHi { get; }
    public string GlassesLow { get; }
    /// <summary>
    /// The four Attachment properties are independent of the short CatEar, GlassesHi, GlassesLow
    /// and RabbitEar properties. This class does not derive one from the other or check that they
    /// agree, so readers choosing between a short and a long name get whatever each caller
    /// supplied.
    /// </summary>
    public string caldatra_VRoid_Attachment_CatEar_N00_Base_N00_000_00_Accessory_CatEar_TransferableType_N00_CatEar_transferable { get; }
    public string caldatra_VRoid_Attachment_GlassesHi_N00_Base_N00_000_00_Accessory_GlassesHi_TransferableType_N00_GlassesHi_transferable { get; }
    public string caldatra_VRoid_Attachment_GlassesLow_N00_Base_N00_000_00_Accessory_GlassesLow_TransferableType_N00_GlassesLow_transferable { get; }
    public string caldatra_VRoid_Attachment_RabbitEar_N00_Base_N00_000_00_Accessory_RabbitEar_TransferableType_N00_RabbitEar_transferable { get; }
    /// <summary>
    /// The AccessoryArm properties run from 001_01 to 007_03 followed by SkinOverlay, matching
    /// constructor positions 8 to 20. Code that walks them by suffix needs to allow for the absent
    /// 006 variant.
    /// </summary>
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_01_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_001_02_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_01_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_02_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_03_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_002_04_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_003_01_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_004_01_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_005_01_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_01_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_02_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_N00_007_03_Tops_TransferableType_N00_ArmAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryArm_N00_Base_SkinOverlay_TransferableType_N00_ArmAccessory_transferable { get; }
    /// <summary>
    /// The AccessoryNeck properties are the two Tie variants and a SkinOverlay entry. Like every
    /// property here they return their stored string with no fallback between them.
    /// </summary>
    public string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_01_Accessory_Tie_TransferableType_N00_NeckAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_N00_001_02_Accessory_Tie_TransferableType_N00_NeckAccessory_transferable { get; }
    public string caldatra_VRoid_Clothing_AccessoryNeck_N00_Base_SkinOverlay_TransferableType_N00_NeckAccessory_transferable { get; }
    /// <summary>
    /// Bottoms properties include 001_03 and 003_01 but no 002 entry, so a reader that looks up a
    /// Bottoms variant by the suffix it used for Tops, for example 002_01, finds no matching
    /// property.
    /// </summary>
    public string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_01_Bottoms_TransferableType_N00_Bottoms_transferable { get; }
    public string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_02_Bottoms_TransferableType_N00_Bottoms_transferable { get; }
    public string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_001_03_Bottoms_TransferableType_N00_Bottoms_transferable { get; }
    public string caldatra_VRoid_Clothing_Bottoms_N00_Base_N00_003_01_Bottoms_TransferableType_N00_Bottoms_transferable { get; }
    public string caldatra_VRoid_Clothing_Bottoms_N00_Base_SkinOverlay_TransferableType_N00_Bottoms_transferable { get; }
    /// <summary>
    /// InnerBottom and InnerTop each expose a single SkinOverlay value and have no numbered
    /// siblings.
    /// </summary>
    public string caldatra_VRoid_Clothing_InnerBottom_N00_Base_SkinOverlay_TransferableType_N00_InnerBottom_transferable { get; }
    public string caldatra_VRoid_Clothing_InnerTop_N00_Base_SkinOverlay_TransferableType_N00_InnerTop_transferable { get; }
    /// <summary>
    /// The Onepiece properties repeat the AccessoryArm and Tops suffix set. Each is a separate
    /// stored string, so the same suffix in two groups may hold different values or the same one,
    /// depending only on the constructor call.
    /// </summary>
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_01_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_001_02_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_01_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_02_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_03_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_002_04_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_003_01_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_004_01_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_005_01_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_01_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_02_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_N00_007_03_Tops_TransferableType_N00_Onepiece_transferable { get; }
    public string caldatra_VRoid_Clothing_Onepiece_N00_Base_SkinOverlay_TransferableType_N00_Onepiece_transferable { get; }
    /// <summary>
    /// The Shoes properties cover 001_01 to 006_01 and a SkinOverlay entry, seven in all.
    /// </summary>
    public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_001_01_Shoes_TransferableType_N00_Shoes_transferable { get; }
    public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_002_01_Shoes_TransferableType_N00_Shoes_transferable { get; }
    public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_003_01_Shoes_TransferableType_N00_Shoes_transferable { get; }
    public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_004_01_Shoes_TransferableType_N00_Shoes_transferable { get; }
    public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_005_01_Shoes_TransferableType_N00_Shoes_transferable { get; }
    public string caldatra_VRoid_Clothing_Shoes_N00_Base_N00_006_01_Shoes_TransferableType_N00_Shoes_transferable { get; }
    public string caldatra_VRoid_Clothing_Shoes_N00_Base_SkinOverlay_TransferableType_N00_Shoes_transferable { get; }
    /// <summary>
    /// The Socks property is the sole member of its group and has no variant number.
    /// </summary>
    public string caldatra_VRoid_Clothing_Socks_N00_Base_TransferableType_N00_Socks_transferable { get; }
    /// <summary>
    /// The Tops properties match constructor positions 52 to 63 for the numbered entries, using the
    /// same suffixes as AccessoryArm and Onepiece.
    /// </summary>
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_01_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_001_02_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_01_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_02_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_03_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_002_04_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_003_01_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_004_01_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_005_01_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_01_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_02_Tops_TransferableType_N00_Tops_transferable { get; }
    public string caldatra_VRoid_Clothing_Tops_N00_Base_N00_007_03_Tops_TransferableType_N00_Tops_transferable { get; }
    /// <summary>
    /// SkinOverlay for Tops is the last long-named property, matching constructor position 64.
    /// </summary>
    public string caldatra_VRoid_Clothing_Tops_N00_Base_SkinOverlay_TransferableType_N00_Tops_transferable { get; }
    /// <summary>
    /// RabbitEar is declared last, matching its last place in the constructor, and is separate from
    /// the Attachment RabbitEar property declared near the top.
    /// </summary>
    public string RabbitEar { get; }
  }
}
