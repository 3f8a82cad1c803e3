/*
 * Defines a message holding a single string, FloatId, and the static holder that builds its
 * descriptor. The holder's static constructor decodes an embedded descriptor and registers the
 * message's CLR type, parser and property name. The message's Descriptor property reads from that
 * holder. Reading goes through MergeFrom(CodedInputStream), writing through WriteTo, and
 * CalculateSize must agree byte for byte with WriteTo. Equality, hashing, writing and merging all
 * treat an empty FloatId as unset. Fields with tags the reader does not recognize are kept in
 * _unknownFields and written back out, so they survive a read and write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/transferable_group/transferable_group_editable_float_element.proto</summary>
  public static partial class TransferableGroupEditableFloatElementReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/transferable_group/transferable_group_editable_float_element.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor below and only read afterwards through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this before the first access to Descriptor, so callers never see a null
    /// descriptor.
    /// </summary>
    static TransferableGroupEditableFloatElementReflection() {
      // The joined base64 text decodes to the serialized descriptor bytes that FromGeneratedCode
      // expects; editing any fragment breaks that decoding.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ClB0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXBfZWRpdGFibGVfZmxvYXRfZWxlbWVudC5wcm90bxIYdnJvaWRf",
            "Y29yZS50cmFuc2ZlcmFibGVzIjkKJVRyYW5zZmVyYWJsZUdyb3VwRWRpdGFi",
            "bGVGbG9hdEVsZW1lbnQSEAoIZmxvYXRfaWQYASABKAlCIKoCHUN5dmVaby5Q",
            "cm90b2J1Zi5UcmFuc2ZlcmFibGVzYgZwcm90bzM="));
      // The empty array means this descriptor depends on no other file. The single
      // GeneratedClrTypeInfo binds message index 0 to this class, its parser and the property name
      // "FloatId". The nulls mean the message has no oneofs, nested enums, extensions or nested
      // types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement), global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElement.Parser, new[]{ "FloatId" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TransferableGroupEditableFloatElement : pb::IMessage<TransferableGroupEditableFloatElement>
  {
    /// <summary>
    /// One parser is shared by all callers, and its factory gives each parse a fresh, empty
    /// instance to merge into.
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroupEditableFloatElement> _parser = new pb::MessageParser<TransferableGroupEditableFloatElement>(() => new TransferableGroupEditableFloatElement());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEditableFloatElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 picks the first message type in the holder's file descriptor, which is this
      // message.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEditableFloatElementReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableFloatElement() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableFloatElement(TransferableGroupEditableFloatElement other) : this() {
      // Strings are immutable, so sharing the reference gives an independent copy.
      floatId_ = other.floatId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableFloatElement Clone() {
      return new TransferableGroupEditableFloatElement(this);
    }

    /// <summary>Field number for the "float_id" field.</summary>
    public const int FloatIdFieldNumber = 1;
    /// <summary>
    /// Starts as "" and the setter rejects null, so FloatId is never null and the code below can
    /// test .Length without a null check.
    /// </summary>
    private string floatId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FloatId {
      get { return floatId_; }
      set {
        // Throws ArgumentNullException on null instead of storing it.
        floatId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableGroupEditableFloatElement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEditableFloatElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares the text ordinally, so two distinct instances with the same id compare
      // equal here.
      if (FloatId != other.FloatId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1 and XORs in each non-default part. An empty FloatId adds nothing,
      // which matches how it is left off the wire.
      if (FloatId.Length != 0) hash ^= FloatId.GetHashCode();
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
      // An empty string is the default, so it is not written; a reader that sees no field 1 leaves
      // FloatId as "", giving back the same value.
      if (FloatId.Length != 0) {
        // 10 is (field 1 << 3) | wire type 2, which is length-delimited.
        output.WriteRawTag(10);
        output.WriteString(FloatId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (FloatId.Length != 0) {
        // For "abc", the size is 1 tag byte + 1 length byte + 3 UTF-8 bytes = 5. This must stay in
        // step with WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FloatId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEditableFloatElement other) {
      if (other == null) {
        return;
      }
      // An empty FloatId in other never overwrites this one, so a merge cannot clear the field.
      if (other.FloatId.Length != 0) {
        FloatId = other.FloatId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type, and 4 marks the end of a group; returning
      // leaves that tag for the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // This also catches field 1 when it arrives with a wire type other than 2, because its
            // tag is then not 10.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 occurs more than once, each read replaces the last, so the final
            // occurrence wins.
            FloatId = input.ReadString();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
