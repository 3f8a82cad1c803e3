/*
 * Defines a message with an enum Type and a repeated list of
 * TransferableGroupEditableTemplateContentElement messages in Contents. Its descriptor is entry 1
 * of TransferableGroupEditableTemplateElementReflection.Descriptor. One shared codec for tag 18 is
 * used for writing, sizing and reading the list, which keeps those three steps in agreement. Type
 * is skipped on the wire, in the hash and in merges whenever it equals Mesh, its initial value.
 * Contents is always written entry by entry, and merging adds entries instead of replacing them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TransferableGroupEditableTemplateElement : pb::IMessage<TransferableGroupEditableTemplateElement>
  {
    /// <summary>
    /// Shared by all callers; each parse starts from a fresh instance made by the factory.
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroupEditableTemplateElement> _parser = new pb::MessageParser<TransferableGroupEditableTemplateElement>(() => new TransferableGroupEditableTemplateElement());
    /// <summary>
    /// Null until an unrecognized field is read or merged in; the uses below check for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEditableTemplateElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects the second message type in that holder's descriptor, so this index must
      // match where this message sits in that file.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateElementReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableTemplateElement() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableTemplateElement(TransferableGroupEditableTemplateElement other) : this() {
      type_ = other.type_;
      // Cloning gives the copy its own list, so adding to or removing from one message's Contents
      // does not change the other.
      contents_ = other.contents_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableTemplateElement Clone() {
      return new TransferableGroupEditableTemplateElement(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// Starts as Mesh. WriteTo, CalculateSize, GetHashCode and MergeFrom all treat Mesh as "not
    /// set".
    /// </summary>
    private global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateType type_ = global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateType.Mesh;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateType Type {
      get { return type_; }
      set {
        // There is no range check; any int cast to the enum is stored, including values the enum
        // does not name.
        type_ = value;
      }
    }

    /// <summary>Field number for the "contents" field.</summary>
    public const int ContentsFieldNumber = 2;
    /// <summary>
    /// 18 is (field 2 &lt;&lt; 3) | wire type 2, so each entry is written as its own
    /// length-delimited record under that tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement> _repeated_contents_codec
        = pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement.Parser);
    /// <summary>
    /// The field is readonly and Contents has no setter, so callers change the list in place and
    /// can never replace or null it.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement> contents_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateContentElement> Contents {
      get { return contents_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableGroupEditableTemplateElement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEditableTemplateElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      // The list comparison checks the count and then each entry in order, so the same entries in
      // a different order are unequal.
      if(!contents_.Equals(other.contents_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Mesh is skipped so that a message with Type Mesh hashes like one whose Type was never
      // changed.
      if (Type != global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateType.Mesh) hash ^= Type.GetHashCode();
      hash ^= contents_.GetHashCode();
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
      if (Type != global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateType.Mesh) {
        // 8 is (field 1 << 3) | wire type 0, a varint.
        output.WriteRawTag(8);
        output.WriteEnum((int) Type);
      }
      // An empty list writes nothing. Otherwise each entry gets its own tag 18, length prefix and
      // body.
      contents_.WriteTo(output, _repeated_contents_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Type != global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateType.Mesh) {
        // The enum is sized as a varint of its int value, plus 1 byte for tag 8.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
      }
      // Uses the same codec as WriteTo, so the total matches the bytes actually written.
      size += contents_.CalculateSize(_repeated_contents_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEditableTemplateElement other) {
      if (other == null) {
        return;
      }
      // A Mesh Type in other is treated as unset, so merging never resets this Type back to Mesh.
      if (other.Type != global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateType.Mesh) {
        Type = other.Type;
      }
      // Entries are added after the existing ones: merging 3 entries into 2 leaves 5, and nothing
      // is removed or deduplicated.
      contents_.Add(other.contents_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is end-group; returning hands that tag back to the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags the switch does not recognize, including field 1 or 2 with an unexpected wire
            // type, are kept for round-tripping.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // The read value is cast without validation, matching how the Type setter accepts any
            // value.
            Type = (global::CyveZo.Protobuf.Transferables.TransferableGroupEditableTemplateType) input.ReadEnum();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 adds entries, so repeated occurrences add up instead of
            // overwriting.
            contents_.AddEntriesFrom(input, _repeated_contents_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
