/*
 * Defines the Texture protobuf message and the reflection holder that builds its file descriptor.
 * The static constructor of TextureReflection decodes the embedded descriptor bytes and links them
 * to five dependency descriptors, and Texture.Descriptor reads the first message type from that
 * result. A Texture carries a plain string id, three optional sub-messages, three nullable strings
 * sent as StringValue wrappers, and a list of TextureModifier entries. Data comes in through the
 * parser and MergeFrom(CodedInputStream) and goes out through WriteTo, whose byte count
 * CalculateSize predicts. The copy, equality, hash and merge methods walk the same eight fields
 * plus any unknown fields kept from parsing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/texture/texture.proto</summary>
  public static class TextureReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/common/texture/texture.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set once by the static constructor, which the runtime runs before any member of this class
    /// can read it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TextureReflection() {
      // The concatenated base64 chunks decode into one serialized file descriptor, which is only
      // parsed here and never changed.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiZzcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvdGV4dHVyZS5wcm90bxIUdnJv",
            "aWRfY29yZS5zcGVjaWZpY3MaHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5w",
            "cm90bxohcHJpbWl0aXZlcy9sb2NhbGl6ZWRfc3RyaW5nLnByb3RvGkBzcGVj",
            "aWZpY3Mvc2hhcmVkX2VsZW1lbnRfaW5mby9vcHRpb25hbF9zaGFyZWRfZWxl",
            "bWVudF9pbmZvLnByb3RvGkRzcGVjaWZpY3MvdHJhbnNmZXJfZWxlbWVudF9p",
            "bmZvL29wdGlvbmFsX3RyYW5zZmVyX2VsZW1lbnRfaW5mby5wcm90bxovc3Bl",
            "Y2lmaWNzL2NvbW1vbi90ZXh0dXJlL3RleHR1cmVfbW9kaWZpZXIucHJvdG8i",
            "0QMKB1RleHR1cmUSCgoCaWQYASABKAkSTAoTc2hhcmVkX2VsZW1lbnRfaW5m",
            "bxgCIAEoCzIvLnZyb2lkX2NvcmUuc3BlY2lmaWNzLk9wdGlvbmFsU2hhcmVk",
            "RWxlbWVudEluZm8SUAoVdHJhbnNmZXJfZWxlbWVudF9pbmZvGAMgASgLMjEu",
            "dnJvaWRfY29yZS5zcGVjaWZpY3MuT3B0aW9uYWxUcmFuc2ZlckVsZW1lbnRJ",
            "bmZvEjoKFG9iamVjdF9uYW1lX292ZXJyaWRlGAQgASgLMhwuZ29vZ2xlLnBy",
            "b3RvYnVmLlN0cmluZ1ZhbHVlEjoKDW5hbWVfb3ZlcnJpZGUYBSABKAsyIy52",
            "cm9pZF9jb3JlLk9wdGlvbmFsTG9jYWxpemVkU3RyaW5nEjcKEWltYWdlX2lk",
            "X292ZXJyaWRlGAYgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVl",
            "EjgKCW1vZGlmaWVycxgHIAMoCzIlLnZyb2lkX2NvcmUuc3BlY2lmaWNzLlRl",
            "eHR1cmVNb2RpZmllchIvCgltZXJnZV9rZXkYCCABKAsyHC5nb29nbGUucHJv",
            "dG9idWYuU3RyaW5nVmFsdWVCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVj",
            "aWZpY3NiBnByb3RvMw=="));
      // Each dependency descriptor in the array is built first so the field types of Texture can
      // resolve against it. The property name list follows the field order of the message, so
      // reflection can map each field to the matching property below.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.TextureModifierReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Texture), global::CyveZo.Protobuf.Specifics.Texture.Parser, new[]{ "Id", "SharedElementInfo", "TransferElementInfo", "ObjectNameOverride", "NameOverride", "ImageIdOverride", "Modifiers", "MergeKey" }, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// Texture
  /// </summary>
  public sealed class Texture : pb::IMessage<Texture> {
    /// <summary>
    /// Shared parser whose factory makes a fresh empty Texture for every parse, so parsed messages
    /// share no state.
    /// </summary>
    private static readonly pb::MessageParser<Texture> _parser = new pb::MessageParser<Texture>(() => new Texture());
    /// <summary>
    /// Holds fields whose tags the reader did not recognise. It stays null until one is seen, and
    /// the null checks in hashing, sizing and writing skip it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Texture> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the only message type registered for this file in TextureReflection.
      get { return global::CyveZo.Protobuf.Specifics.TextureReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Texture() {
    }

    /// <summary>
    /// Makes a deep copy: sub-messages and the modifier list are cloned, and strings are copied by
    /// reference because they are immutable. A null sub-message or wrapper string stays null, so
    /// the copy keeps "absent" distinct from "empty".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Texture(Texture other) : this() {
      id_ = other.id_;
      sharedElementInfo_ = other.sharedElementInfo_ != null ? other.sharedElementInfo_.Clone() : null;
      transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
      ObjectNameOverride = other.ObjectNameOverride;
      nameOverride_ = other.nameOverride_ != null ? other.nameOverride_.Clone() : null;
      ImageIdOverride = other.ImageIdOverride;
      // Cloning the list keeps later Add or Remove calls on either message from showing in the
      // other.
      modifiers_ = other.modifiers_.Clone();
      MergeKey = other.MergeKey;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Texture Clone() {
      return new Texture(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null; empty is the default value and is not written
    /// to the wire.
    /// </summary>
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Id {
      get { return id_; }
      set {
        // Rejects null with an ArgumentNullException, keeping Id non-null for GetHashCode, WriteTo
        // and CalculateSize, which read Id.Length directly.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "shared_element_info" field.</summary>
    public const int SharedElementInfoFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent; WriteTo, CalculateSize, GetHashCode and both MergeFrom
    /// methods branch on that.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo sharedElementInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo SharedElementInfo {
      get { return sharedElementInfo_; }
      set {
        sharedElementInfo_ = value;
      }
    }

    /// <summary>Field number for the "transfer_element_info" field.</summary>
    public const int TransferElementInfoFieldNumber = 3;
    private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
      get { return transferElementInfo_; }
      set {
        transferElementInfo_ = value;
      }
    }

    /// <summary>Field number for the "object_name_override" field.</summary>
    public const int ObjectNameOverrideFieldNumber = 4;
    /// <summary>
    /// Codec for a StringValue wrapper under tag 34, which is field 4 with wire type 2 (4 &lt;&lt;
    /// 3 | 2). The string goes inside a nested message, so an empty string can still be sent and
    /// told apart from null.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_objectNameOverride_codec = pb::FieldCodec.ForClassWrapper<string>(34);
    /// <summary>
    /// Null means no override, while an empty string is a present override with no text.
    /// </summary>
    private string objectNameOverride_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ObjectNameOverride {
      get { return objectNameOverride_; }
      set {
        objectNameOverride_ = value;
      }
    }

    /// <summary>Field number for the "name_override" field.</summary>
    public const int NameOverrideFieldNumber = 5;
    private global::CyveZo.Protobuf.OptionalLocalizedString nameOverride_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.OptionalLocalizedString NameOverride {
      get { return nameOverride_; }
      set {
        nameOverride_ = value;
      }
    }

    /// <summary>Field number for the "image_id_override" field.</summary>
    public const int ImageIdOverrideFieldNumber = 6;
    /// <summary>
    /// Same wrapper scheme as the object name override; tag 50 is field 6 with wire type 2 (6
    /// &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_imageIdOverride_codec = pb::FieldCodec.ForClassWrapper<string>(50);
    private string imageIdOverride_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ImageIdOverride {
      get { return imageIdOverride_; }
      set {
        imageIdOverride_ = value;
      }
    }

    /// <summary>Field number for the "modifiers" field.</summary>
    public const int ModifiersFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7 with wire type 2 (7 &lt;&lt; 3 | 2). Each modifier is written as its own
    /// length-delimited entry and read back with the TextureModifier parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.TextureModifier> _repeated_modifiers_codec
        = pb::FieldCodec.ForMessage(58, global::CyveZo.Protobuf.Specifics.TextureModifier.Parser);
    /// <summary>
    /// Readonly and created up front, so Modifiers is never null; with no setter, callers change
    /// the list in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.TextureModifier> modifiers_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.TextureModifier>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.TextureModifier> Modifiers {
      get { return modifiers_; }
    }

    /// <summary>Field number for the "merge_key" field.</summary>
    public const int MergeKeyFieldNumber = 8;
    /// <summary>
    /// Tag 66 is field 8 with wire type 2 (8 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_mergeKey_codec = pb::FieldCodec.ForClassWrapper<string>(66);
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
      return Equals(other as Texture);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference. Sub-messages go through
    /// object.Equals, so two nulls match but null against an empty instance does not. String
    /// overrides use value equality, so a null override differs from an empty one, and the modifier
    /// lists must match element by element in order.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Texture other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (!object.Equals(SharedElementInfo, other.SharedElementInfo)) return false;
      if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
      if (ObjectNameOverride != other.ObjectNameOverride) return false;
      if (!object.Equals(NameOverride, other.NameOverride)) return false;
      if (ImageIdOverride != other.ImageIdOverride) return false;
      if(!modifiers_.Equals(other.modifiers_)) return false;
      if (MergeKey != other.MergeKey) return false;
      // Unknown fields count too, so two messages that differ only in unrecognised data are not
      // equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts from 1 and XORs in the hash of each field that is set, skipping fields at their
    /// default. The modifier list is folded in even when empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (sharedElementInfo_ != null) hash ^= SharedElementInfo.GetHashCode();
      if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
      if (objectNameOverride_ != null) hash ^= ObjectNameOverride.GetHashCode();
      if (nameOverride_ != null) hash ^= NameOverride.GetHashCode();
      if (imageIdOverride_ != null) hash ^= ImageIdOverride.GetHashCode();
      hash ^= modifiers_.GetHashCode();
      if (mergeKey_ != null) hash ^= MergeKey.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Produces JSON text meant for diagnostics.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each set field in field-number order. Each raw tag combines the field number and wire
    /// type; for example 18 = 2 &lt;&lt; 3 | 2 for shared_element_info. Null or default fields are
    /// left out, so a message with every field at its default and no unknown fields writes zero
    /// bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (sharedElementInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(SharedElementInfo);
      }
      if (transferElementInfo_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(TransferElementInfo);
      }
      if (objectNameOverride_ != null) {
        _single_objectNameOverride_codec.WriteTagAndValue(output, ObjectNameOverride);
      }
      if (nameOverride_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(NameOverride);
      }
      if (imageIdOverride_ != null) {
        _single_imageIdOverride_codec.WriteTagAndValue(output, ImageIdOverride);
      }
      // Writes one tag-58 entry per modifier, and nothing for an empty list.
      modifiers_.WriteTo(output, _repeated_modifiers_codec);
      if (mergeKey_ != null) {
        _single_mergeKey_codec.WriteTagAndValue(output, MergeKey);
      }
      // Unknown fields go last, so data the reader did not recognise survives a read-then-write
      // round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must agree byte for byte with WriteTo. Each "1 +" is the one-byte tag, and ComputeStringSize
    /// adds the length prefix and the UTF-8 bytes, so an Id of "abc" counts 1 + 1 + 3 = 5.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (sharedElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SharedElementInfo);
      }
      if (transferElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
      }
      if (objectNameOverride_ != null) {
        size += _single_objectNameOverride_codec.CalculateSizeWithTag(ObjectNameOverride);
      }
      if (nameOverride_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NameOverride);
      }
      if (imageIdOverride_ != null) {
        size += _single_imageIdOverride_codec.CalculateSizeWithTag(ImageIdOverride);
      }
      size += modifiers_.CalculateSize(_repeated_modifiers_codec);
      if (mergeKey_ != null) {
        size += _single_mergeKey_codec.CalculateSizeWithTag(MergeKey);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays other onto this message and ignores a null other. A non-empty Id replaces the
    /// current one. Each sub-message that is set on other is merged recursively into this one, and
    /// is created here first if absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Texture other) {
      if (other == null) {
        return;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.sharedElementInfo_ != null) {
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
      if (other.objectNameOverride_ != null) {
        // Takes the incoming wrapper value when this side has none or the incoming text is
        // non-empty. Merging "" into "abc" keeps "abc", while merging "" into null gives "", which
        // marks the override as present.
        if (objectNameOverride_ == null || other.ObjectNameOverride != "") {
          ObjectNameOverride = other.ObjectNameOverride;
        }
      }
      if (other.nameOverride_ != null) {
        if (nameOverride_ == null) {
          nameOverride_ = new global::CyveZo.Protobuf.OptionalLocalizedString();
        }
        NameOverride.MergeFrom(other.NameOverride);
      }
      if (other.imageIdOverride_ != null) {
        if (imageIdOverride_ == null || other.ImageIdOverride != "") {
          ImageIdOverride = other.ImageIdOverride;
        }
      }
      // Appends rather than replaces: merging in a message with two modifiers twice adds four
      // entries, duplicates included.
      modifiers_.Add(other.modifiers_);
      if (other.mergeKey_ != null) {
        if (mergeKey_ == null || other.MergeKey != "") {
          MergeKey = other.MergeKey;
        }
      }
      // Combines the unknown fields of both messages into this one.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input. It dispatches on the full tag,
    /// so a known field number arriving with an unexpected wire type falls to default and is kept
    /// as unknown.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Stores the unrecognised field instead of dropping it, so WriteTo can emit it again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated id tag overwrites the earlier value, so the last occurrence wins.
            Id = input.ReadString();
            break;
          }
          case 18: {
            // A second occurrence of this sub-message merges into the existing instance rather
            // than replacing it.
            if (sharedElementInfo_ == null) {
              sharedElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo();
            }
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
            string value = _single_objectNameOverride_codec.Read(input);
            // Follows the same rule as MergeFrom(Texture): an empty wrapper value never clears
            // text that has already been read.
            if (objectNameOverride_ == null || value != "") {
              ObjectNameOverride = value;
            }
            break;
          }
          case 42: {
            if (nameOverride_ == null) {
              nameOverride_ = new global::CyveZo.Protobuf.OptionalLocalizedString();
            }
            input.ReadMessage(nameOverride_);
            break;
          }
          case 50: {
            string value = _single_imageIdOverride_codec.Read(input);
            if (imageIdOverride_ == null || value != "") {
              ImageIdOverride = value;
            }
            break;
          }
          case 58:
            // Appends one modifier for each tag-58 entry in the input.
            modifiers_.AddEntriesFrom(input, _repeated_modifiers_codec);
            break;
          case 66: {
            string value = _single_mergeKey_codec.Read(input);
            if (mergeKey_ == null || value != "") {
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
