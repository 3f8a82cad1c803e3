/*
 * Defines two protobuf messages, BlendShapeOverride and Base, and a static holder that builds the
 * file descriptor they share from embedded serialized bytes. Base holds a repeated list of
 * PartGroup messages and two string-keyed maps, one to MeshOverride values and one to
 * BlendShapeOverride values. Each message writes only fields that differ from their defaults, each
 * under its wire tag. It parses by looping over tags until the input ends or an end-group tag
 * appears, and keeps unrecognized tags in an unknown field set so they are written back out. Both
 * Descriptor properties index into the holder's MessageTypes list, so the order of the type info
 * entries fixes those indices.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/base/base.proto</summary>
  public static partial class BaseReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/base/base.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property runs the static constructor first, so the descriptor is built once,
      // on first use, and is never null when returned.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The bytes are passed to FromGeneratedCode along with the descriptors of the two files this
    /// one depends on, and one type info entry per message in declaration order. That order puts
    /// BlendShapeOverride at MessageTypes[0] and Base at MessageTypes[1]. Each name array lists the
    /// C# properties that back the fields, in field order.
    /// </summary>
    static BaseReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlzcGVjaWZpY3MvYmFzZS9iYXNlLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNp",
            "ZmljcxolYXNzZXRzL3BhcnRfZ3JvdXAvbWVzaF9vdmVycmlkZS5wcm90bxoq",
            "c3BlY2lmaWNzL2Jhc2UvcGFydF9ncm91cC9wYXJ0X2dyb3VwLnByb3RvInkK",
            "EkJsZW5kU2hhcGVPdmVycmlkZRIcChRwYXJ0X2dyb3VwX21lcmdlX2tleRgB",
            "IAEoCRIWCg5wYXJ0X21lcmdlX2tleRgCIAEoCRIeChZibGVuZF9zaGFwZV9j",
            "b21wYXRfa2V5GAMgASgJEg0KBXZhbHVlGAQgASgCIo0DCgRCYXNlEjQKC3Bh",
            "cnRfZ3JvdXBzGAEgAygLMh8udnJvaWRfY29yZS5zcGVjaWZpY3MuUGFydEdy",
            "b3VwEkUKDm1lc2hfb3ZlcnJpZGVzGAIgAygLMi0udnJvaWRfY29yZS5zcGVj",
            "aWZpY3MuQmFzZS5NZXNoT3ZlcnJpZGVzRW50cnkSUgoVYmxlbmRfc2hhcGVf",
            "b3ZlcnJpZGVzGAMgAygLMjMudnJvaWRfY29yZS5zcGVjaWZpY3MuQmFzZS5C",
            "bGVuZFNoYXBlT3ZlcnJpZGVzRW50cnkaTgoSTWVzaE92ZXJyaWRlc0VudHJ5",
            "EgsKA2tleRgBIAEoCRInCgV2YWx1ZRgCIAEoCzIYLnZyb2lkX2NvcmUuTWVz",
            "aE92ZXJyaWRlOgI4ARpkChhCbGVuZFNoYXBlT3ZlcnJpZGVzRW50cnkSCwoD",
            "a2V5GAEgASgJEjcKBXZhbHVlGAIgASgLMigudnJvaWRfY29yZS5zcGVjaWZp",
            "Y3MuQmxlbmRTaGFwZU92ZXJyaWRlOgI4AUIcqgIZQ3l2ZVpvLlByb3RvYnVm",
            "LlNwZWNpZmljc2IGcHJvdG8z"));
      // The dependency descriptors are read here, which builds them before this one, so references
      // to PartGroup and MeshOverride can resolve. Base's entry ends with two nulls, one per
      // nested type that has no CLR class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.MeshOverrideReflection.Descriptor, global::CyveZo.Protobuf.Specifics.PartGroupReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BlendShapeOverride), global::CyveZo.Protobuf.Specifics.BlendShapeOverride.Parser, new[]{ "PartGroupMergeKey", "PartMergeKey", "BlendShapeCompatKey", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Base), global::CyveZo.Protobuf.Specifics.Base.Parser, new[]{ "PartGroups", "MeshOverrides", "BlendShapeOverrides" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, })
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlendShapeOverride : pb::IMessage<BlendShapeOverride>
  {
    /// <summary>
    /// The factory creates an empty instance, which the parser then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<BlendShapeOverride> _parser = new pb::MessageParser<BlendShapeOverride>(() => new BlendShapeOverride());
    /// <summary>
    /// Stays null until an unrecognized tag is parsed or merged in, so every use below checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BlendShapeOverride> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches this type's position in the type info array built by BaseReflection.
      get { return global::CyveZo.Protobuf.Specifics.BaseReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeOverride() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeOverride(BlendShapeOverride other) : this() {
      partGroupMergeKey_ = other.partGroupMergeKey_;
      partMergeKey_ = other.partMergeKey_;
      blendShapeCompatKey_ = other.blendShapeCompatKey_;
      value_ = other.value_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeOverride Clone() {
      return new BlendShapeOverride(this);
    }

    /// <summary>Field number for the "part_group_merge_key" field.</summary>
    public const int PartGroupMergeKeyFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string and can never become null, because the setter rejects null. An
    /// empty value counts as unset and is skipped by WriteTo, CalculateSize, MergeFrom and
    /// GetHashCode.
    /// </summary>
    private string partGroupMergeKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PartGroupMergeKey {
      get { return partGroupMergeKey_; }
      set {
        // CheckNotNull throws ArgumentNullException on null. This keeps the invariant that the
        // Length checks elsewhere depend on.
        partGroupMergeKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "part_merge_key" field.</summary>
    public const int PartMergeKeyFieldNumber = 2;
    private string partMergeKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PartMergeKey {
      get { return partMergeKey_; }
      set {
        partMergeKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "blend_shape_compat_key" field.</summary>
    public const int BlendShapeCompatKeyFieldNumber = 3;
    private string blendShapeCompatKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BlendShapeCompatKey {
      get { return blendShapeCompatKey_; }
      set {
        blendShapeCompatKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 4;
    /// <summary>
    /// Defaults to 0, and 0 is treated as absent when writing, sizing, merging and hashing.
    /// </summary>
    private float value_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeOverride);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BlendShapeOverride other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String == compares ordinally, so keys that differ only in case make the messages unequal.
      if (PartGroupMergeKey != other.PartGroupMergeKey) return false;
      if (PartMergeKey != other.PartMergeKey) return false;
      if (BlendShapeCompatKey != other.BlendShapeCompatKey) return false;
      // Compares the float's bit patterns rather than using ==. So 0f and -0f are unequal here,
      // while two NaNs with identical bits are equal.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Value, other.Value)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are not at their default, so an empty message
      // always hashes to 1.
      int hash = 1;
      if (PartGroupMergeKey.Length != 0) hash ^= PartGroupMergeKey.GetHashCode();
      if (PartMergeKey.Length != 0) hash ^= PartMergeKey.GetHashCode();
      if (BlendShapeCompatKey.Length != 0) hash ^= BlendShapeCompatKey.GetHashCode();
      if (Value != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Value);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Each tag is the field number shifted left by three, ORed with the wire type. Field 1 as
    /// length-delimited (type 2) gives 8+2=10, field 2 gives 18, field 3 gives 26, and field 4 as
    /// fixed32 (type 5) gives 32+5=37. Fields go out in number order, followed by any unknown
    /// fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PartGroupMergeKey.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(PartGroupMergeKey);
      }
      if (PartMergeKey.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(PartMergeKey);
      }
      if (BlendShapeCompatKey.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(BlendShapeCompatKey);
      }
      if (Value != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(Value);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PartGroupMergeKey.Length != 0) {
        // Every tag here is below 128, so it takes one varint byte. ComputeStringSize adds the
        // length prefix and the UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PartGroupMergeKey);
      }
      if (PartMergeKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PartMergeKey);
      }
      if (BlendShapeCompatKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BlendShapeCompatKey);
      }
      if (Value != 0F) {
        // One tag byte plus four bytes for the fixed32 float.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Only the non-default fields of other overwrite this instance, so merging an empty message
    /// changes nothing. Passing null is a no-op.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BlendShapeOverride other) {
      if (other == null) {
        return;
      }
      if (other.PartGroupMergeKey.Length != 0) {
        PartGroupMergeKey = other.PartGroupMergeKey;
      }
      if (other.PartMergeKey.Length != 0) {
        PartMergeKey = other.PartMergeKey;
      }
      if (other.BlendShapeCompatKey.Length != 0) {
        BlendShapeCompatKey = other.BlendShapeCompatKey;
      }
      if (other.Value != 0F) {
        Value = other.Value;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits are the wire type, and 4 marks the end of a group. It ends parsing when
      // this message is embedded as a group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag that is not matched exactly lands here, including a known field number with
            // an unexpected wire type. For example, field 4 sent as a varint (tag 32) is kept as
            // an unknown field, and Value stays unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            PartGroupMergeKey = input.ReadString();
            break;
          }
          case 18: {
            PartMergeKey = input.ReadString();
            break;
          }
          case 26: {
            BlendShapeCompatKey = input.ReadString();
            break;
          }
          case 37: {
            Value = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Base : pb::IMessage<Base>
  {
    /// <summary>
    /// Same factory pattern as BlendShapeOverride: an empty Base filled by MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<Base> _parser = new pb::MessageParser<Base>(() => new Base());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Base> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches Base's position, second in the type info array.
      get { return global::CyveZo.Protobuf.Specifics.BaseReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Base() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Base(Base other) : this() {
      // Each collection is replaced with the result of its own Clone, so the new instance never
      // holds the same collection object as other.
      partGroups_ = other.partGroups_.Clone();
      meshOverrides_ = other.meshOverrides_.Clone();
      blendShapeOverrides_ = other.blendShapeOverrides_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Base Clone() {
      return new Base(this);
    }

    /// <summary>Field number for the "part_groups" field.</summary>
    public const int PartGroupsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1, length-delimited. Each PartGroup is written and read as one embedded
    /// message under that tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.PartGroup> _repeated_partGroups_codec
        = pb::FieldCodec.ForMessage(10, global::CyveZo.Protobuf.Specifics.PartGroup.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers can change the contents but cannot
    /// replace the list or set it to null.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.PartGroup> partGroups_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.PartGroup>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.PartGroup> PartGroups {
      get { return partGroups_; }
    }

    /// <summary>Field number for the "mesh_overrides" field.</summary>
    public const int MeshOverridesFieldNumber = 2;
    /// <summary>
    /// Inside each map entry, the key uses tag 10 (entry field 1, defaulting to "") and the value
    /// uses tag 18 (entry field 2). The final 18 is the tag of the map itself, field 2 of Base.
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.MeshOverride>.Codec _map_meshOverrides_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.MeshOverride>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.MeshOverride.Parser), 18);
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.MeshOverride> meshOverrides_ = new pbc::MapField<string, global::CyveZo.Protobuf.MeshOverride>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::CyveZo.Protobuf.MeshOverride> MeshOverrides {
      get { return meshOverrides_; }
    }

    /// <summary>Field number for the "blend_shape_overrides" field.</summary>
    public const int BlendShapeOverridesFieldNumber = 3;
    /// <summary>
    /// Same entry layout as the mesh map, but the map itself uses tag 26, field 3 of Base.
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.BlendShapeOverride>.Codec _map_blendShapeOverrides_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.BlendShapeOverride>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.BlendShapeOverride.Parser), 26);
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.BlendShapeOverride> blendShapeOverrides_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.BlendShapeOverride>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.BlendShapeOverride> BlendShapeOverrides {
      get { return blendShapeOverrides_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Base);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Base other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The repeated field compares elements in order, so the same PartGroups in a different order
      // make the messages unequal.
      if(!partGroups_.Equals(other.partGroups_)) return false;
      if (!MeshOverrides.Equals(other.MeshOverrides)) return false;
      if (!BlendShapeOverrides.Equals(other.BlendShapeOverrides)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The collections are hashed without any default check, unlike the scalar fields of
      // BlendShapeOverride.
      hash ^= partGroups_.GetHashCode();
      hash ^= MeshOverrides.GetHashCode();
      hash ^= BlendShapeOverrides.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes field 1, then 2, then 3, each element or entry under its codec's tag, followed by
      // unknown fields. The order matches CalculateSize.
      partGroups_.WriteTo(output, _repeated_partGroups_codec);
      meshOverrides_.WriteTo(output, _map_meshOverrides_codec);
      blendShapeOverrides_.WriteTo(output, _map_blendShapeOverrides_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each collection sums the tag and length bytes of every element it holds, using the same
      // codecs as WriteTo so the sizes agree.
      size += partGroups_.CalculateSize(_repeated_partGroups_codec);
      size += meshOverrides_.CalculateSize(_map_meshOverrides_codec);
      size += blendShapeOverrides_.CalculateSize(_map_blendShapeOverrides_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Base other) {
      if (other == null) {
        return;
      }
      // PartGroups are appended after the existing ones. For the maps, entries from other
      // overwrite entries that share a key.
      partGroups_.Add(other.partGroups_);
      meshOverrides_.MergeFrom(other.meshOverrides_);
      blendShapeOverrides_.MergeFrom(other.blendShapeOverrides_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each occurrence of tag 10 adds one PartGroup, so occurrences spread through the
            // input accumulate in the order read.
            partGroups_.AddEntriesFrom(input, _repeated_partGroups_codec);
            break;
          }
          case 18: {
            // Each occurrence of tag 18 is one map entry. When a key repeats in the input, the
            // entry read last wins.
            meshOverrides_.AddEntriesFrom(input, _map_meshOverrides_codec);
            break;
          }
          case 26: {
            // Handled the same way as the mesh map, but for tag 26, with BlendShapeOverride
            // values.
            blendShapeOverrides_.AddEntriesFrom(input, _map_blendShapeOverrides_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
