/*
 * Defines the PartGroup protobuf message and a static holder for its file descriptor, which is
 * built from an embedded serialized descriptor plus the descriptors of its dependencies. PartGroup
 * reads wire data in MergeFrom(CodedInputStream), writes it in WriteTo and sizes it in
 * CalculateSize. These three must agree on the same tags, each being field number times 8 plus
 * wire type, and on which fields are skipped at their default values. Parser and Descriptor tie
 * the class to that reflection data. Clone, Equals, GetHashCode and MergeFrom(PartGroup) all walk
 * the same field list in field-number order.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/part_group/part_group.proto</summary>
  public static partial class PartGroupReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/part_group/part_group.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor runs before this getter can return, so the value is already
      // assigned here.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once in the static constructor and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, the first time the type is touched; any exception thrown here surfaces as a
    /// TypeInitializationException on this and every later access.
    /// </summary>
    static PartGroupReflection() {
      // The concatenated text is a base64 serialized descriptor, so any edit to it must keep the
      // decoded bytes a valid descriptor that matches the PartGroup members below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJhc3NldHMvcGFydF9ncm91cC9wYXJ0X2dyb3VwLnByb3RvEgp2cm9pZF9j",
            "b3JlGh5nb29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aE2Fzc2V0cy9o",
            "ZWFkZXIucHJvdG8aIXByaW1pdGl2ZXMvbG9jYWxpemVkX3N0cmluZy5wcm90",
            "bxopYXNzZXRzL3BhcnRfZ3JvdXAvcGFydF9zdWJfY2F0ZWdvcnkucHJvdG8a",
            "JWFzc2V0cy9wYXJ0X2dyb3VwL21lc2hfb3ZlcnJpZGUucHJvdG8i1wIKCVBh",
            "cnRHcm91cBItCgxhc3NldF9oZWFkZXIYASABKAsyFy52cm9pZF9jb3JlLkFz",
            "c2V0SGVhZGVyEikKBG5hbWUYAiABKAsyGy52cm9pZF9jb3JlLkxvY2FsaXpl",
            "ZFN0cmluZxIRCglwcmVzZXRfaWQYAyABKAkSDgoGZWRpdGVkGAQgASgIEiAK",
            "GHBhcnRfZ3JvdXBfZGVmaW5pdGlvbl9pZBgFIAEoCRIQCghwYXJ0X2lkcxgG",
            "IAMoCRI2ChFwYXJ0X3N1Yl9jYXRlZ29yeRgHIAEoDjIbLnZyb2lkX2NvcmUu",
            "UGFydFN1YkNhdGVnb3J5EjAKDm1lc2hfb3ZlcnJpZGVzGAggAygLMhgudnJv",
            "aWRfY29yZS5NZXNoT3ZlcnJpZGUSLwoJbWVyZ2Vfa2V5GAkgASgLMhwuZ29v",
            "Z2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlQhKqAg9DeXZlWm8uUHJvdG9idWZi",
            "BnByb3RvMw=="));
      // The dependency descriptors must be ready before this one is built. The property-name list
      // must follow field numbers 1 to 9 so that reflection lines up with the accessors.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.PartSubCategoryReflection.Descriptor, global::CyveZo.Protobuf.MeshOverrideReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.PartGroup), global::CyveZo.Protobuf.PartGroup.Parser, new[]{ "AssetHeader", "Name", "PresetId", "Edited", "PartGroupDefinitionId", "PartIds", "PartSubCategory", "MeshOverrides", "MergeKey" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartGroup : pb::IMessage<PartGroup>
  {
    /// <summary>
    /// The parser creates an empty instance through the default constructor and then fills it
    /// through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<PartGroup> _parser = new pb::MessageParser<PartGroup>(() => new PartGroup());
    /// <summary>
    /// Holds fields whose tags this class does not recognize; it stays null until one is read, and
    /// every method checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PartGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // PartGroup is the only message registered in the descriptor above, so it sits at index 0.
      get { return global::CyveZo.Protobuf.PartGroupReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartGroup() {
      // Every constructor reaches this call, including the copy constructor through this().
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartGroup(PartGroup other) : this() {
      // Nested messages are deep-copied through Clone, and a null source stays null so the copy
      // keeps the field absent.
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      name_ = other.name_ != null ? other.name_.Clone() : null;
      // Strings, the bool and the enum are immutable values, so plain assignment gives an
      // independent copy.
      presetId_ = other.presetId_;
      edited_ = other.edited_;
      partGroupDefinitionId_ = other.partGroupDefinitionId_;
      // The readonly lists can be replaced here because this is a constructor. Clone makes a new
      // list, so adding to the copy leaves the source list unchanged.
      partIds_ = other.partIds_.Clone();
      partSubCategory_ = other.partSubCategory_;
      meshOverrides_ = other.meshOverrides_.Clone();
      // Assigned through the property; null stays null so the copy still reports the wrapper as
      // absent.
      MergeKey = other.MergeKey;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartGroup Clone() {
      return new PartGroup(this);
    }

    /// <summary>Field number for the "asset_header" field.</summary>
    public const int AssetHeaderFieldNumber = 1;
    private global::CyveZo.Protobuf.AssetHeader assetHeader_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.AssetHeader AssetHeader {
      get { return assetHeader_; }
      set {
        assetHeader_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private global::CyveZo.Protobuf.LocalizedString name_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.LocalizedString Name {
      get { return name_; }
      set {
        name_ = value;
      }
    }

    /// <summary>Field number for the "preset_id" field.</summary>
    public const int PresetIdFieldNumber = 3;
    /// <summary>
    /// Starts as "" and the setter rejects null through CheckNotNull, so "" is the proto3 "not set"
    /// value and is never written.
    /// </summary>
    private string presetId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PresetId {
      get { return presetId_; }
      set {
        presetId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "edited" field.</summary>
    public const int EditedFieldNumber = 4;
    /// <summary>
    /// The default false is never written, so a parsed message cannot tell false apart from absent.
    /// </summary>
    private bool edited_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Edited {
      get { return edited_; }
      set {
        edited_ = value;
      }
    }

    /// <summary>Field number for the "part_group_definition_id" field.</summary>
    public const int PartGroupDefinitionIdFieldNumber = 5;
    private string partGroupDefinitionId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PartGroupDefinitionId {
      get { return partGroupDefinitionId_; }
      set {
        partGroupDefinitionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "part_ids" field.</summary>
    public const int PartIdsFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 with wire type 2: 6*8+2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_partIds_codec
        = pb::FieldCodec.ForString(50);
    private readonly pbc::RepeatedField<string> partIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> PartIds {
      get { return partIds_; }
    }

    /// <summary>Field number for the "part_sub_category" field.</summary>
    public const int PartSubCategoryFieldNumber = 7;
    /// <summary>
    /// Body is the default value. It is not written and not hashed, and MergeFrom never lets it
    /// overwrite another value.
    /// </summary>
    private global::CyveZo.Protobuf.PartSubCategory partSubCategory_ = global::CyveZo.Protobuf.PartSubCategory.Body;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.PartSubCategory PartSubCategory {
      get { return partSubCategory_; }
      set {
        partSubCategory_ = value;
      }
    }

    /// <summary>Field number for the "mesh_overrides" field.</summary>
    public const int MeshOverridesFieldNumber = 8;
    /// <summary>
    /// Tag 66 is field 8, length-delimited; each element is parsed with MeshOverride.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MeshOverride> _repeated_meshOverrides_codec
        = pb::FieldCodec.ForMessage(66, global::CyveZo.Protobuf.MeshOverride.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MeshOverride> meshOverrides_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MeshOverride>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.MeshOverride> MeshOverrides {
      get { return meshOverrides_; }
    }

    /// <summary>Field number for the "merge_key" field.</summary>
    public const int MergeKeyFieldNumber = 9;
    /// <summary>
    /// ForClassWrapper stores the string as a google.protobuf.StringValue under tag 74 (9*8+2), so
    /// null (absent) and "" (present but empty) are told apart on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_mergeKey_codec = pb::FieldCodec.ForClassWrapper<string>(74);
    /// <summary>
    /// Has no default: null marks the field absent, and the setter accepts null.
    /// </summary>
    private string mergeKey_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MergeKey {
      get { return mergeKey_; }
      set {
        mergeKey_ = value;
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PartGroup);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PartGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Nested messages compare through object.Equals, so two nulls match, but null against a
      // value does not.
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (!object.Equals(Name, other.Name)) return false;
      if (PresetId != other.PresetId) return false;
      if (Edited != other.Edited) return false;
      if (PartGroupDefinitionId != other.PartGroupDefinitionId) return false;
      // List equality checks the count and then each element in order.
      if(!partIds_.Equals(other.partIds_)) return false;
      if (PartSubCategory != other.PartSubCategory) return false;
      if(!meshOverrides_.Equals(other.meshOverrides_)) return false;
      // A plain string comparison, so null and "" differ, matching the absent/present split of the
      // wrapper.
      if (MergeKey != other.MergeKey) return false;
      // Unknown fields also take part, so two groups that differ only in unread data are not
      // equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starting at 1 and XOR-ing in only non-default fields keeps the hash equal for any two
      // messages that Equals treats as equal.
      int hash = 1;
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      if (name_ != null) hash ^= Name.GetHashCode();
      if (PresetId.Length != 0) hash ^= PresetId.GetHashCode();
      if (Edited != false) hash ^= Edited.GetHashCode();
      if (PartGroupDefinitionId.Length != 0) hash ^= PartGroupDefinitionId.GetHashCode();
      hash ^= partIds_.GetHashCode();
      if (PartSubCategory != global::CyveZo.Protobuf.PartSubCategory.Body) hash ^= PartSubCategory.GetHashCode();
      hash ^= meshOverrides_.GetHashCode();
      if (mergeKey_ != null) hash ^= MergeKey.GetHashCode();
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
      // Fields are written in field-number order. Null messages, empty strings, false, Body and a
      // null wrapper are left out, and every raw tag must match a case label in
      // MergeFrom(CodedInputStream).
      if (assetHeader_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(AssetHeader);
      }
      if (name_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Name);
      }
      if (PresetId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(PresetId);
      }
      if (Edited != false) {
        // Tag 32 is field 4 with wire type 0 (varint): 4*8+0.
        output.WriteRawTag(32);
        output.WriteBool(Edited);
      }
      if (PartGroupDefinitionId.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(PartGroupDefinitionId);
      }
      // An empty list writes nothing; otherwise each string goes out with its own tag 50.
      partIds_.WriteTo(output, _repeated_partIds_codec);
      if (PartSubCategory != global::CyveZo.Protobuf.PartSubCategory.Body) {
        // Tag 56 is field 7 as a varint. The numeric value is written, so a number outside the
        // declared members still round-trips.
        output.WriteRawTag(56);
        output.WriteEnum((int) PartSubCategory);
      }
      meshOverrides_.WriteTo(output, _repeated_meshOverrides_codec);
      if (mergeKey_ != null) {
        _single_mergeKey_codec.WriteTagAndValue(output, MergeKey);
      }
      // Unknown fields are written last, so data from fields not declared here survives a
      // read-then-write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo exactly. Each leading 1 is the single tag byte, since every tag here
      // is below 128.
      int size = 0;
      if (assetHeader_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
      }
      if (name_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
      }
      if (PresetId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PresetId);
      }
      if (Edited != false) {
        // One tag byte plus one byte for the bool varint.
        size += 1 + 1;
      }
      if (PartGroupDefinitionId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PartGroupDefinitionId);
      }
      size += partIds_.CalculateSize(_repeated_partIds_codec);
      if (PartSubCategory != global::CyveZo.Protobuf.PartSubCategory.Body) {
        // ComputeEnumSize gives the varint length; a negative value takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) PartSubCategory);
      }
      size += meshOverrides_.CalculateSize(_repeated_meshOverrides_codec);
      if (mergeKey_ != null) {
        size += _single_mergeKey_codec.CalculateSizeWithTag(MergeKey);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PartGroup other) {
      if (other == null) {
        return;
      }
      // Nested messages merge field by field into an existing instance rather than being replaced;
      // one is created first when this side has none.
      if (other.assetHeader_ != null) {
        if (assetHeader_ == null) {
          AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      if (other.name_ != null) {
        if (name_ == null) {
          Name = new global::CyveZo.Protobuf.LocalizedString();
        }
        Name.MergeFrom(other.Name);
      }
      // Scalars take the value from other only when it is non-default, so merging can never reset
      // PresetId to "", Edited to false or PartSubCategory to Body.
      if (other.PresetId.Length != 0) {
        PresetId = other.PresetId;
      }
      if (other.Edited != false) {
        Edited = other.Edited;
      }
      if (other.PartGroupDefinitionId.Length != 0) {
        PartGroupDefinitionId = other.PartGroupDefinitionId;
      }
      // Lists are appended rather than replaced, so merging the same source twice duplicates its
      // entries.
      partIds_.Add(other.partIds_);
      if (other.PartSubCategory != global::CyveZo.Protobuf.PartSubCategory.Body) {
        PartSubCategory = other.PartSubCategory;
      }
      meshOverrides_.Add(other.meshOverrides_);
      if (other.mergeKey_ != null) {
        // An empty wrapper string from other marks presence but replaces the value only when this
        // side has none. For example, this "a" merged with other "" stays "a", while null merged
        // with "" becomes "".
        if (mergeKey_ == null || other.MergeKey != "") {
          MergeKey = other.MergeKey;
        }
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 closes a group. Returning here lets a caller that reads this message as a
      // group stop at its end tag instead of storing the tag as an unknown field.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags not listed below are kept in _unknownFields rather than dropped. This includes
            // a known field number sent with an unexpected wire type, such as field 4 as tag 34.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated occurrence of field 1 merges into the existing header instead of
            // replacing it.
            if (assetHeader_ == null) {
              AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(AssetHeader);
            break;
          }
          case 18: {
            if (name_ == null) {
              Name = new global::CyveZo.Protobuf.LocalizedString();
            }
            input.ReadMessage(Name);
            break;
          }
          case 26: {
            // When a scalar field appears more than once, the last value read wins.
            PresetId = input.ReadString();
            break;
          }
          case 32: {
            Edited = input.ReadBool();
            break;
          }
          case 42: {
            PartGroupDefinitionId = input.ReadString();
            break;
          }
          case 50: {
            partIds_.AddEntriesFrom(input, _repeated_partIds_codec);
            break;
          }
          case 56: {
            // The number read is cast without a range check, so values outside the declared
            // members are kept as they are.
            PartSubCategory = (global::CyveZo.Protobuf.PartSubCategory) input.ReadEnum();
            break;
          }
          case 66: {
            meshOverrides_.AddEntriesFrom(input, _repeated_meshOverrides_codec);
            break;
          }
          case 74: {
            string value = _single_mergeKey_codec.Read(input);
            // Same rule as MergeFrom(PartGroup): an empty wrapper sets MergeKey only while it is
            // still null.
            if (mergeKey_ == null || value != "") {
              MergeKey = value;
            }
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
