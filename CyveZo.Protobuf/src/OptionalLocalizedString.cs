/*
 * Wraps one LocalizedString in a single-member oneof, so the message can tell a missing body from
 * an empty one, and converts itself to and from the protobuf binary format. The body is stored in
 * optionalBody_ next to optionalBodyCase_, and reads go through the case: Body returns null unless
 * the case is Body. Writing, sizing, hashing and merging all test the case first. Unrecognised
 * fields are kept in _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class OptionalLocalizedString : pb::IMessage<OptionalLocalizedString> {
    private static readonly pb::MessageParser<OptionalLocalizedString> _parser = new pb::MessageParser<OptionalLocalizedString>(() => new OptionalLocalizedString());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<OptionalLocalizedString> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 because this is the second message listed in LocalizedStringReflection's
      // descriptor.
      get { return global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OptionalLocalizedString() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OptionalLocalizedString(OptionalLocalizedString other) : this() {
      switch (other.OptionalBodyCase) {
        case OptionalBodyOneofCase.Body:
          // Clones the body so the copy does not share a mutable LocalizedString with the source.
          Body = other.Body.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OptionalLocalizedString Clone() {
      return new OptionalLocalizedString(this);
    }

    /// <summary>Field number for the "body" field.</summary>
    public const int BodyFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::CyveZo.Protobuf.LocalizedString Body {
      // Null whenever the case is None, including after ClearOptionalBody.
      get { return optionalBodyCase_ == OptionalBodyOneofCase.Body ? (global::CyveZo.Protobuf.LocalizedString) optionalBody_ : null; }
      set {
        optionalBody_ = value;
        // Assigning null clears the oneof, so Body = null has the same effect as
        // ClearOptionalBody.
        optionalBodyCase_ = value == null ? OptionalBodyOneofCase.None : OptionalBodyOneofCase.Body;
      }
    }

    /// <summary>
    /// Typed object so it can hold any member of the oneof; only LocalizedString is stored here.
    /// </summary>
    private object optionalBody_;
    /// <summary>Enum of possible cases for the "optional_body" oneof.</summary>
    public enum OptionalBodyOneofCase {
      None = 0,
      Body = 1,
    }
    private OptionalBodyOneofCase optionalBodyCase_ = OptionalBodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OptionalBodyOneofCase OptionalBodyCase {
      get { return optionalBodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void ClearOptionalBody() {
      // Both fields are reset together so the case never claims a body that is gone.
      optionalBodyCase_ = OptionalBodyOneofCase.None;
      optionalBody_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as OptionalLocalizedString);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(OptionalLocalizedString other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Body is null when unset, so two unset instances pass this check, and the case check that
      // follows then also matches.
      if (!object.Equals(Body, other.Body)) return false;
      if (OptionalBodyCase != other.OptionalBodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (optionalBodyCase_ == OptionalBodyOneofCase.Body) hash ^= Body.GetHashCode();
      // Adds the case number, so the hash also reflects whether a body is set.
      hash ^= (int) optionalBodyCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (optionalBodyCase_ == OptionalBodyOneofCase.Body) {
        // Tag 10 is field 1 with wire type 2, and WriteMessage writes the body's length before its
        // bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Body);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (optionalBodyCase_ == OptionalBodyOneofCase.Body) {
        // One tag byte plus ComputeMessageSize, which counts both the length prefix and the body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Body);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(OptionalLocalizedString other) {
      if (other == null) {
        return;
      }
      switch (other.OptionalBodyCase) {
        case OptionalBodyOneofCase.Body:
          // Merges field by field into the current body, creating one first if none is set; an
          // existing instance is changed in place.
          if (Body == null) {
            Body = new global::CyveZo.Protobuf.LocalizedString();
          }
          Body.MergeFrom(other.Body);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A fresh instance is seeded with the current body before the input message is merged
            // over it. A second occurrence of field 1 therefore merges with the first rather than
            // replacing it, and the body held before stays unchanged.
            global::CyveZo.Protobuf.LocalizedString subBuilder = new global::CyveZo.Protobuf.LocalizedString();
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
