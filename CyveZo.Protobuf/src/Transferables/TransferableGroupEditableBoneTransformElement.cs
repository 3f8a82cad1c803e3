/*
 * Defines a protocol buffer message with one string field, Key, together with the reflection
 * holder that builds its file descriptor. The holder's static constructor decodes the embedded
 * descriptor and registers this class, its Parser and the property name so that MessageTypes[0]
 * resolves to it. A message starts empty, is filled by MergeFrom from a stream or another message,
 * and is sized by CalculateSize and serialized by WriteTo. Tags the reader does not recognize are
 * kept in _unknownFields, so they are written back out unchanged on the next WriteTo.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/transferable_group/transferable_group_editable_bone_transform_element.proto</summary>
  public static partial class TransferableGroupEditableBoneTransformElementReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/transferable_group/transferable_group_editable_bone_transform_element.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static TransferableGroupEditableBoneTransformElementReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cll0cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZV9ncm91cC90cmFuc2ZlcmFi",
            "bGVfZ3JvdXBfZWRpdGFibGVfYm9uZV90cmFuc2Zvcm1fZWxlbWVudC5wcm90",
            "bxIYdnJvaWRfY29yZS50cmFuc2ZlcmFibGVzIjwKLVRyYW5zZmVyYWJsZUdy",
            "b3VwRWRpdGFibGVCb25lVHJhbnNmb3JtRWxlbWVudBILCgNrZXkYASABKAlC",
            "IKoCHUN5dmVaby5Qcm90b2J1Zi5UcmFuc2ZlcmFibGVzYgZwcm90bzM="));
      // The name "Key" must match the public property, because reflection looks up the accessor by
      // it. The trailing nulls declare no oneofs, nested enums or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement), global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElement.Parser, new[]{ "Key" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TransferableGroupEditableBoneTransformElement : pb::IMessage<TransferableGroupEditableBoneTransformElement>
  {
    /// <summary>
    /// One shared parser; its factory returns a fresh empty message for every parse.
    /// </summary>
    private static readonly pb::MessageParser<TransferableGroupEditableBoneTransformElement> _parser = new pb::MessageParser<TransferableGroupEditableBoneTransformElement>(() => new TransferableGroupEditableBoneTransformElement());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged; every use below checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferableGroupEditableBoneTransformElement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is valid because the file registers exactly one message type, this one.
      get { return global::CyveZo.Protobuf.Transferables.TransferableGroupEditableBoneTransformElementReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableBoneTransformElement() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableBoneTransformElement(TransferableGroupEditableBoneTransformElement other) : this() {
      // Strings are immutable, so copying the reference yields an independent copy. The unknown
      // field set is cloned so the two messages do not share it.
      key_ = other.key_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferableGroupEditableBoneTransformElement Clone() {
      return new TransferableGroupEditableBoneTransformElement(this);
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    /// <summary>
    /// Starts empty and can never become null, since the setter rejects null; the Length checks
    /// below rely on that.
    /// </summary>
    private string key_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Key {
      get { return key_; }
      set {
        // CheckNotNull throws for a null value, so assigning null fails here instead of later
        // during WriteTo or CalculateSize.
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferableGroupEditableBoneTransformElement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferableGroupEditableBoneTransformElement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Uses ordinal string equality. Unknown fields also take part, so two messages with the same
      // Key but different unread data compare unequal.
      if (Key != other.Key) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // An empty Key adds nothing, matching its omission on the wire; a message with Key "" and no
      // unknown fields hashes to 1.
      int hash = 1;
      if (Key.Length != 0) hash ^= Key.GetHashCode();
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
      // An empty Key is skipped entirely, so the default costs no bytes. Tag 10 is field number 1
      // shifted left three bits, combined with wire type 2 (length-delimited).
      if (Key.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Key.Length != 0) {
        // The 1 is the single tag byte. ComputeStringSize adds the length prefix plus the UTF-8
        // bytes, so Key "ab" adds 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferableGroupEditableBoneTransformElement other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only a non-empty Key overwrites, so merging from a message whose Key is empty keeps the
      // current value; unknown fields from both sides are combined.
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type, and 4 means end-group; returning lets an
      // enclosing group reader consume that tag.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any other tag, including field 1 with an unexpected wire type, is kept as unknown
            // data rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears more than once, each read replaces the previous value, so the
            // last one wins.
            Key = input.ReadString();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
