/*
 * Defines the PartGroup protobuf message and the static holder of its file descriptor.
 * PartGroupReflection's static constructor decodes the embedded descriptor and links it to the
 * wrapper, localized-string, shared-element, transfer-element and PartOverride descriptors, and
 * PartGroup.Descriptor reads message type 0 from it. A PartGroup holds an Id string, three
 * optional sub-messages, a string-keyed map of PartOverride values and a wrapped MergeKey string.
 * Bytes come in through MergeFrom(CodedInputStream) and go out through WriteTo.
 * MergeFrom(PartGroup) combines two in-memory instances under the same presence rules as parsing.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/base/part_group/part_group.proto</summary>
  public static class PartGroupReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only in the static constructor below, which the runtime runs before any static
    /// member of this class is first used.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// PartGroup.Descriptor indexes MessageTypes on this file descriptor to find the PartGroup
    /// message.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// The serialized file descriptor is decoded once, when the class is first used. It describes
    /// PartGroup's fields and map-entry type for reflection.
    /// </summary>
    static PartGroupReflection() {
      // The descriptor is stored as base64 text in chunks, which are joined and decoded into the
      // raw bytes that FromGeneratedCode parses.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CipzcGVjaWZpY3MvYmFzZS9wYXJ0X2dyb3VwL3BhcnRfZ3JvdXAucHJvdG8S",
            "FHZyb2lkX2NvcmUuc3BlY2lmaWNzGh5nb29nbGUvcHJvdG9idWYvd3JhcHBl",
            "cnMucHJvdG8aIXByaW1pdGl2ZXMvbG9jYWxpemVkX3N0cmluZy5wcm90bxpA",
            "c3BlY2lmaWNzL3NoYXJlZF9lbGVtZW50X2luZm8vb3B0aW9uYWxfc2hhcmVk",
            "X2VsZW1lbnRfaW5mby5wcm90bxpEc3BlY2lmaWNzL3RyYW5zZmVyX2VsZW1l",
            "bnRfaW5mby9vcHRpb25hbF90cmFuc2Zlcl9lbGVtZW50X2luZm8ucHJvdG8a",
            "LXNwZWNpZmljcy9iYXNlL3BhcnRfZ3JvdXAvcGFydF9vdmVycmlkZS5wcm90",
            "byLKAwoJUGFydEdyb3VwEgoKAmlkGAEgASgJEkwKE3NoYXJlZF9lbGVtZW50",
            "X2luZm8YAiABKAsyLy52cm9pZF9jb3JlLnNwZWNpZmljcy5PcHRpb25hbFNo",
            "YXJlZEVsZW1lbnRJbmZvElAKFXRyYW5zZmVyX2VsZW1lbnRfaW5mbxgDIAEo",
            "CzIxLnZyb2lkX2NvcmUuc3BlY2lmaWNzLk9wdGlvbmFsVHJhbnNmZXJFbGVt",
            "ZW50SW5mbxI6Cg1uYW1lX292ZXJyaWRlGAQgASgLMiMudnJvaWRfY29yZS5P",
            "cHRpb25hbExvY2FsaXplZFN0cmluZxJKCg5wYXJ0X292ZXJyaWRlcxgFIAMo",
            "CzIyLnZyb2lkX2NvcmUuc3BlY2lmaWNzLlBhcnRHcm91cC5QYXJ0T3ZlcnJp",
            "ZGVzRW50cnkSLwoJbWVyZ2Vfa2V5GAYgASgLMhwuZ29vZ2xlLnByb3RvYnVm",
            "LlN0cmluZ1ZhbHVlGlgKElBhcnRPdmVycmlkZXNFbnRyeRILCgNrZXkYASAB",
            "KAkSMQoFdmFsdWUYAiABKAsyIi52cm9pZF9jb3JlLnNwZWNpZmljcy5QYXJ0",
            "T3ZlcnJpZGU6AjgBQh+qAhxWUm9pZENvcmUuUHJvdG9idWYuU3BlY2lmaWNz",
            "YgZwcm90bzM="));
      // The dependency descriptors must already be built, and the CLR property names must be
      // listed in field-number order to match the schema.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, LocalizedStringReflection.Descriptor, OptionalSharedElementInfoReflection.Descriptor, OptionalTransferElementInfoReflection.Descriptor, PartOverrideReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.PartGroup), global::CyveZo.Protobuf.Specifics.PartGroup.Parser, new[]{ "Id", "SharedElementInfo", "TransferElementInfo", "NameOverride", "PartOverrides", "MergeKey" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// Protobuf message for a group of parts, mapping string keys to PartOverride values. It follows
  /// the same presence rules as Part: empty Id means unset, and null sub-messages or a null
  /// MergeKey mean absent.
  /// </summary>
  public sealed class PartGroup : pb::IMessage<PartGroup> {
    /// <summary>
    /// Holds fields read under tags this class does not recognize. It stays null until one is met,
    /// and WriteTo writes it after the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// One parser is shared by all callers, and its factory gives each parse a fresh, empty
    /// PartGroup to fill.
    /// </summary>
    private static readonly pb::MessageParser<PartGroup> _parser = new pb::MessageParser<PartGroup>(() => new PartGroup());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PartGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This relies on PartGroup being message type 0 in its file.
      get { return global::CyveZo.Protobuf.Specifics.PartGroupReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit IMessage implementation, so code working through the interface reaches the same
    /// static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its default: Id empty, sub-messages and MergeKey null, and the map
    /// empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartGroup() {
    }

    /// <summary>
    /// Deep copy: sub-messages and the map are cloned, and MergeKey keeps null when absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartGroup(PartGroup other) : this() {
      // Strings are immutable, so sharing the Id reference is enough for a deep copy.
      id_ = other.id_;
      sharedElementInfo_ = other.sharedElementInfo_ != null ? other.sharedElementInfo_.Clone() : null;
      transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
      nameOverride_ = other.nameOverride_ != null ? other.nameOverride_.Clone() : null;
      // The map field is readonly and never null, so it is cloned without a null check.
      partOverrides_ = other.partOverrides_.Clone();
      MergeKey = other.MergeKey;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PartGroup Clone() {
      return new PartGroup(this);
    }

    /// <summary>
    /// Field 1 is length-delimited, so its wire tag is (1 &lt;&lt; 3) | 2 = 10, the value matched
    /// in WriteTo and MergeFrom.
    /// </summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// WriteTo omits an empty Id, and MergeFrom(PartGroup) never copies an empty one over a set
    /// value.
    /// </summary>
    private string id_ = "";
    public string Id {
      get { return id_; }
      set {
        // Null is rejected with an exception, so the Id.Length checks in WriteTo, CalculateSize,
        // GetHashCode and MergeFrom never meet null.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Tag 18 = (2 &lt;&lt; 3) | 2. While this is null, the field is absent and nothing is written
    /// for it.
    /// </summary>
    public const int SharedElementInfoFieldNumber = 2;
    private global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo sharedElementInfo_;
    public global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo SharedElementInfo {
      get { return sharedElementInfo_; }
      set {
        // The instance is stored as given, not copied, so later changes to it show through this
        // message.
        sharedElementInfo_ = value;
      }
    }

    /// <summary>
    /// Tag 26 = (3 &lt;&lt; 3) | 2. Null means absent.
    /// </summary>
    public const int TransferElementInfoFieldNumber = 3;
    private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;
    public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
      get { return transferElementInfo_; }
      set {
        transferElementInfo_ = value;
      }
    }

    /// <summary>
    /// Tag 34 = (4 &lt;&lt; 3) | 2. Null means absent.
    /// </summary>
    public const int NameOverrideFieldNumber = 4;
    private global::CyveZo.Protobuf.OptionalLocalizedString nameOverride_;
    public global::CyveZo.Protobuf.OptionalLocalizedString NameOverride {
      get { return nameOverride_; }
      set {
        nameOverride_ = value;
      }
    }

    /// <summary>
    /// Each map entry is written as its own length-delimited record under tag 42 = (5 &lt;&lt; 3) |
    /// 2.
    /// </summary>
    public const int PartOverridesFieldNumber = 5;
    /// <summary>
    /// Inside each entry, the key is entry field 1 (tag 10) and the value is entry field 2 (tag
    /// 18). WriteTo, CalculateSize and parsing share this codec.
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.PartOverride>.Codec _map_partOverrides_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.PartOverride>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.PartOverride.Parser), 42);
    /// <summary>
    /// Readonly and created once, so callers change entries through PartOverrides rather than
    /// replacing the map.
    /// </summary>
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.PartOverride> partOverrides_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.PartOverride>();
    public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.PartOverride> PartOverrides {
      get { return partOverrides_; }
    }

    /// <summary>
    /// MergeKey is a wrapped string: null means absent, while an empty string is still a present
    /// value that gets written.
    /// </summary>
    public const int MergeKeyFieldNumber = 6;
    /// <summary>
    /// Here MergeKey is field 6, so its tag is 50 = (6 &lt;&lt; 3) | 2, which differs from Part's
    /// 58.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_mergeKey_codec = pb::FieldCodec.ForClassWrapper<string>(50);
    /// <summary>
    /// The setter has no null check, unlike Id's, because null is how an absent MergeKey is stored.
    /// </summary>
    private string mergeKey_;
    public string MergeKey {
      get { return mergeKey_; }
      set {
        mergeKey_ = value;
      }
    }

    /// <summary>
    /// The as cast turns any non-PartGroup, including null, into null, which then compares unequal.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as PartGroup);
    }

    public bool Equals(PartGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ordinal string comparison, so two empty ids are equal.
      if (Id != other.Id) return false;
      // object.Equals treats two nulls as equal and one null as unequal, so an absent sub-message
      // matches only another absent one.
      if (!object.Equals(SharedElementInfo, other.SharedElementInfo)) return false;
      if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
      if (!object.Equals(NameOverride, other.NameOverride)) return false;
      // Map equality does not depend on entry order.
      if (!PartOverrides.Equals(other.PartOverrides)) return false;
      // Null and an empty MergeKey compare unequal here, in line with their different wire forms.
      if (MergeKey != other.MergeKey) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      // Only non-default fields feed the hash, in line with Equals.
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (sharedElementInfo_ != null) hash ^= SharedElementInfo.GetHashCode();
      if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
      if (nameOverride_ != null) hash ^= NameOverride.GetHashCode();
      // The map is hashed even when empty, so every instance includes this term.
      hash ^= PartOverrides.GetHashCode();
      if (mergeKey_ != null) hash ^= MergeKey.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      // Produces JSON-style text for debugging and logs, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Output order is fields 1 to 6 followed by unknown fields, and must match CalculateSize.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id.Length != 0) {
        // 10 is Id's tag, written as one raw byte before the length-prefixed UTF-8 string.
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (sharedElementInfo_ != null) {
        output.WriteRawTag(18);
        // WriteMessage writes the sub-message's length prefix and then its bytes.
        output.WriteMessage(SharedElementInfo);
      }
      if (transferElementInfo_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(TransferElementInfo);
      }
      if (nameOverride_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(NameOverride);
      }
      // Writes nothing for an empty map. Each entry carries its own tag 42.
      partOverrides_.WriteTo(output, _map_partOverrides_codec);
      if (mergeKey_ != null) {
        // Writes tag 50 and the wrapper message, and does so even when MergeKey is empty.
        _single_mergeKey_codec.WriteTagAndValue(output, MergeKey);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, in the order they were read.
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// A 1-byte tag is assumed for fields 1 to 4. Maps and wrapped values include their own tags.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Id.Length != 0) {
        // Example: Id "ab" costs 1 tag byte, 1 length byte and 2 data bytes, 4 in all.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (sharedElementInfo_ != null) {
        // The 1 is the tag byte. ComputeMessageSize adds the length prefix to the sub-message's
        // own size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SharedElementInfo);
      }
      if (transferElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
      }
      if (nameOverride_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NameOverride);
      }
      // Covers every map entry with its tag, and is zero for an empty map.
      size += partOverrides_.CalculateSize(_map_partOverrides_codec);
      if (mergeKey_ != null) {
        // This size already includes tag 50, so no separate 1 is added.
        size += _single_mergeKey_codec.CalculateSizeWithTag(MergeKey);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Source map entries overwrite same-key entries in the target. Sub-messages are merged into
    /// the target's own instances.
    /// </summary>
    public void MergeFrom(PartGroup other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.sharedElementInfo_ != null) {
        // Creating an empty target first lets the source's fields be merged in, instead of sharing
        // the source's instance.
        if (sharedElementInfo_ == null) {
          sharedElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo();
        }
        SharedElementInfo.MergeFrom(other.SharedElementInfo);
      }
      if (other.transferElementInfo_ != null) {
        if (transferElementInfo_ == null) {
          transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
        }
        TransferElementInfo.MergeFrom(other.TransferElementInfo);
      }
      if (other.nameOverride_ != null) {
        if (nameOverride_ == null) {
          nameOverride_ = new global::CyveZo.Protobuf.OptionalLocalizedString();
        }
        NameOverride.MergeFrom(other.NameOverride);
      }
      // Keys that exist only in this map are kept.
      partOverrides_.MergeFrom(other.partOverrides_);
      if (other.mergeKey_ != null) {
        // Once MergeKey is set, an empty source value does not clear it.
        if (mergeKey_ == null || other.MergeKey != "") {
          MergeKey = other.MergeKey;
        }
      }
      // Adds the source's unknown fields to this instance's set, creating the set if needed.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are kept for round-tripping.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A later Id in the same input replaces an earlier one.
            Id = input.ReadString();
            break;
          }
          case 18: {
            // Repeated occurrences of a sub-message field accumulate into one instance.
            if (sharedElementInfo_ == null) {
              sharedElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo();
            }
            // ReadMessage reads the length prefix and merges that many bytes into the existing
            // instance.
            input.ReadMessage(sharedElementInfo_);
            break;
          }
          case 26: {
            if (transferElementInfo_ == null) {
              transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
            }
            input.ReadMessage(transferElementInfo_);
            break;
          }
          case 34: {
            if (nameOverride_ == null) {
              nameOverride_ = new global::CyveZo.Protobuf.OptionalLocalizedString();
            }
            input.ReadMessage(nameOverride_);
            break;
          }
          case 42: {
            // Each tag-42 record adds one entry, and a repeated key replaces the earlier entry's
            // value.
            partOverrides_.AddEntriesFrom(input, _map_partOverrides_codec);
            break;
          }
          case 50: {
            string value = _single_mergeKey_codec.Read(input);
            // MergeKey keeps its non-empty value when a later empty one is read.
            if (mergeKey_ == null || value != "") {
              // With nothing read before, even an empty value is stored, so MergeKey becomes ""
              // rather than staying null.
              MergeKey = value;
            }
            break;
          }
        }
      }
    }
  }
  #endregion
}
#endregion Designer generated code
