/*
 * Wraps an optional TransferElementInfo in a single-member oneof, so a message can tell an absent
 * body from a present empty one, and builds the reflection descriptor for that wrapper. The static
 * holder builds its descriptor once, after the TransferElementInfo descriptor it depends on, and
 * the message's Descriptor returns entry 0 of it. The oneof state is split across optionalBody_
 * and optionalBodyCase_, which the Body setter and ClearOptionalBody keep in step. Copying,
 * comparing, hashing, sizing, writing and merging all branch on the case.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  public static class OptionalTransferElementInfoReflection {

    #region Descriptor
    private static pbr::FileDescriptor descriptor;
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// Runs once, before Descriptor is first read. The base64 text is a serialized file descriptor.
    /// FromGeneratedCode resolves it against the imported TransferElementInfo file descriptor and
    /// binds its one message to this class, its parser, the Body property and the OptionalBody
    /// oneof.
    /// </summary>
    static OptionalTransferElementInfoReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkRzcGVjaWZpY3MvdHJhbnNmZXJfZWxlbWVudF9pbmZvL29wdGlvbmFsX3Ry",
            "YW5zZmVyX2VsZW1lbnRfaW5mby5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZp",
            "Y3MaO3NwZWNpZmljcy90cmFuc2Zlcl9lbGVtZW50X2luZm8vdHJhbnNmZXJf",
            "ZWxlbWVudF9pbmZvLnByb3RvImkKG09wdGlvbmFsVHJhbnNmZXJFbGVtZW50",
            "SW5mbxI5CgRib2R5GAEgASgLMikudnJvaWRfY29yZS5zcGVjaWZpY3MuVHJh",
            "bnNmZXJFbGVtZW50SW5mb0gAQg8KDW9wdGlvbmFsX2JvZHlCH6oCHFZSb2lk",
            "Q29yZS5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.TransferElementInfoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo), global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo.Parser, new[]{ "Body" }, new[]{ "OptionalBody" }, null, null)
          }));
    }
    #endregion

  }
#region Messages

  public sealed class OptionalTransferElementInfo : pb::IMessage<OptionalTransferElementInfo>
  {
    private static readonly pb::MessageParser<OptionalTransferElementInfo> _parser = new pb::MessageParser<OptionalTransferElementInfo>(() => new OptionalTransferElementInfo());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<OptionalTransferElementInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalTransferElementInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalTransferElementInfo(OptionalTransferElementInfo other) : this() {
      // Only a set body is deep-copied via Clone; with case None the copy keeps its default empty
      // oneof.
      switch (other.OptionalBodyCase) {
        case OptionalBodyOneofCase.Body:
          Body = other.Body.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalTransferElementInfo Clone() {
      return new OptionalTransferElementInfo(this);
    }

    /// <summary>Field number for the "body" field.</summary>
    public const int BodyFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.TransferElementInfo Body {
      get { return optionalBodyCase_ == OptionalBodyOneofCase.Body ? (global::CyveZo.Protobuf.Specifics.TransferElementInfo) optionalBody_ : null; }
      set {
        // Null clears the oneof to None instead of storing an empty body. Any non-null message,
        // even an empty one, sets case Body and will be serialized.
        optionalBody_ = value;
        optionalBodyCase_ = value == null ? OptionalBodyOneofCase.None : OptionalBodyOneofCase.Body;
      }
    }

    /// <summary>
    /// Typed as object for the oneof; it is read only through Body, which casts it when
    /// optionalBodyCase_ says Body.
    /// </summary>
    private object optionalBody_;
    /// <summary>Enum of possible cases for the "optional_body" oneof.</summary>
    public enum OptionalBodyOneofCase {
      None = 0,
      Body = 1,
    }
    private OptionalBodyOneofCase optionalBodyCase_ = OptionalBodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalBodyOneofCase OptionalBodyCase {
      get { return optionalBodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOptionalBody() {
      optionalBodyCase_ = OptionalBodyOneofCase.None;
      optionalBody_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as OptionalTransferElementInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(OptionalTransferElementInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // When neither message has a body, both Body values are null and both cases are None, so
      // they compare equal.
      if (!object.Equals(Body, other.Body)) return false;
      if (OptionalBodyCase != other.OptionalBodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // XOR starting at 1: with no body and no unknown fields the hash is 1 ^ 0 = 1; with a body
      // of hash h it is 1 ^ h ^ 1 = h.
      if (optionalBodyCase_ == OptionalBodyOneofCase.Body) hash ^= Body.GetHashCode();
      hash ^= (int) optionalBodyCase_;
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
      if (optionalBodyCase_ == OptionalBodyOneofCase.Body) {
        // Tag 10 is field 1 with wire type 2, length-delimited: (1 << 3) | 2. It is written
        // whenever the case is Body, even for an empty body, so presence survives a round trip.
        output.WriteRawTag(10);
        output.WriteMessage(Body);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (optionalBodyCase_ == OptionalBodyOneofCase.Body) {
        // One byte for tag 10 plus the length prefix and body bytes. An empty body costs 1 + 1 = 2
        // bytes, its length prefix being the single byte 0.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Body);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(OptionalTransferElementInfo other) {
      if (other == null) {
        return;
      }
      switch (other.OptionalBodyCase) {
        case OptionalBodyOneofCase.Body:
          // A missing body is created empty first, and then other's body is merged in field by
          // field. Existing non-empty strings are therefore overwritten only by non-empty ones.
          if (Body == null) {
            Body = new global::CyveZo.Protobuf.Specifics.TransferElementInfo();
          }
          Body.MergeFrom(other.Body);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          global::CyveZo.Protobuf.Specifics.TransferElementInfo subBuilder = new global::CyveZo.Protobuf.Specifics.TransferElementInfo();
          // An existing body is copied into the fresh builder before reading, so repeated field-1
          // entries on the wire merge. The builder then replaces the Body reference, so a
          // reference to the previous body object held elsewhere no longer reflects this message.
          if (optionalBodyCase_ == OptionalBodyOneofCase.Body) {
            subBuilder.MergeFrom(Body);
          }
          input.ReadMessage(subBuilder);
          Body = subBuilder;
          break;
        }
      }
      }
    }

  }

#endregion
}

#endregion Designer generated code
