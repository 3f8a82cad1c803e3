/*
 * Defines the TransferableGroup message and the reflection class that builds its file descriptor.
 * TransferableGroupReflection's static constructor decodes the embedded descriptor bytes and links
 * them to the header, group entry and group editable element descriptors; the message's Descriptor
 * property then reads index 0 of that result. The message holds an optional header, two id strings
 * and two repeated lists, entries and editable elements. Parsing dispatches on wire tags into
 * these fields, and writing emits them in field-number order. Merging appends to the lists and
 * overwrites the strings only when the source's value is non-empty.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace CyveZo.Protobuf.Transferables {

  #region Reflection
  /// <summary>
  /// Exposes the file-level descriptor that reflection and JSON formatting use to learn the group
  /// message's field names, numbers and types.
  /// </summary>
  public static class TransferableGroupReflection {

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, by the static constructor, which the runtime runs before Descriptor is first
    /// read.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TransferableGroupReflection() {
      // The descriptor bytes are stored as Base64 text split into chunks; the chunks are joined
      // and then decoded into one byte array.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cjl0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXAucHJvdG8SGHZyb2lkX2NvcmUudHJhbnNmZXJhYmxlcxoadHJh",
            "bnNmZXJhYmxlcy9oZWFkZXIucHJvdG8aP3RyYW5zZmVyYWJsZXMvdHJhbnNm",
            "ZXJhYmxlX2dyb3VwL3RyYW5zZmVyYWJsZV9ncm91cF9lbnRyeS5wcm90bxpK",
            "dHJhbnNmZXJhYmxlcy90cmFuc2ZlcmFibGVfZ3JvdXAvdHJhbnNmZXJhYmxl",
            "X2dyb3VwX2VkaXRhYmxlX2VsZW1lbnQucHJvdG8ikgIKEVRyYW5zZmVyYWJs",
            "ZUdyb3VwEjwKBmhlYWRlchgBIAEoCzIsLnZyb2lkX2NvcmUudHJhbnNmZXJh",
            "Ymxlcy5UcmFuc2ZlcmFibGVIZWFkZXISDwoHdHlwZV9pZBgCIAEoCRIUCgxl",
            "ZGl0X3R5cGVfaWQYAyABKAkSQQoHZW50cmllcxgEIAMoCzIwLnZyb2lkX2Nv",
            "cmUudHJhbnNmZXJhYmxlcy5UcmFuc2ZlcmFibGVHcm91cEVudHJ5ElUKEWVk",
            "aXRhYmxlX2VsZW1lbnRzGAUgAygLMjoudnJvaWRfY29yZS50cmFuc2ZlcmFi",
            "bGVzLlRyYW5zZmVyYWJsZUdyb3VwRWRpdGFibGVFbGVtZW50QiOqAiBWUm9p",
            "ZENvcmUuUHJvdG9idWYuVHJhbnNmZXJhYmxlc2IGcHJvdG8z"));
      // Builds the descriptor against the three dependency descriptors passed in, and reading them
      // here runs their own static initializers first. The names array binds CLR properties to
      // fields in declaration order, so it must stay aligned with the message's fields. The
      // trailing nulls mean no oneofs, nested enums or nested types, and the outer null means the
      // file declares no top-level enums.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Transferables.HeaderReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEntryReflection.Descriptor, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableElementReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroup), global::CyveZo.Protobuf.Transferables.TransferableGroup.Parser, new[]{ "Header", "TypeId", "EditTypeId", "Entries", "EditableElements" }, null, null, null)
          }));
    }
  }
  #endregion

  #region Messages
  public sealed partial class TransferableGroup : pb::IMessage<TransferableGroup> {
    /// <summary>
    /// Shared parser; each parse starts from a new empty group and fills it through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroup> _parser = new pb::MessageParser<TransferableGroup>(() => new TransferableGroup());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this message to the first message type in TransferableGroupReflection's
      // descriptor.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroup() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroup(TransferableGroup other) : this() {
      // The lists are cloned rather than shared, so adding to or removing from the copy's Entries
      // or EditableElements leaves the source's lists untouched; the header is cloned unless it is
      // null.
      Header = other.header_ != null ? other.Header.Clone() : null;
      typeId_ = other.typeId_;
      editTypeId_ = other.editTypeId_;
      entries_ = other.entries_.Clone();
      editableElements_ = other.editableElements_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroup Clone() {
      return new TransferableGroup(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// Null means no header; WriteTo, CalculateSize and GetHashCode all skip it in that case.
    /// </summary>
    private global::CyveZo.Protobuf.Transferables.TransferableHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    /// <summary>Field number for the "type_id" field.</summary>
    public const int TypeIdFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string, and the setter rejects null; the empty string counts as unset
    /// and is not written.
    /// </summary>
    private string typeId_ = ""; // default to "".
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TypeId {
      get { return typeId_; }
      set {
        typeId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "edit_type_id" field.</summary>
    public const int EditTypeIdFieldNumber = 3;
    /// <summary>
    /// Follows the same rules as the type id: never null, and empty means unset, so it is skipped
    /// on write, in the size and in the hash.
    /// </summary>
    private string editTypeId_ = ""; // default to "".
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string EditTypeId {
      get { return editTypeId_; }
      set {
        editTypeId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "entries" field.</summary>
    public const int EntriesFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2 (4&lt;&lt;3|2 = 34); the codec pairs that tag with the
    /// entry parser and is shared by WriteTo, CalculateSize and MergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Transferables.TransferableGroupEntry> _repeated_entries_codec
        = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.Transferables.TransferableGroupEntry.Parser);
    /// <summary>
    /// Readonly and created empty, so Entries is never null; the property has no setter, and
    /// callers change the list in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Transferables.TransferableGroupEntry> entries_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Transferables.TransferableGroupEntry>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Transferables.TransferableGroupEntry> Entries {
      get { return entries_; }
    }

    /// <summary>Field number for the "editable_elements" field.</summary>
    public const int EditableElementsFieldNumber = 5;
    /// <summary>
    /// Tag 42 is field 5, length-delimited (5&lt;&lt;3|2 = 42); like the entries codec, it serves
    /// writing, sizing and reading of the editable element list.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Transferables.TransferableGroupEditableElement> _repeated_editableElements_codec
        = pb::FieldCodec.ForMessage(42, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableElement.Parser);
    /// <summary>
    /// Readonly and never null, like the entries list; an empty list adds nothing to the wire
    /// output.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Transferables.TransferableGroupEditableElement> editableElements_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Transferables.TransferableGroupEditableElement>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Transferables.TransferableGroupEditableElement> EditableElements {
      get { return editableElements_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableGroup);
    }

    /// <summary>
    /// The lists compare element by element in order, so the same entries in a different order make
    /// two groups unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Header, other.Header)) return false;
      if (TypeId != other.TypeId) return false;
      if (EditTypeId != other.EditTypeId) return false;
      if(!entries_.Equals(other.entries_)) return false;
      if(!editableElements_.Equals(other.editableElements_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Both lists are XORed in even when empty, unlike the header and strings, which are skipped
      // at their defaults.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (TypeId.Length != 0) hash ^= TypeId.GetHashCode();
      if (EditTypeId.Length != 0) hash ^= EditTypeId.GetHashCode();
      hash ^= entries_.GetHashCode();
      hash ^= editableElements_.GetHashCode();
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
    /// Header, type id and edit type id use tags 10, 18 and 26 (fields 1 to 3, length-delimited).
    /// Each list then writes one tagged, length-prefixed record per element through its codec, and
    /// an empty list writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (TypeId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TypeId);
      }
      if (EditTypeId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(EditTypeId);
      }
      entries_.WriteTo(output, _repeated_entries_codec);
      editableElements_.WriteTo(output, _repeated_editableElements_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The three singular fields cost one tag byte plus their payload; each list's codec sums the
      // tag and length-prefixed size of every element.
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (TypeId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TypeId);
      }
      if (EditTypeId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EditTypeId);
      }
      size += entries_.CalculateSize(_repeated_entries_codec);
      size += editableElements_.CalculateSize(_repeated_editableElements_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroup other) {
      // A null source leaves this group unchanged.
      if (other == null) {
        return;
      }
      // An existing header is merged into rather than replaced; an empty one is created first when
      // this group has none.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::CyveZo.Protobuf.Transferables.TransferableHeader();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.TypeId.Length != 0) {
        TypeId = other.TypeId;
      }
      if (other.EditTypeId.Length != 0) {
        EditTypeId = other.EditTypeId;
      }
      // Source elements are appended after the existing ones, with no matching or removal of
      // duplicates, so merging the same group twice doubles both lists.
      entries_.Add(other.entries_);
      editableElements_.Add(other.editableElements_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input. Singular strings take their last value, and each
      // list grows with every matching record.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unmatched tags, including a known field sent with a different wire type, are kept in
            // the unknown set so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (header_ == null) {
              Header = new global::CyveZo.Protobuf.Transferables.TransferableHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            TypeId = input.ReadString();
            break;
          }
          case 26: {
            EditTypeId = input.ReadString();
            break;
          }
          case 34: {
            // Each tag-34 record adds one entry, so entries interleaved with other fields on the
            // wire still collect in read order.
            entries_.AddEntriesFrom(input, _repeated_entries_codec);
            break;
          }
          case 42: {
            // Each tag-42 record adds one editable element, appended after any already present.
            editableElements_.AddEntriesFrom(input, _repeated_editableElements_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
