/*
 * Defines two protobuf message types, TransferableHeader and Custom, along with a static holder
 * that builds the file descriptor both of them point to for reflection. TransferableHeader carries
 * a schema version, two strings, an optional LocalizedString and an optional Custom, while Custom
 * holds three strings and a flag. Parsing goes through each type's Parser, which creates an empty
 * instance and feeds tags into MergeFrom(CodedInputStream). Writing pairs CalculateSize with
 * WriteTo, and both skip every field left at its default, so the two must stay in step. Fields the
 * schema does not list are kept in each message's unknown-field set and travel through copy,
 * merge, equality and re-encoding.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/header.proto</summary>
  public static partial class HeaderReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/header.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor runs before any static member is first used, so this never returns
      // the field unset.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Decodes the embedded descriptor bytes and links them to the LocalizedString descriptor,
    /// which this file depends on, so DisplayName's message type can be resolved.
    /// </summary>
    static HeaderReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chp0cmFuc2ZlcmFibGVzL2hlYWRlci5wcm90bxIYdnJvaWRfY29yZS50cmFu",
            "c2ZlcmFibGVzGiFwcmltaXRpdmVzL2xvY2FsaXplZF9zdHJpbmcucHJvdG8i",
            "tAEKElRyYW5zZmVyYWJsZUhlYWRlchIWCg5zY2hlbWFfdmVyc2lvbhgBIAEo",
            "BRIKCgJpZBgCIAEoCRIVCg1yZXNvdXJjZV9uYW1lGAMgASgJEjEKDGRpc3Bs",
            "YXlfbmFtZRgEIAEoCzIbLnZyb2lkX2NvcmUuTG9jYWxpemVkU3RyaW5nEjAK",
            "BmN1c3RvbRgFIAEoCzIgLnZyb2lkX2NvcmUudHJhbnNmZXJhYmxlcy5DdXN0",
            "b20idAoGQ3VzdG9tEh4KFm9yaWdpbmFsX3Jlc291cmNlX25hbWUYASABKAkS",
            "EwoLb3JpZ2luYWxfaWQYAiABKAkSEAoIcmV2aXNpb24YAyABKAkSIwobdXBk",
            "YXRlZF9zaW5jZV9sYXN0X3JldmlzaW9uGAQgASgIQiCqAh1DeXZlWm8uUHJv",
            "dG9idWYuVHJhbnNmZXJhYmxlc2IGcHJvdG8z"));
      // The order of the type-info entries decides the MessageTypes indices used further down:
      // TransferableHeader at 0 and Custom at 1. Each name array lists the CLR properties that
      // reflection pairs with that message's fields in field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableHeader), global::CyveZo.Protobuf.Transferables.TransferableHeader.Parser, new[]{ "SchemaVersion", "Id", "ResourceName", "DisplayName", "Custom" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.Custom), global::CyveZo.Protobuf.Transferables.Custom.Parser, new[]{ "OriginalResourceName", "OriginalId", "Revision", "UpdatedSinceLastRevision" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TransferableHeader : pb::IMessage<TransferableHeader>
  {
    /// <summary>
    /// Every parsed header starts from the parameterless constructor, so all fields hold their
    /// defaults before any bytes are read.
    /// </summary>
    private static readonly pb::MessageParser<TransferableHeader> _parser = new pb::MessageParser<TransferableHeader>(() => new TransferableHeader());
    /// <summary>
    /// Stays null until an unrecognised field arrives or is merged in, which lets equality, hashing
    /// and sizing skip it cheaply.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableHeader> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the first type-info entry registered in HeaderReflection.
      get { return global::CyveZo.Protobuf.Transferables.HeaderReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableHeader() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableHeader(TransferableHeader other) : this() {
      // Strings are immutable and shared as they are; only the two submessages are deep-cloned,
      // and a null submessage stays null instead of becoming an empty message.
      schemaVersion_ = other.schemaVersion_;
      id_ = other.id_;
      resourceName_ = other.resourceName_;
      displayName_ = other.displayName_ != null ? other.displayName_.Clone() : null;
      custom_ = other.custom_ != null ? other.custom_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableHeader Clone() {
      return new TransferableHeader(this);
    }

    /// <summary>Field number for the "schema_version" field.</summary>
    public const int SchemaVersionFieldNumber = 1;
    /// <summary>
    /// Zero is the unset value: a header with SchemaVersion 0 writes nothing for this field and
    /// cannot overwrite another value in a merge.
    /// </summary>
    private int schemaVersion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SchemaVersion {
      get { return schemaVersion_; }
      set {
        schemaVersion_ = value;
      }
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 2;
    /// <summary>
    /// Starts empty and can never be null, because the setter rejects null; an empty Id is treated
    /// as absent.
    /// </summary>
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Id {
      get { return id_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so callers clear the field by
        // assigning an empty string.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "resource_name" field.</summary>
    public const int ResourceNameFieldNumber = 3;
    private string resourceName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ResourceName {
      get { return resourceName_; }
      set {
        resourceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "display_name" field.</summary>
    public const int DisplayNameFieldNumber = 4;
    /// <summary>
    /// Null means absent. An empty LocalizedString is still written as a zero-length field, so null
    /// and empty are not interchangeable.
    /// </summary>
    private global::CyveZo.Protobuf.LocalizedString displayName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.LocalizedString DisplayName {
      get { return displayName_; }
      set {
        displayName_ = value;
      }
    }

    /// <summary>Field number for the "custom" field.</summary>
    public const int CustomFieldNumber = 5;
    private global::CyveZo.Protobuf.Transferables.Custom custom_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.Custom Custom {
      get { return custom_; }
      set {
        custom_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableHeader);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableHeader other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalars compare by value and submessages through their own Equals. Unknown fields count as
      // well, so two headers that differ only in fields this type ignores are still unequal.
      if (SchemaVersion != other.SchemaVersion) return false;
      if (Id != other.Id) return false;
      if (ResourceName != other.ResourceName) return false;
      if (!object.Equals(DisplayName, other.DisplayName)) return false;
      if (!object.Equals(Custom, other.Custom)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Only non-default fields add to the hash, which keeps it consistent with Equals however the
      // message was built.
      int hash = 1;
      if (SchemaVersion != 0) hash ^= SchemaVersion.GetHashCode();
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (ResourceName.Length != 0) hash ^= ResourceName.GetHashCode();
      if (displayName_ != null) hash ^= DisplayName.GetHashCode();
      if (custom_ != null) hash ^= Custom.GetHashCode();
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
      if (SchemaVersion != 0) {
        // A tag is the field number times 8 plus the wire type: 8 = 1*8+0 marks a varint, and 18,
        // 26, 34 and 42 are fields 2 to 5 with wire type 2, length-delimited.
        output.WriteRawTag(8);
        output.WriteInt32(SchemaVersion);
      }
      if (Id.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Id);
      }
      if (ResourceName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ResourceName);
      }
      if (displayName_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(DisplayName);
      }
      if (custom_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Custom);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each tag takes one byte because field numbers stay below 16. ComputeInt32Size gives a
      // negative version a full 10-byte varint, while SchemaVersion 3 costs 1+1 = 2 bytes in
      // total.
      if (SchemaVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SchemaVersion);
      }
      if (Id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (ResourceName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResourceName);
      }
      if (displayName_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DisplayName);
      }
      if (custom_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Custom);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableHeader other) {
      if (other == null) {
        return;
      }
      // A scalar overwrites only when the source holds a non-default value, so a merge can never
      // reset SchemaVersion to 0 or a string to empty.
      if (other.SchemaVersion != 0) {
        SchemaVersion = other.SchemaVersion;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.ResourceName.Length != 0) {
        ResourceName = other.ResourceName;
      }
      // A present submessage merges field by field into this one, which is created first if
      // missing, instead of replacing it.
      if (other.displayName_ != null) {
        if (displayName_ == null) {
          DisplayName = new global::CyveZo.Protobuf.LocalizedString();
        }
        DisplayName.MergeFrom(other.DisplayName);
      }
      if (other.custom_ != null) {
        if (custom_ == null) {
          Custom = new global::CyveZo.Protobuf.Transferables.Custom();
        }
        Custom.MergeFrom(other.Custom);
      }
      // Unknown fields from both sides are combined, so none is lost in a merge.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are its wire type, and 4 ends a group: for example tag 12 is
      // 1*8+4. Returning here hands control back to whoever is reading the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          // Any tag not listed goes here, including a known field number sent with an unexpected
          // wire type, and is kept verbatim for re-encoding.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            SchemaVersion = input.ReadInt32();
            break;
          }
          case 18: {
            Id = input.ReadString();
            break;
          }
          case 26: {
            ResourceName = input.ReadString();
            break;
          }
          case 34: {
            // A second occurrence of field 4 in the input merges into the existing DisplayName, as
            // the wire format requires for submessages.
            if (displayName_ == null) {
              DisplayName = new global::CyveZo.Protobuf.LocalizedString();
            }
            input.ReadMessage(DisplayName);
            break;
          }
          case 42: {
            if (custom_ == null) {
              Custom = new global::CyveZo.Protobuf.Transferables.Custom();
            }
            input.ReadMessage(Custom);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Custom : pb::IMessage<Custom>
  {
    /// <summary>
    /// Same construction rule as the header parser: instances begin with empty strings and a false
    /// flag.
    /// </summary>
    private static readonly pb::MessageParser<Custom> _parser = new pb::MessageParser<Custom>(() => new Custom());
    /// <summary>
    /// Retains unrecognised fields so they survive parsing and are written back after the known
    /// ones.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Custom> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches the second type-info entry registered in HeaderReflection.
      get { return global::CyveZo.Protobuf.Transferables.HeaderReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Custom() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Custom(Custom other) : this() {
      // Every field is a string or a bool, so a plain assignment copies it fully; only the
      // unknown-field set needs its own clone.
      originalResourceName_ = other.originalResourceName_;
      originalId_ = other.originalId_;
      revision_ = other.revision_;
      updatedSinceLastRevision_ = other.updatedSinceLastRevision_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Custom Clone() {
      return new Custom(this);
    }

    /// <summary>Field number for the "original_resource_name" field.</summary>
    public const int OriginalResourceNameFieldNumber = 1;
    /// <summary>
    /// Empty means unset: it is skipped on write and in the hash, and it never overrides a value in
    /// a merge.
    /// </summary>
    private string originalResourceName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OriginalResourceName {
      get { return originalResourceName_; }
      set {
        originalResourceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "original_id" field.</summary>
    public const int OriginalIdFieldNumber = 2;
    private string originalId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OriginalId {
      get { return originalId_; }
      set {
        originalId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "revision" field.</summary>
    public const int RevisionFieldNumber = 3;
    private string revision_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Revision {
      get { return revision_; }
      set {
        revision_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "updated_since_last_revision" field.</summary>
    public const int UpdatedSinceLastRevisionFieldNumber = 4;
    /// <summary>
    /// False is the default and counts as unset for writing, hashing and merging.
    /// </summary>
    private bool updatedSinceLastRevision_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool UpdatedSinceLastRevision {
      get { return updatedSinceLastRevision_; }
      set {
        updatedSinceLastRevision_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Custom);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Custom other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by ordinal value through the string operator, so a difference in case
      // makes two messages unequal.
      if (OriginalResourceName != other.OriginalResourceName) return false;
      if (OriginalId != other.OriginalId) return false;
      if (Revision != other.Revision) return false;
      if (UpdatedSinceLastRevision != other.UpdatedSinceLastRevision) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (OriginalResourceName.Length != 0) hash ^= OriginalResourceName.GetHashCode();
      if (OriginalId.Length != 0) hash ^= OriginalId.GetHashCode();
      if (Revision.Length != 0) hash ^= Revision.GetHashCode();
      // A false flag is left out of the hash, just as WriteTo leaves it out of the output.
      if (UpdatedSinceLastRevision != false) hash ^= UpdatedSinceLastRevision.GetHashCode();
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
      if (OriginalResourceName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(OriginalResourceName);
      }
      if (OriginalId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(OriginalId);
      }
      if (Revision.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Revision);
      }
      if (UpdatedSinceLastRevision != false) {
        // Tag 32 is 4*8+0, a varint; a true bool is encoded as the single byte 1.
        output.WriteRawTag(32);
        output.WriteBool(UpdatedSinceLastRevision);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (OriginalResourceName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OriginalResourceName);
      }
      if (OriginalId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OriginalId);
      }
      if (Revision.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Revision);
      }
      if (UpdatedSinceLastRevision != false) {
        // One byte for the tag and one for the encoded true; this must match what WriteTo emits
        // for the flag.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Custom other) {
      if (other == null) {
        return;
      }
      // Strings overwrite only when non-empty in the source, so a merge never blanks an existing
      // value.
      if (other.OriginalResourceName.Length != 0) {
        OriginalResourceName = other.OriginalResourceName;
      }
      if (other.OriginalId.Length != 0) {
        OriginalId = other.OriginalId;
      }
      if (other.Revision.Length != 0) {
        Revision = other.Revision;
      }
      // Only a true source value is copied, so merging can set the flag but never clear it;
      // clearing needs a direct assignment.
      if (other.UpdatedSinceLastRevision != false) {
        UpdatedSinceLastRevision = other.UpdatedSinceLastRevision;
      }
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
            // A repeated string field in the input replaces the earlier value, so the last
            // occurrence wins.
            OriginalResourceName = input.ReadString();
            break;
          }
          case 18: {
            OriginalId = input.ReadString();
            break;
          }
          case 26: {
            Revision = input.ReadString();
            break;
          }
          case 32: {
            // ReadBool decodes a varint, and any non-zero value reads as true.
            UpdatedSinceLastRevision = input.ReadBool();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
