/*
 * Wraps an optional SharedElementInfo message in a one-member oneof, where null means no value.
 * The reflection class builds the file descriptor from embedded serialized bytes after the
 * SharedElementInfoReflection descriptor it imports, and the message's Descriptor reads entry 0 of
 * it. The message stores the nested message in optionalBody_, with optionalBodyCase_ beside it,
 * and the Body setter keeps the two in step. Copying, equality, hashing, sizing, writing and
 * merging all branch on the case. Nested data is deep-copied on Clone and merged field by field on
 * MergeFrom, and tag 10 carries it on the wire.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/shared_element_info/optional_shared_element_info.proto</summary>
  public static partial class OptionalSharedElementInfoReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/shared_element_info/optional_shared_element_info.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The SharedElementInfoReflection descriptor is read while the dependency array is built, so
    /// that class's static constructor completes before this descriptor is created.
    /// </summary>
    static OptionalSharedElementInfoReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkBzcGVjaWZpY3Mvc2hhcmVkX2VsZW1lbnRfaW5mby9vcHRpb25hbF9zaGFy",
            "ZWRfZWxlbWVudF9pbmZvLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxo3",
            "c3BlY2lmaWNzL3NoYXJlZF9lbGVtZW50X2luZm8vc2hhcmVkX2VsZW1lbnRf",
            "aW5mby5wcm90byJlChlPcHRpb25hbFNoYXJlZEVsZW1lbnRJbmZvEjcKBGJv",
            "ZHkYASABKAsyJy52cm9pZF9jb3JlLnNwZWNpZmljcy5TaGFyZWRFbGVtZW50",
            "SW5mb0gAQg8KDW9wdGlvbmFsX2JvZHlCHKoCGUN5dmVaby5Qcm90b2J1Zi5T",
            "cGVjaWZpY3NiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.SharedElementInfoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo), global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo.Parser, new[]{ "Body" }, new[]{ "OptionalBody" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class OptionalSharedElementInfo : pb::IMessage<OptionalSharedElementInfo>
  {
    private static readonly pb::MessageParser<OptionalSharedElementInfo> _parser = new pb::MessageParser<OptionalSharedElementInfo>(() => new OptionalSharedElementInfo());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<OptionalSharedElementInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfoReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalSharedElementInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalSharedElementInfo(OptionalSharedElementInfo other) : this() {
      // Body is a mutable message, so it is cloned; sharing the reference would let later changes
      // to the copy show up in the source, and the reverse.
      switch (other.OptionalBodyCase) {
        case OptionalBodyOneofCase.Body:
          Body = other.Body.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalSharedElementInfo Clone() {
      return new OptionalSharedElementInfo(this);
    }

    /// <summary>Field number for the "body" field.</summary>
    public const int BodyFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.SharedElementInfo Body {
      // Unset reads as null. There is no HasBody here, so callers test for null or check
      // OptionalBodyCase.
      get { return optionalBodyCase_ == OptionalBodyOneofCase.Body ? (global::CyveZo.Protobuf.Specifics.SharedElementInfo) optionalBody_ : null; }
      set {
        optionalBody_ = value;
        // Assigning null clears the oneof rather than storing a null body, so a case of Body
        // always comes with a non-null value.
        optionalBodyCase_ = value == null ? OptionalBodyOneofCase.None : OptionalBodyOneofCase.Body;
      }
    }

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
      return Equals(other as OptionalSharedElementInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(OptionalSharedElementInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns false when exactly one side is null and otherwise defers to
      // SharedElementInfo's Equals, so two distinct instances can still compare equal.
      if (!object.Equals(Body, other.Body)) return false;
      if (OptionalBodyCase != other.OptionalBodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The body's hash is taken only when it is set, because Body is null otherwise.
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
        // Tag 10 is field 1 with wire type 2, length-delimited: (1 << 3) | 2 = 10. WriteMessage
        // puts the body's length before its bytes.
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
        // ComputeMessageSize counts both the length prefix and the body, so a 5-byte body gives 1
        // + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Body);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(OptionalSharedElementInfo other) {
      if (other == null) {
        return;
      }
      switch (other.OptionalBodyCase) {
        case OptionalBodyOneofCase.Body:
          // The source's body is merged into this one field by field instead of replacing it. An
          // unset body here starts from an empty instance, and the setter switches the case to
          // Body.
          if (Body == null) {
            Body = new global::CyveZo.Protobuf.Specifics.SharedElementInfo();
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
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A fresh builder first takes any body already held, then the input is read on top of
            // it, so a repeated tag 10 merges into the earlier value. Assigning the builder
            // afterwards sets the case to Body even when the read message is empty.
            global::CyveZo.Protobuf.Specifics.SharedElementInfo subBuilder = new global::CyveZo.Protobuf.Specifics.SharedElementInfo();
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
}

#endregion Designer generated code
