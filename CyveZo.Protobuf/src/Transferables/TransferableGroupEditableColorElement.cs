/*
 * Defines a protocol buffer message that carries a single string, ColorId, plus the reflection
 * holder that provides its descriptor. The holder's static constructor decodes the embedded
 * descriptor and registers this class with its Parser and the property name "ColorId".
 * Descriptor.MessageTypes[0] therefore points at this type. Messages start empty, are populated by
 * MergeFrom from a stream or another message, and are serialized through CalculateSize and
 * WriteTo. Fields this class does not know are collected in _unknownFields and written back
 * unchanged, so they are not lost when a message is read and re-sent.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/transferable_group/transferable_group_editable_color_element.proto</summary>
  public static partial class TransferableGroupEditableColorElementReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/transferable_group/transferable_group_editable_color_element.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static TransferableGroupEditableColorElementReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ClB0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXBfZWRpdGFibGVfY29sb3JfZWxlbWVudC5wcm90bxIYdnJvaWRf",
            "Y29yZS50cmFuc2ZlcmFibGVzIjkKJVRyYW5zZmVyYWJsZUdyb3VwRWRpdGFi",
            "bGVDb2xvckVsZW1lbnQSEAoIY29sb3JfaWQYASABKAlCIKoCHUN5dmVaby5Q",
            "cm90b2J1Zi5UcmFuc2ZlcmFibGVzYgZwcm90bzM="));
      // Reflection finds the accessor through the name "ColorId", so it must match the property.
      // The three nulls declare no oneofs, nested enums or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement), global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElement.Parser, new[]{ "ColorId" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TransferableGroupEditableColorElement : pb::IMessage<TransferableGroupEditableColorElement>
  {
    /// <summary>
    /// A single parser for the whole type; its factory hands each parse a new empty message.
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroupEditableColorElement> _parser = new pb::MessageParser<TransferableGroupEditableColorElement>(() => new TransferableGroupEditableColorElement());
    /// <summary>
    /// Remains null until unknown data is read or merged in; the code below checks for null before
    /// using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEditableColorElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Only one message type is registered in the file, so index 0 is this class.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEditableColorElementReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableColorElement() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableColorElement(TransferableGroupEditableColorElement other) : this() {
      // Because strings are immutable, sharing the reference is a full copy. The unknown fields
      // are cloned so later changes to one message do not reach the other.
      colorId_ = other.colorId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableColorElement Clone() {
      return new TransferableGroupEditableColorElement(this);
    }

    /// <summary>Field number for the "color_id" field.</summary>
    public const int ColorIdFieldNumber = 1;
    /// <summary>
    /// Empty by default and never null, since the setter rejects null.
    /// </summary>
    private string colorId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ColorId {
      get { return colorId_; }
      set {
        // Throws on null, so the later ColorId.Length reads are always safe to make.
        colorId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableGroupEditableColorElement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEditableColorElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ordinal string comparison. Unknown fields are included, so the same ColorId with different
      // unread data makes the messages unequal.
      if (ColorId != other.ColorId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty ColorId contributes nothing, mirroring its omission on the wire; an empty message
      // with no unknown fields hashes to 1.
      if (ColorId.Length != 0) hash ^= ColorId.GetHashCode();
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
      // An empty ColorId is not written at all. Tag 10 is (1 << 3) | 2: field 1, length-delimited.
      if (ColorId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ColorId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ColorId.Length != 0) {
        // One tag byte, plus ComputeStringSize's length prefix and UTF-8 bytes; for ColorId "red"
        // that is 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ColorId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEditableColorElement other) {
      // Passing null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only a non-empty ColorId replaces the current one, so an empty source value cannot erase
      // it; unknown fields are merged from both sides.
      if (other.ColorId.Length != 0) {
        ColorId = other.ColorId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag yields 0 once the input is exhausted, which ends parsing.
      while ((tag = input.ReadTag()) != 0) {
      // The tag's low three bits are its wire type, and 4 marks end-group; returning gives that
      // tag back to the enclosing group's reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag other than 10, including field 1 with a different wire type, is kept as
            // unknown data rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 occurs more than once, later reads overwrite earlier ones.
            ColorId = input.ReadString();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
