/*
 * Wraps a single HairCrossSection enum value in a one-member oneof, so that an explicit value,
 * including the enum's Diamond default, can be told apart from no value at all. The reflection
 * class builds the file descriptor once from embedded serialized bytes, after the
 * HairCrossSectionReflection descriptor it depends on, and the message's Descriptor reads entry 0
 * of it. The message keeps the value boxed in optionalBody_, with optionalBodyCase_ beside it.
 * Every accessor, Equals, WriteTo, CalculateSize and both MergeFrom overloads branch on that case.
 * Parsing and writing use tag 8, and tags the type does not know travel through _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/cross_section/optional_hair_cross_section.proto</summary>
  public static partial class OptionalHairCrossSectionReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/cross_section/optional_hair_cross_section.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of any static member of this class. If the byte string fails
    /// to decode or the descriptor fails to build, it throws, and the class then stays unusable for
    /// the rest of the run.
    /// </summary>
    static OptionalHairCrossSectionReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkdzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9jcm9zc19zZWN0aW9uL29wdGlv",
            "bmFsX2hhaXJfY3Jvc3Nfc2VjdGlvbi5wcm90bxIUdnJvaWRfY29yZS5zcGVj",
            "aWZpY3MaPnNwZWNpZmljcy9hZGRpdGlvbi9oYWlyL2Nyb3NzX3NlY3Rpb24v",
            "aGFpcl9jcm9zc19zZWN0aW9uLnByb3RvImMKGE9wdGlvbmFsSGFpckNyb3Nz",
            "U2VjdGlvbhI2CgRib2R5GAEgASgOMiYudnJvaWRfY29yZS5zcGVjaWZpY3Mu",
            "SGFpckNyb3NzU2VjdGlvbkgAQg8KDW9wdGlvbmFsX2JvZHlCHKoCGUN5dmVa",
            "by5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.HairCrossSectionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.OptionalHairCrossSection), global::CyveZo.Protobuf.Specifics.OptionalHairCrossSection.Parser, new[]{ "Body" }, new[]{ "OptionalBody" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class OptionalHairCrossSection : pb::IMessage<OptionalHairCrossSection>
  {
    /// <summary>
    /// One shared parser whose factory returns a fresh empty message for every parse, so parsed
    /// messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<OptionalHairCrossSection> _parser = new pb::MessageParser<OptionalHairCrossSection>(() => new OptionalHairCrossSection());
    /// <summary>
    /// Holds fields read from the input that this type has no member for. It stays null until the
    /// first such field arrives, and WriteTo writes it back out so those fields survive a round
    /// trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<OptionalHairCrossSection> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.OptionalHairCrossSectionReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalHairCrossSection() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalHairCrossSection(OptionalHairCrossSection other) : this() {
      // An enum value needs no deep copy, so plain assignment is enough. When the other message
      // has no value, the switch matches nothing and the new message keeps its case of None.
      switch (other.OptionalBodyCase) {
        case OptionalBodyOneofCase.Body:
          Body = other.Body;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OptionalHairCrossSection Clone() {
      return new OptionalHairCrossSection(this);
    }

    /// <summary>Field number for the "body" field.</summary>
    public const int BodyFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairCrossSection Body {
      // Unset reads as HairCrossSection.Diamond, exactly like a set Diamond; use HasBody or
      // OptionalBodyCase to tell the two apart.
      get { return HasBody ? (global::CyveZo.Protobuf.Specifics.HairCrossSection) optionalBody_ : global::CyveZo.Protobuf.Specifics.HairCrossSection.Diamond; }
      set {
        // Any value, Diamond included, marks the field as present, so it is then written even when
        // it equals the default.
        optionalBody_ = value;
        optionalBodyCase_ = OptionalBodyOneofCase.Body;
      }
    }
    /// <summary>Gets whether the "body" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasBody {
      get { return optionalBodyCase_ == OptionalBodyOneofCase.Body; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "body" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearBody() {
      // The guard keeps this from wiping a oneof that holds nothing; with only one member, it
      // clears the same state ClearOptionalBody does.
      if (HasBody) {
        ClearOptionalBody();
      }
    }

    /// <summary>
    /// Holds the value boxed. The setter stores a HairCrossSection, parsing stores the raw int from
    /// ReadEnum, and the getter's cast reads either one back.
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
      // Both fields reset together, so no stale value lingers behind a case of None.
      optionalBodyCase_ = OptionalBodyOneofCase.None;
      optionalBody_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as OptionalHairCrossSection);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(OptionalHairCrossSection other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Body alone cannot separate unset from a set Diamond, since both read as Diamond. The case
      // comparison on the next line settles it, so an empty message and one holding Diamond are
      // not equal.
      if (Body != other.Body) return false;
      if (OptionalBodyCase != other.OptionalBodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The enum's hash is mixed in only when the field is set, and the case number is XORed in
      // after it.
      if (HasBody) hash ^= Body.GetHashCode();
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
      if (HasBody) {
        // Tag 8 is field number 1 shifted left three bits, with wire type 0 for a varint: (1 << 3)
        // | 0 = 8.
        output.WriteRawTag(8);
        output.WriteEnum((int) Body);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HasBody) {
        // One byte for tag 8 plus the varint of the enum's number. A value of 3 costs 1 + 1 = 2
        // bytes, while a negative number is sign-extended to ten bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Body);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(OptionalHairCrossSection other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only a set value in the source overwrites this one. An unset source leaves the current
      // value and case alone, so merging never clears the field.
      switch (other.OptionalBodyCase) {
        case OptionalBodyOneofCase.Body:
          Body = other.Body;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unknown tags are kept rather than dropped, so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // If tag 8 repeats, each read replaces the last, so the final occurrence wins. The raw
            // number is stored even when HairCrossSection has no named member for it.
            optionalBody_ = input.ReadEnum();
            optionalBodyCase_ = OptionalBodyOneofCase.Body;
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
