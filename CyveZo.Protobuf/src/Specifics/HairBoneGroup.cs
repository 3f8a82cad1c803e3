/*
 * Defines the HairBoneGroup protobuf message and the reflection holder that builds its file
 * descriptor. Parsing goes through Parser, which creates an empty instance and fills it with
 * MergeFrom(CodedInputStream). Serialization uses CalculateSize for the length and WriteTo for the
 * bytes, and both skip any field holding its proto3 default: empty string, zero, false, null
 * submessage or empty list. Equality, hashing, cloning, size, writing and both merges each walk
 * the same twelve fields plus the unknown-field set, so a new field has to be handled in every one
 * of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/bone_group/hair_bone_group.proto</summary>
  public static class HairBoneGroupReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/bone_group/hair_bone_group.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Decodes the embedded descriptor bytes and links them to the LocalizedString and Vector3 file
    /// descriptors, whose static constructors run as they are read here.
    /// </summary>
    static HairBoneGroupReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjhzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9ib25lX2dyb3VwL2hhaXJfYm9u",
            "ZV9ncm91cC5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaIXByaW1pdGl2",
            "ZXMvbG9jYWxpemVkX3N0cmluZy5wcm90bxoYcHJpbWl0aXZlcy92ZWN0b3Iz",
            "LnByb3RvIvkCCg1IYWlyQm9uZUdyb3VwEgoKAmlkGAEgASgJEikKBG5hbWUY",
            "AiABKAsyGy52cm9pZF9jb3JlLkxvY2FsaXplZFN0cmluZxIeChZhZGRpdGlv",
            "bmFsX3NrZWxldG9uX2lkGAMgASgJEhAKCGhhaXJfaWRzGAQgAygJEhoKEmF4",
            "aXNfaGludF9oYWlyX2lkcxgFIAMoCRISCgpib25lX2NvdW50GAYgASgFEhgK",
            "EHNwcmluZ19yb290X3JhdGUYByABKAISIQoZdnJtX3NwcmluZ19ib25lX3N0",
            "aWZmbmVzcxgIIAEoAhIfChd2cm1fc3ByaW5nX2JvbmVfZ3Jhdml0eRgJIAEo",
            "AhInCh92cm1fc3ByaW5nX2JvbmVfY29sbGlkZXJfcmFkaXVzGAogASgCEjEK",
            "FHdlaWdodF9hbmNob3JfcG9pbnRzGAsgAygLMhMudnJvaWRfY29yZS5WZWN0",
            "b3IzEhUKDWF1dG9fZ3JvdXBpbmcYDCABKAhCH6oCHFZSb2lkQ29yZS5Qcm90",
            "b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      // Registers HairBoneGroup with its Parser and twelve property names, listed in the same
      // order as field numbers 1 to 12; the names are matched to the descriptor's fields by
      // position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { CyveZo.Protobuf.LocalizedStringReflection.Descriptor, CyveZo.Protobuf.Vector3Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.HairBoneGroup), global::CyveZo.Protobuf.Specifics.HairBoneGroup.Parser, new[]{ "Id", "Name", "AdditionalSkeletonId", "HairIds", "AxisHintHairIds", "BoneCount", "SpringRootRate", "VrmSpringBoneStiffness", "VrmSpringBoneGravity", "VrmSpringBoneColliderRadius", "WeightAnchorPoints", "AutoGrouping" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class HairBoneGroup : pb::IMessage<HairBoneGroup> {
    /// <summary>
    /// Shared by every parse; its factory supplies the fresh, all-default instance that
    /// MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<HairBoneGroup> _parser = new pb::MessageParser<HairBoneGroup>(() => new HairBoneGroup());
    /// <summary>
    /// Holds fields whose tags this class does not recognise so that writing the message out again
    /// keeps them; it stays null until the first such field is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HairBoneGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is used because this file registers a single message type, HairBoneGroup.
      get { return global::CyveZo.Protobuf.Specifics.HairBoneGroupReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairBoneGroup() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairBoneGroup(HairBoneGroup other) : this() {
      id_ = other.id_;
      name_ = other.name_ != null ? other.name_.Clone() : null;
      additionalSkeletonId_ = other.additionalSkeletonId_;
      hairIds_ = other.hairIds_.Clone();
      axisHintHairIds_ = other.axisHintHairIds_.Clone();
      boneCount_ = other.boneCount_;
      springRootRate_ = other.springRootRate_;
      vrmSpringBoneStiffness_ = other.vrmSpringBoneStiffness_;
      vrmSpringBoneGravity_ = other.vrmSpringBoneGravity_;
      vrmSpringBoneColliderRadius_ = other.vrmSpringBoneColliderRadius_;
      weightAnchorPoints_ = other.weightAnchorPoints_.Clone();
      autoGrouping_ = other.autoGrouping_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairBoneGroup Clone() {
      return new HairBoneGroup(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Never null: the setter rejects null, and the empty default is what WriteTo treats as absent.
    /// </summary>
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Id {
      get { return id_; }
      set {
        // Throws ArgumentNullException on null, so clearing the field means assigning an empty
        // string.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// Null means the submessage is absent and is skipped by WriteTo, CalculateSize and
    /// GetHashCode. An empty but non-null LocalizedString is still written: tag 18 plus length 0,
    /// two bytes.
    /// </summary>
    private global::CyveZo.Protobuf.LocalizedString name_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.LocalizedString Name {
      get { return name_; }
      set {
        // Unlike the string setters, this accepts null, which clears the submessage.
        name_ = value;
      }
    }

    /// <summary>Field number for the "additional_skeleton_id" field.</summary>
    public const int AdditionalSkeletonIdFieldNumber = 3;
    private string additionalSkeletonId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AdditionalSkeletonId {
      get { return additionalSkeletonId_; }
      set {
        additionalSkeletonId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "hair_ids" field.</summary>
    public const int HairIdsFieldNumber = 4;
    /// <summary>
    /// A tag is the field number times 8 plus the wire type: 4 × 8 + 2 (length-delimited) = 34.
    /// Each string is written as its own tag-length-value entry.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_hairIds_codec
        = pb::FieldCodec.ForString(34);
    /// <summary>
    /// Readonly and never null; callers change the contents through the getter instead of replacing
    /// the list.
    /// </summary>
    private readonly pbc::RepeatedField<string> hairIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> HairIds {
      get { return hairIds_; }
    }

    /// <summary>Field number for the "axis_hint_hair_ids" field.</summary>
    public const int AxisHintHairIdsFieldNumber = 5;
    /// <summary>
    /// 5 × 8 + 2 = 42, again one length-delimited entry per string.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_axisHintHairIds_codec
        = pb::FieldCodec.ForString(42);
    private readonly pbc::RepeatedField<string> axisHintHairIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> AxisHintHairIds {
      get { return axisHintHairIds_; }
    }

    /// <summary>Field number for the "bone_count" field.</summary>
    public const int BoneCountFieldNumber = 6;
    /// <summary>
    /// Written as a varint under tag 48 = 6 × 8 + 0. A negative value takes ten bytes because int32
    /// varints are sign-extended to 64 bits.
    /// </summary>
    private int boneCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BoneCount {
      get { return boneCount_; }
      set {
        boneCount_ = value;
      }
    }

    /// <summary>Field number for the "spring_root_rate" field.</summary>
    public const int SpringRootRateFieldNumber = 7;
    /// <summary>
    /// Floats use wire type 5 (fixed 32-bit), so fields 7 to 10 get tags 61, 69, 77 and 85; for
    /// example 7 × 8 + 5 = 61.
    /// </summary>
    private float springRootRate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float SpringRootRate {
      get { return springRootRate_; }
      set {
        springRootRate_ = value;
      }
    }

    /// <summary>Field number for the "vrm_spring_bone_stiffness" field.</summary>
    public const int VrmSpringBoneStiffnessFieldNumber = 8;
    private float vrmSpringBoneStiffness_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float VrmSpringBoneStiffness {
      get { return vrmSpringBoneStiffness_; }
      set {
        vrmSpringBoneStiffness_ = value;
      }
    }

    /// <summary>Field number for the "vrm_spring_bone_gravity" field.</summary>
    public const int VrmSpringBoneGravityFieldNumber = 9;
    private float vrmSpringBoneGravity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float VrmSpringBoneGravity {
      get { return vrmSpringBoneGravity_; }
      set {
        vrmSpringBoneGravity_ = value;
      }
    }

    /// <summary>Field number for the "vrm_spring_bone_collider_radius" field.</summary>
    public const int VrmSpringBoneColliderRadiusFieldNumber = 10;
    private float vrmSpringBoneColliderRadius_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float VrmSpringBoneColliderRadius {
      get { return vrmSpringBoneColliderRadius_; }
      set {
        vrmSpringBoneColliderRadius_ = value;
      }
    }

    /// <summary>Field number for the "weight_anchor_points" field.</summary>
    public const int WeightAnchorPointsFieldNumber = 11;
    /// <summary>
    /// Tag 90 = 11 × 8 + 2; each Vector3 is a separate length-delimited submessage and is read back
    /// with Vector3.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector3> _repeated_weightAnchorPoints_codec
        = pb::FieldCodec.ForMessage(90, global::CyveZo.Protobuf.Vector3.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> weightAnchorPoints_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector3>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> WeightAnchorPoints {
      get { return weightAnchorPoints_; }
    }

    /// <summary>Field number for the "auto_grouping" field.</summary>
    public const int AutoGroupingFieldNumber = 12;
    /// <summary>
    /// Tag 96 = 12 × 8 + 0; true is encoded as the single varint byte 1, and false is not written
    /// at all.
    /// </summary>
    private bool autoGrouping_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AutoGrouping {
      get { return autoGrouping_; }
      set {
        autoGrouping_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload turns that null into
      // false.
      return Equals(other as HairBoneGroup);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HairBoneGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      // object.Equals handles null on either side, so two absent names compare equal, and absent
      // versus present compares unequal.
      if (!object.Equals(Name, other.Name)) return false;
      if (AdditionalSkeletonId != other.AdditionalSkeletonId) return false;
      // RepeatedField equality compares elements in order, so the same ids in a different order
      // make the messages unequal.
      if(!hairIds_.Equals(other.hairIds_)) return false;
      if(!axisHintHairIds_.Equals(other.axisHintHairIds_)) return false;
      if (BoneCount != other.BoneCount) return false;
      // Floats are compared by their bit patterns rather than with ==, so two NaNs with identical
      // bits are equal and 0.0 differs from -0.0.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(SpringRootRate, other.SpringRootRate)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(VrmSpringBoneStiffness, other.VrmSpringBoneStiffness)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(VrmSpringBoneGravity, other.VrmSpringBoneGravity)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(VrmSpringBoneColliderRadius, other.VrmSpringBoneColliderRadius)) return false;
      if(!weightAnchorPoints_.Equals(other.weightAnchorPoints_)) return false;
      if (AutoGrouping != other.AutoGrouping) return false;
      // Unknown fields count toward equality, so two messages with the same known values still
      // differ if only one carried unrecognised tags.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that WriteTo would write; the repeated
      // fields are mixed in whether they are empty or not.
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (name_ != null) hash ^= Name.GetHashCode();
      if (AdditionalSkeletonId.Length != 0) hash ^= AdditionalSkeletonId.GetHashCode();
      hash ^= hairIds_.GetHashCode();
      hash ^= axisHintHairIds_.GetHashCode();
      if (BoneCount != 0) hash ^= BoneCount.GetHashCode();
      // The bitwise float hash keeps hashing consistent with the bitwise comparison in Equals.
      if (SpringRootRate != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(SpringRootRate);
      if (VrmSpringBoneStiffness != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(VrmSpringBoneStiffness);
      if (VrmSpringBoneGravity != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(VrmSpringBoneGravity);
      if (VrmSpringBoneColliderRadius != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(VrmSpringBoneColliderRadius);
      hash ^= weightAnchorPoints_.GetHashCode();
      if (AutoGrouping != false) hash ^= AutoGrouping.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns JSON text for diagnostics, not the binary encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Fields are written in ascending field-number order, each as a tag followed by its value.
    /// Every field number here is at most 15, so every tag fits in one byte. Preserved unknown
    /// fields come last.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id.Length != 0) {
        // Tag 10 = 1 × 8 + 2; WriteString puts the UTF-8 byte length before the bytes.
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (name_ != null) {
        output.WriteRawTag(18);
        // WriteMessage writes a length prefix and then the submessage bytes.
        output.WriteMessage(Name);
      }
      if (AdditionalSkeletonId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(AdditionalSkeletonId);
      }
      // Writes nothing for an empty list; otherwise it writes one tag-34 entry per string.
      hairIds_.WriteTo(output, _repeated_hairIds_codec);
      axisHintHairIds_.WriteTo(output, _repeated_axisHintHairIds_codec);
      if (BoneCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(BoneCount);
      }
      if (SpringRootRate != 0F) {
        // The float is followed by exactly four little-endian bytes, which is why CalculateSize
        // adds a fixed 1 + 4.
        output.WriteRawTag(61);
        output.WriteFloat(SpringRootRate);
      }
      if (VrmSpringBoneStiffness != 0F) {
        output.WriteRawTag(69);
        output.WriteFloat(VrmSpringBoneStiffness);
      }
      if (VrmSpringBoneGravity != 0F) {
        output.WriteRawTag(77);
        output.WriteFloat(VrmSpringBoneGravity);
      }
      if (VrmSpringBoneColliderRadius != 0F) {
        output.WriteRawTag(85);
        output.WriteFloat(VrmSpringBoneColliderRadius);
      }
      weightAnchorPoints_.WriteTo(output, _repeated_weightAnchorPoints_codec);
      if (AutoGrouping != false) {
        output.WriteRawTag(96);
        output.WriteBool(AutoGrouping);
      }
      // Re-emits the preserved unrecognised fields, so parsing and then writing the message keeps
      // them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must count exactly the bytes WriteTo writes, or length prefixes around this message go wrong
    /// when it is nested. Example: Id "abc" adds 1 tag byte + 1 length byte + 3 = 5, and BoneCount
    /// 300 adds 1 + 2 = 3, for a total of 8.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Id.Length != 0) {
        // ComputeStringSize includes the length prefix as well as the UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (name_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
      }
      if (AdditionalSkeletonId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AdditionalSkeletonId);
      }
      size += hairIds_.CalculateSize(_repeated_hairIds_codec);
      size += axisHintHairIds_.CalculateSize(_repeated_axisHintHairIds_codec);
      if (BoneCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BoneCount);
      }
      if (SpringRootRate != 0F) {
        size += 1 + 4;
      }
      if (VrmSpringBoneStiffness != 0F) {
        size += 1 + 4;
      }
      if (VrmSpringBoneGravity != 0F) {
        size += 1 + 4;
      }
      if (VrmSpringBoneColliderRadius != 0F) {
        size += 1 + 4;
      }
      size += weightAnchorPoints_.CalculateSize(_repeated_weightAnchorPoints_codec);
      if (AutoGrouping != false) {
        // One tag byte plus one varint byte for true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HairBoneGroup other) {
      if (other == null) {
        return;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.name_ != null) {
        // Creates an empty target when needed; an existing name is merged into field by field
        // rather than replaced.
        if (name_ == null) {
          name_ = new global::CyveZo.Protobuf.LocalizedString();
        }
        Name.MergeFrom(other.Name);
      }
      if (other.AdditionalSkeletonId.Length != 0) {
        AdditionalSkeletonId = other.AdditionalSkeletonId;
      }
      // Appends, so merging the same message twice duplicates every id.
      hairIds_.Add(other.hairIds_);
      axisHintHairIds_.Add(other.axisHintHairIds_);
      if (other.BoneCount != 0) {
        BoneCount = other.BoneCount;
      }
      if (other.SpringRootRate != 0F) {
        SpringRootRate = other.SpringRootRate;
      }
      if (other.VrmSpringBoneStiffness != 0F) {
        VrmSpringBoneStiffness = other.VrmSpringBoneStiffness;
      }
      if (other.VrmSpringBoneGravity != 0F) {
        VrmSpringBoneGravity = other.VrmSpringBoneGravity;
      }
      if (other.VrmSpringBoneColliderRadius != 0F) {
        VrmSpringBoneColliderRadius = other.VrmSpringBoneColliderRadius;
      }
      weightAnchorPoints_.Add(other.weightAnchorPoints_);
      if (other.AutoGrouping != false) {
        AutoGrouping = other.AutoGrouping;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Keeps the unrecognised field's bytes instead of discarding them, so WriteTo can emit
            // them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated occurrence of a scalar field overwrites the earlier value, so the last
            // one in the input wins.
            Id = input.ReadString();
            break;
          }
          case 18: {
            if (name_ == null) {
              name_ = new global::CyveZo.Protobuf.LocalizedString();
            }
            // When the field appears more than once, each occurrence is merged into the existing
            // name_ rather than replacing it.
            input.ReadMessage(name_);
            break;
          }
          case 26: {
            AdditionalSkeletonId = input.ReadString();
            break;
          }
          case 34: {
            // Each tag-34 entry adds one string; entries for this field may be scattered through
            // the input, and all are kept in the order read.
            hairIds_.AddEntriesFrom(input, _repeated_hairIds_codec);
            break;
          }
          case 42: {
            axisHintHairIds_.AddEntriesFrom(input, _repeated_axisHintHairIds_codec);
            break;
          }
          case 48: {
            BoneCount = input.ReadInt32();
            break;
          }
          case 61: {
            SpringRootRate = input.ReadFloat();
            break;
          }
          case 69: {
            VrmSpringBoneStiffness = input.ReadFloat();
            break;
          }
          case 77: {
            VrmSpringBoneGravity = input.ReadFloat();
            break;
          }
          case 85: {
            VrmSpringBoneColliderRadius = input.ReadFloat();
            break;
          }
          case 90: {
            // Parses one Vector3 submessage per entry and appends it.
            weightAnchorPoints_.AddEntriesFrom(input, _repeated_weightAnchorPoints_codec);
            break;
          }
          case 96: {
            AutoGrouping = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
