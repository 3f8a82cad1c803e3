/*
 * Defines a protocol buffer message whose only field is the string BoolId, along with the
 * reflection holder that describes it. The holder decodes its embedded descriptor once and
 * registers this class, its Parser and the property name "BoolId", which lets
 * Descriptor.MessageTypes[0] resolve here. Callers build an empty message, fill it through
 * MergeFrom from a CodedInputStream or another instance, and serialize it with CalculateSize and
 * WriteTo. Unrecognized tags are parked in _unknownFields and emitted again on write, so data this
 * class does not model survives a round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/transferable_group/transferable_group_editable_bool_element.proto</summary>
  public static partial class TransferableGroupEditableBoolElementReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/transferable_group/transferable_group_editable_bool_element.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static TransferableGroupEditableBoolElementReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ck90cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXBfZWRpdGFibGVfYm9vbF9lbGVtZW50LnByb3RvEhh2cm9pZF9j",
            "b3JlLnRyYW5zZmVyYWJsZXMiNwokVHJhbnNmZXJhYmxlR3JvdXBFZGl0YWJs",
            "ZUJvb2xFbGVtZW50Eg8KB2Jvb2xfaWQYASABKAlCIKoCHUN5dmVaby5Qcm90",
            "b2J1Zi5UcmFuc2ZlcmFibGVzYgZwcm90bzM="));
      // "BoolId" has to match the property name, since reflection and JSON formatting locate the
      // accessor through it. The nulls mean no oneofs, nested enums or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement), global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElement.Parser, new[]{ "BoolId" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TransferableGroupEditableBoolElement : pb::IMessage<TransferableGroupEditableBoolElement>
  {
    /// <summary>
    /// Shared by all callers; the lambda gives each parse a new empty instance to fill.
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroupEditableBoolElement> _parser = new pb::MessageParser<TransferableGroupEditableBoolElement>(() => new TransferableGroupEditableBoolElement());
    /// <summary>
    /// Null until the first unknown field arrives; Equals, GetHashCode, WriteTo and CalculateSize
    /// all allow for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEditableBoolElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The file holds a single message type, so index 0 always refers to this class.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoolElementReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableBoolElement() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableBoolElement(TransferableGroupEditableBoolElement other) : this() {
      // Copying the string reference is enough because strings cannot change. Cloning the unknown
      // field set keeps the copy from sharing it with the source.
      boolId_ = other.boolId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableBoolElement Clone() {
      return new TransferableGroupEditableBoolElement(this);
    }

    /// <summary>Field number for the "bool_id" field.</summary>
    public const int BoolIdFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string and never holds null, because the setter refuses it.
    /// </summary>
    private string boolId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BoolId {
      get { return boolId_; }
      set {
        // A null value throws ArgumentNullException here, which keeps the BoolId.Length reads
        // below from failing.
        boolId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableGroupEditableBoolElement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEditableBoolElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings are compared ordinally. Unknown fields count too, so equal BoolId values with
      // different unread data still compare unequal.
      if (BoolId != other.BoolId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty BoolId is left out of the hash, as it is left out of the output; with no unknown
      // fields an empty message hashes to 1.
      if (BoolId.Length != 0) hash ^= BoolId.GetHashCode();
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
      // An empty BoolId writes nothing. Tag 10 encodes field 1 with wire type 2, computed as (1 <<
      // 3) | 2.
      if (BoolId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(BoolId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (BoolId.Length != 0) {
        // One byte for tag 10, plus the length prefix and UTF-8 bytes from ComputeStringSize;
        // BoolId "abc" adds 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BoolId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEditableBoolElement other) {
      // A null source is ignored without throwing.
      if (other == null) {
        return;
      }
      // An empty BoolId in the source never clears a value already set here; unknown fields from
      // both messages are merged.
      if (other.BoolId.Length != 0) {
        BoolId = other.BoolId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // A tag of 0 signals the end of the input and stops the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type sits in the low three bits of the tag, and 4 is end-group; returning hands that
      // tag back to the reader of the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognized tags, including field 1 sent with another wire type, are stored instead
            // of raising an error.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated field 1 overwrites the earlier value, so the last occurrence is kept.
            BoolId = input.ReadString();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
