/*
 * Holds four bone-index and weight pairs as a protobuf message and converts them to and from the
 * protobuf wire format. The reflection holder builds the file descriptor once, in its static
 * constructor. The message's Descriptor reads the first message type from that holder, so all
 * reflection on BoneWeight goes through it. For writing, CalculateSize and WriteTo skip every
 * field equal to zero in the same way, so their byte counts agree. For reading, Parser or
 * MergeFrom(CodedInputStream) sets fields by tag and keeps unrecognised tags in _unknownFields, so
 * they are written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from primitives/bone_weight.proto</summary>
  public static partial class BoneWeightReflection {

    #region Descriptor
    /// <summary>File descriptor for primitives/bone_weight.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor assigns this, so it is set whenever Descriptor is read through
    /// this class.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static BoneWeightReflection() {
      // The embedded descriptor bytes are parsed with no dependency descriptors. The names array
      // maps the descriptor's fields, in order, to BoneWeight properties, so it must stay in step
      // with them.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChxwcmltaXRpdmVzL2JvbmVfd2VpZ2h0LnByb3RvEgp2cm9pZF9jb3JlIqQB",
            "CgpCb25lV2VpZ2h0EhMKC2JvbmVfaW5kZXgwGAEgASgFEg8KB3dlaWdodDAY",
            "AiABKAISEwoLYm9uZV9pbmRleDEYAyABKAUSDwoHd2VpZ2h0MRgEIAEoAhIT",
            "Cgtib25lX2luZGV4MhgFIAEoBRIPCgd3ZWlnaHQyGAYgASgCEhMKC2JvbmVf",
            "aW5kZXgzGAcgASgFEg8KB3dlaWdodDMYCCABKAJCEqoCD0N5dmVaby5Qcm90",
            "b2J1ZmIGcHJvdG8z"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BoneWeight), global::CyveZo.Protobuf.BoneWeight.Parser, new[]{ "BoneIndex0", "Weight0", "BoneIndex1", "Weight1", "BoneIndex2", "Weight2", "BoneIndex3", "Weight3" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BoneWeight : pb::IMessage<BoneWeight>
  {
    /// <summary>
    /// Parser creates each message from a fresh instance through this factory and then merges the
    /// input into it, so a parsed message starts with every field at zero.
    /// </summary>
    private static readonly pb::MessageParser<BoneWeight> _parser = new pb::MessageParser<BoneWeight>(() => new BoneWeight());
    /// <summary>
    /// Holds fields read from input whose tags this class does not recognise. It stays null until
    /// one appears. Copying, comparing, hashing, sizing and writing all carry it along with the
    /// known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BoneWeight> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is used because the descriptor registers a single message type, BoneWeight.
      get { return global::CyveZo.Protobuf.BoneWeightReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneWeight() {
      // This is a partial method hook; with no implementation in another part of this partial
      // class, the call does nothing.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneWeight(BoneWeight other) : this() {
      // The fields are value types, so assignment copies them; only the unknown field set needs an
      // explicit clone so the two messages do not share it.
      boneIndex0_ = other.boneIndex0_;
      weight0_ = other.weight0_;
      boneIndex1_ = other.boneIndex1_;
      weight1_ = other.weight1_;
      boneIndex2_ = other.boneIndex2_;
      weight2_ = other.weight2_;
      boneIndex3_ = other.boneIndex3_;
      weight3_ = other.weight3_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneWeight Clone() {
      // The copy constructor does the work, so changing either message afterwards leaves the other
      // untouched.
      return new BoneWeight(this);
    }

    /// <summary>Field number for the "bone_index0" field.</summary>
    public const int BoneIndex0FieldNumber = 1;
    /// <summary>
    /// Zero counts as unset: WriteTo, CalculateSize, GetHashCode and MergeFrom(BoneWeight) all
    /// treat a zero index as absent.
    /// </summary>
    private int boneIndex0_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BoneIndex0 {
      get { return boneIndex0_; }
      set {
        boneIndex0_ = value;
      }
    }

    /// <summary>Field number for the "weight0" field.</summary>
    public const int Weight0FieldNumber = 2;
    /// <summary>
    /// As with the indices, 0F counts as absent when writing, sizing, hashing and merging from
    /// another message.
    /// </summary>
    private float weight0_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Weight0 {
      get { return weight0_; }
      set {
        weight0_ = value;
      }
    }

    /// <summary>Field number for the "bone_index1" field.</summary>
    public const int BoneIndex1FieldNumber = 3;
    private int boneIndex1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BoneIndex1 {
      get { return boneIndex1_; }
      set {
        boneIndex1_ = value;
      }
    }

    /// <summary>Field number for the "weight1" field.</summary>
    public const int Weight1FieldNumber = 4;
    private float weight1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Weight1 {
      get { return weight1_; }
      set {
        weight1_ = value;
      }
    }

    /// <summary>Field number for the "bone_index2" field.</summary>
    public const int BoneIndex2FieldNumber = 5;
    private int boneIndex2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BoneIndex2 {
      get { return boneIndex2_; }
      set {
        boneIndex2_ = value;
      }
    }

    /// <summary>Field number for the "weight2" field.</summary>
    public const int Weight2FieldNumber = 6;
    private float weight2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Weight2 {
      get { return weight2_; }
      set {
        weight2_ = value;
      }
    }

    /// <summary>Field number for the "bone_index3" field.</summary>
    public const int BoneIndex3FieldNumber = 7;
    private int boneIndex3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BoneIndex3 {
      get { return boneIndex3_; }
      set {
        boneIndex3_ = value;
      }
    }

    /// <summary>Field number for the "weight3" field.</summary>
    public const int Weight3FieldNumber = 8;
    private float weight3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Weight3 {
      get { return weight3_; }
      set {
        weight3_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null or non-BoneWeight argument becomes null through the as cast, so it compares
      // unequal.
      return Equals(other as BoneWeight);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BoneWeight other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (BoneIndex0 != other.BoneIndex0) return false;
      // Floats are compared by their bit patterns, not with ==. So two NaNs with the same bits are
      // equal, while 0F and -0F are not.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight0, other.Weight0)) return false;
      if (BoneIndex1 != other.BoneIndex1) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight1, other.Weight1)) return false;
      if (BoneIndex2 != other.BoneIndex2) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight2, other.Weight2)) return false;
      if (BoneIndex3 != other.BoneIndex3) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight3, other.Weight3)) return false;
      // The unknown sets are compared through object.Equals, so two null sets are equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only non-zero fields, so a message with every field zero
      // and no unknown fields hashes to 1.
      int hash = 1;
      if (BoneIndex0 != 0) hash ^= BoneIndex0.GetHashCode();
      if (Weight0 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight0);
      if (BoneIndex1 != 0) hash ^= BoneIndex1.GetHashCode();
      if (Weight1 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight1);
      if (BoneIndex2 != 0) hash ^= BoneIndex2.GetHashCode();
      if (Weight2 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight2);
      if (BoneIndex3 != 0) hash ^= BoneIndex3.GetHashCode();
      if (Weight3 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight3);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as diagnostic JSON; the class's DebuggerDisplay attribute shows this
      // same string.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is preceded by its tag, (field number << 3) | wire type. Tag 8 is field 1 as a
      // varint (1 << 3 | 0), and 21 is field 2 as a fixed 32-bit value (2 << 3 | 5). The same rule
      // gives 24, 37, 40, 53, 56 and 69 for fields 3 to 8.
      if (BoneIndex0 != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(BoneIndex0);
      }
      if (Weight0 != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Weight0);
      }
      if (BoneIndex1 != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(BoneIndex1);
      }
      if (Weight1 != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(Weight1);
      }
      if (BoneIndex2 != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(BoneIndex2);
      }
      if (Weight2 != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(Weight2);
      }
      if (BoneIndex3 != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(BoneIndex3);
      }
      if (Weight3 != 0F) {
        output.WriteRawTag(69);
        output.WriteFloat(Weight3);
      }
      // Unrecognised fields read earlier are written after the known ones, so they survive a read
      // and write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Uses the same zero checks as WriteTo, so the total matches the bytes WriteTo produces.
      int size = 0;
      if (BoneIndex0 != 0) {
        // Adds one tag byte plus the varint length. A BoneIndex0 of 5 gives 1 + 1 = 2 bytes and
        // 300 gives 1 + 2 = 3. A negative index is sign-extended to 10 varint bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BoneIndex0);
      }
      if (Weight0 != 0F) {
        // Adds one tag byte plus four bytes for the fixed-width float, whatever its value.
        size += 1 + 4;
      }
      if (BoneIndex1 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BoneIndex1);
      }
      if (Weight1 != 0F) {
        size += 1 + 4;
      }
      if (BoneIndex2 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BoneIndex2);
      }
      if (Weight2 != 0F) {
        size += 1 + 4;
      }
      if (BoneIndex3 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BoneIndex3);
      }
      if (Weight3 != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BoneWeight other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so a source field of 0 cannot clear a value already here.
      // For example, merging Weight0 = 0 into Weight0 = 0.5 keeps 0.5.
      if (other.BoneIndex0 != 0) {
        BoneIndex0 = other.BoneIndex0;
      }
      if (other.Weight0 != 0F) {
        Weight0 = other.Weight0;
      }
      if (other.BoneIndex1 != 0) {
        BoneIndex1 = other.BoneIndex1;
      }
      if (other.Weight1 != 0F) {
        Weight1 = other.Weight1;
      }
      if (other.BoneIndex2 != 0) {
        BoneIndex2 = other.BoneIndex2;
      }
      if (other.Weight2 != 0F) {
        Weight2 = other.Weight2;
      }
      if (other.BoneIndex3 != 0) {
        BoneIndex3 = other.BoneIndex3;
      }
      if (other.Weight3 != 0F) {
        Weight3 = other.Weight3;
      }
      // Combines the source's unknown fields with this message's own; the result may be a new set,
      // hence the reassignment.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      // A wire type of 4 in the low three bits marks an end group. Returning here hands control
      // back to the reader of the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored rather than dropped, so WriteTo can emit them again.
            // This includes a known field number arriving with a different wire type, since its
            // tag matches no case.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // If a field appears more than once, each occurrence overwrites it, so the last value
            // read wins. Unlike MergeFrom(BoneWeight), a 0 read here is stored.
            BoneIndex0 = input.ReadInt32();
            break;
          }
          case 21: {
            Weight0 = input.ReadFloat();
            break;
          }
          case 24: {
            BoneIndex1 = input.ReadInt32();
            break;
          }
          case 37: {
            Weight1 = input.ReadFloat();
            break;
          }
          case 40: {
            BoneIndex2 = input.ReadInt32();
            break;
          }
          case 53: {
            Weight2 = input.ReadFloat();
            break;
          }
          case 56: {
            BoneIndex3 = input.ReadInt32();
            break;
          }
          case 69: {
            Weight3 = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
