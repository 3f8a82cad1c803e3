/*
 * Defines a protobuf message made of an optional nested AssetHeader, one string and four repeated
 * string lists, plus a static holder that builds the schema descriptor the message reports. The
 * holder's static constructor decodes the embedded schema, links it to the header schema's
 * descriptor, and binds the message type to its parser and property names. Instances are filled by
 * either MergeFrom overload, sized by CalculateSize and written by WriteTo. These three must agree
 * on tags and on which default values are skipped. Fields that no case recognises are kept in
 * _unknownFields so that WriteTo emits them again.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/part_group_definition/part_group_definition.proto</summary>
  public static partial class PartGroupDefinitionReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/part_group_definition/part_group_definition.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first access to Descriptor. HeaderReflection.Descriptor is read here
    /// as a dependency, so that schema has to be buildable first.
    /// </summary>
    static PartGroupDefinitionReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cjhhc3NldHMvcGFydF9ncm91cF9kZWZpbml0aW9uL3BhcnRfZ3JvdXBfZGVm",
            "aW5pdGlvbi5wcm90bxIKdnJvaWRfY29yZRoTYXNzZXRzL2hlYWRlci5wcm90",
            "byLmAQoTUGFydEdyb3VwRGVmaW5pdGlvbhItCgxhc3NldF9oZWFkZXIYASAB",
            "KAsyFy52cm9pZF9jb3JlLkFzc2V0SGVhZGVyEhgKEGNvbXBhdGliaWxpdHlf",
            "aWQYAiABKAkSHQoVcGFydF9ncm91cF9jYXRlZ29yaWVzGAMgAygJEh8KF2Fk",
            "ZGl0aW9uYWxfc2tlbGV0b25faWRzGAQgAygJEi4KJmFkZGl0aW9uYWxfYm9u",
            "ZV90cmFuc2Zvcm1fcG9zZV9zZXRfaWRzGAUgAygJEhYKDmF0dGFjaG1lbnRf",
            "aWRzGAYgAygJQhKqAg9DeXZlWm8uUHJvdG9idWZiBnByb3RvMw=="));
      // The six property names must follow the schema's field order and match the C# property
      // names exactly, or reflection and JSON formatting cannot bind the fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.PartGroupDefinition), global::CyveZo.Protobuf.PartGroupDefinition.Parser, new[]{ "AssetHeader", "CompatibilityId", "PartGroupCategories", "AdditionalSkeletonIds", "AdditionalBoneTransformPoseSetIds", "AttachmentIds" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PartGroupDefinition : pb::IMessage<PartGroupDefinition>
  {
    /// <summary>
    /// One parser is shared by all callers, and its factory lambda creates a fresh instance for
    /// each parse.
    /// </summary>
    private static readonly pb::MessageParser<PartGroupDefinition> _parser = new pb::MessageParser<PartGroupDefinition>(() => new PartGroupDefinition());
    /// <summary>
    /// Stays null until a field with no matching case is read or merged in, which is why every use
    /// checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PartGroupDefinition> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the only message type registered by the holder's static constructor.
      get { return global::CyveZo.Protobuf.PartGroupDefinitionReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartGroupDefinition() {
      OnConstruction();
    }

    /// <summary>
    /// A partial method with no implementation, so the call in the constructor is removed by the C#
    /// compiler unless another part supplies a body.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartGroupDefinition(PartGroupDefinition other) : this() {
      // Deep copy: the header and each list are cloned, so adding to the copy's lists or editing
      // its header leaves the source unchanged. Strings are immutable and can be shared.
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      compatibilityId_ = other.compatibilityId_;
      partGroupCategories_ = other.partGroupCategories_.Clone();
      additionalSkeletonIds_ = other.additionalSkeletonIds_.Clone();
      additionalBoneTransformPoseSetIds_ = other.additionalBoneTransformPoseSetIds_.Clone();
      attachmentIds_ = other.attachmentIds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartGroupDefinition Clone() {
      return new PartGroupDefinition(this);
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

    /// <summary>Field number for the "compatibility_id" field.</summary>
    public const int CompatibilityIdFieldNumber = 2;
    private string compatibilityId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CompatibilityId {
      get { return compatibilityId_; }
      set {
        // Null is rejected; "no id" is the empty string, which is also what a parsed message holds
        // when field 2 is absent.
        compatibilityId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "part_group_categories" field.</summary>
    public const int PartGroupCategoriesFieldNumber = 3;
    /// <summary>
    /// 26 = (field 3 &lt;&lt; 3) | wire type 2 (length-delimited). The codec writes each element
    /// with its own tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_partGroupCategories_codec
        = pb::FieldCodec.ForString(26);
    private readonly pbc::RepeatedField<string> partGroupCategories_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> PartGroupCategories {
      get { return partGroupCategories_; }
    }

    /// <summary>Field number for the "additional_skeleton_ids" field.</summary>
    public const int AdditionalSkeletonIdsFieldNumber = 4;
    /// <summary>
    /// 34 = (4 &lt;&lt; 3) | 2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_additionalSkeletonIds_codec
        = pb::FieldCodec.ForString(34);
    private readonly pbc::RepeatedField<string> additionalSkeletonIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> AdditionalSkeletonIds {
      get { return additionalSkeletonIds_; }
    }

    /// <summary>Field number for the "additional_bone_transform_pose_set_ids" field.</summary>
    public const int AdditionalBoneTransformPoseSetIdsFieldNumber = 5;
    /// <summary>
    /// 42 = (5 &lt;&lt; 3) | 2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_additionalBoneTransformPoseSetIds_codec
        = pb::FieldCodec.ForString(42);
    private readonly pbc::RepeatedField<string> additionalBoneTransformPoseSetIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> AdditionalBoneTransformPoseSetIds {
      get { return additionalBoneTransformPoseSetIds_; }
    }

    /// <summary>Field number for the "attachment_ids" field.</summary>
    public const int AttachmentIdsFieldNumber = 6;
    /// <summary>
    /// 50 = (6 &lt;&lt; 3) | 2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_attachmentIds_codec
        = pb::FieldCodec.ForString(50);
    private readonly pbc::RepeatedField<string> attachmentIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> AttachmentIds {
      get { return attachmentIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PartGroupDefinition);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PartGroupDefinition other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The header is compared through its own Equals, and two null headers count as equal. The
      // strings are compared ordinally, and the lists element by element.
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (CompatibilityId != other.CompatibilityId) return false;
      if(!partGroupCategories_.Equals(other.partGroupCategories_)) return false;
      if(!additionalSkeletonIds_.Equals(other.additionalSkeletonIds_)) return false;
      if(!additionalBoneTransformPoseSetIds_.Equals(other.additionalBoneTransformPoseSetIds_)) return false;
      if(!attachmentIds_.Equals(other.attachmentIds_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A null header and an empty id are skipped, matching WriteTo's rule that defaults carry no
      // data. The lists are always mixed in.
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      if (CompatibilityId.Length != 0) hash ^= CompatibilityId.GetHashCode();
      hash ^= partGroupCategories_.GetHashCode();
      hash ^= additionalSkeletonIds_.GetHashCode();
      hash ^= additionalBoneTransformPoseSetIds_.GetHashCode();
      hash ^= attachmentIds_.GetHashCode();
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
      if (assetHeader_ != null) {
        // 10 = (1 << 3) | 2. A header that is present but all-default is still written as a
        // zero-length message, so "set" survives a round trip.
        output.WriteRawTag(10);
        output.WriteMessage(AssetHeader);
      }
      // An empty id writes nothing, so after a round trip an empty id cannot be told apart from an
      // absent one.
      if (CompatibilityId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(CompatibilityId);
      }
      // Each element is written with its own tag, in list order. An empty list writes nothing.
      partGroupCategories_.WriteTo(output, _repeated_partGroupCategories_codec);
      additionalSkeletonIds_.WriteTo(output, _repeated_additionalSkeletonIds_codec);
      additionalBoneTransformPoseSetIds_.WriteTo(output, _repeated_additionalBoneTransformPoseSetIds_codec);
      attachmentIds_.WriteTo(output, _repeated_attachmentIds_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (assetHeader_ != null) {
        // One byte for the tag, plus the nested size and its length prefix. This must agree with
        // WriteTo, or a buffer sized from it will not match the bytes written.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
      }
      if (CompatibilityId.Length != 0) {
        // 1 tag byte + 1 length byte + UTF-8 bytes; for "ab" that is 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CompatibilityId);
      }
      // Each element costs a tag byte, a length prefix and its bytes, so ["x", "yz"] adds (1+1+1)
      // + (1+1+2) = 7.
      size += partGroupCategories_.CalculateSize(_repeated_partGroupCategories_codec);
      size += additionalSkeletonIds_.CalculateSize(_repeated_additionalSkeletonIds_codec);
      size += additionalBoneTransformPoseSetIds_.CalculateSize(_repeated_additionalBoneTransformPoseSetIds_codec);
      size += attachmentIds_.CalculateSize(_repeated_attachmentIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PartGroupDefinition other) {
      if (other == null) {
        return;
      }
      // The header merges field by field into the existing instance instead of replacing it, so
      // fields absent in the source keep their current values.
      if (other.assetHeader_ != null) {
        if (assetHeader_ == null) {
          AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      // An empty id in the source does not overwrite the current one, so a merge can set the id
      // but not clear it.
      if (other.CompatibilityId.Length != 0) {
        CompatibilityId = other.CompatibilityId;
      }
      // Lists are appended, not replaced, so merging the same source twice duplicates its entries.
      partGroupCategories_.Add(other.partGroupCategories_);
      additionalSkeletonIds_.Add(other.additionalSkeletonIds_);
      additionalBoneTransformPoseSetIds_.Add(other.additionalBoneTransformPoseSetIds_);
      attachmentIds_.Add(other.attachmentIds_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the stream or at the end of the current length-limited
      // sub-message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type, and 4 marks the end of a group. Returning
      // leaves that tag for the caller that opened the group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags with no case are stored rather than rejected, including known field numbers
            // that arrive with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (assetHeader_ == null) {
              AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
            }
            // If field 1 occurs more than once, the occurrences merge into the same header object.
            input.ReadMessage(AssetHeader);
            break;
          }
          case 18: {
            // Each occurrence replaces the previous value, so the last one in the stream wins.
            CompatibilityId = input.ReadString();
            break;
          }
          case 26: {
            // Entries are appended, so separate occurrences of tag 26 accumulate in stream order.
            partGroupCategories_.AddEntriesFrom(input, _repeated_partGroupCategories_codec);
            break;
          }
          case 34: {
            additionalSkeletonIds_.AddEntriesFrom(input, _repeated_additionalSkeletonIds_codec);
            break;
          }
          case 42: {
            additionalBoneTransformPoseSetIds_.AddEntriesFrom(input, _repeated_additionalBoneTransformPoseSetIds_codec);
            break;
          }
          case 50: {
            attachmentIds_.AddEntriesFrom(input, _repeated_attachmentIds_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
