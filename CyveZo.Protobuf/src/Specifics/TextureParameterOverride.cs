/*
 * Describes a texture parameter override as a protobuf message whose single oneof holds at most
 * one of three members: a specific override id, a global resource override id, or an empty
 * DontCare marker. One object field stores whichever value is set and a case field records which
 * member it is, so every setter changes both together and every getter checks the case first. The
 * reflection class builds the file descriptor once, and the message serialises, sizes, compares
 * and merges itself according to that case. Unknown tags are kept in _unknownFields and written
 * back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/material/texture_parameter_override.proto</summary>
  public static partial class TextureParameterOverrideReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/common/material/texture_parameter_override.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set once by the static constructor and only read after that.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the class is first used, and turns the embedded serialized descriptor
    /// bytes into a FileDescriptor.
    /// </summary>
    static TextureParameterOverrideReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjpzcGVjaWZpY3MvY29tbW9uL21hdGVyaWFsL3RleHR1cmVfcGFyYW1ldGVy",
            "X292ZXJyaWRlLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxobZ29vZ2xl",
            "L3Byb3RvYnVmL2VtcHR5LnByb3RvIqEBChhUZXh0dXJlUGFyYW1ldGVyT3Zl",
            "cnJpZGUSHgoUc3BlY2lmaWNfb3ZlcnJpZGVfaWQYASABKAlIABIlChtnbG9i",
            "YWxfcmVzb3VyY2Vfb3ZlcnJpZGVfaWQYAiABKAlIABIrCglkb250X2NhcmUY",
            "AyABKAsyFi5nb29nbGUucHJvdG9idWYuRW1wdHlIAEIRCg9vdmVycmlkZV9z",
            "dGF0dXNCHKoCGUN5dmVaby5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      // Passes the descriptor of Empty as a dependency, since DontCare has that type. It also
      // registers the message class, its parser, its three property names and the name of its
      // oneof for reflection.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.TextureParameterOverride), global::CyveZo.Protobuf.Specifics.TextureParameterOverride.Parser, new[]{ "SpecificOverrideId", "GlobalResourceOverrideId", "DontCare" }, new[]{ "OverrideStatus" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TextureParameterOverride : pb::IMessage<TextureParameterOverride>
  {
    /// <summary>
    /// The parser creates an empty instance and merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<TextureParameterOverride> _parser = new pb::MessageParser<TextureParameterOverride>(() => new TextureParameterOverride());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TextureParameterOverride> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves to the first message type of the file descriptor built above, which triggers the
      // static constructor on first use.
      get { return global::CyveZo.Protobuf.Specifics.TextureParameterOverrideReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureParameterOverride() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureParameterOverride(TextureParameterOverride other) : this() {
      // Copies only the member selected by the source's case, and through its setter so that the
      // case follows. DontCare is cloned rather than shared, and a source whose case is None
      // leaves the copy empty.
      switch (other.OverrideStatusCase) {
        case OverrideStatusOneofCase.SpecificOverrideId:
          SpecificOverrideId = other.SpecificOverrideId;
          break;
        case OverrideStatusOneofCase.GlobalResourceOverrideId:
          GlobalResourceOverrideId = other.GlobalResourceOverrideId;
          break;
        case OverrideStatusOneofCase.DontCare:
          DontCare = other.DontCare.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureParameterOverride Clone() {
      return new TextureParameterOverride(this);
    }

    /// <summary>Field number for the "specific_override_id" field.</summary>
    public const int SpecificOverrideIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SpecificOverrideId {
      // Returns "" whenever another member or no member is set, so an empty result does not prove
      // this member is absent; HasSpecificOverrideId tells that.
      get { return HasSpecificOverrideId ? (string) overrideStatus_ : ""; }
      set {
        // Setting this member replaces whichever member was held before; setting it after
        // GlobalResourceOverrideId, for example, discards that id.
        overrideStatus_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        overrideStatusCase_ = OverrideStatusOneofCase.SpecificOverrideId;
      }
    }
    /// <summary>Gets whether the "specific_override_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasSpecificOverrideId {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.SpecificOverrideId; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "specific_override_id" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearSpecificOverrideId() {
      if (HasSpecificOverrideId) {
        // Clears only when this member is the one set, so calling it never removes a different
        // member.
        ClearOverrideStatus();
      }
    }

    /// <summary>Field number for the "global_resource_override_id" field.</summary>
    public const int GlobalResourceOverrideIdFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GlobalResourceOverrideId {
      get { return HasGlobalResourceOverrideId ? (string) overrideStatus_ : ""; }
      set {
        overrideStatus_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        overrideStatusCase_ = OverrideStatusOneofCase.GlobalResourceOverrideId;
      }
    }
    /// <summary>Gets whether the "global_resource_override_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasGlobalResourceOverrideId {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.GlobalResourceOverrideId; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "global_resource_override_id" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearGlobalResourceOverrideId() {
      if (HasGlobalResourceOverrideId) {
        ClearOverrideStatus();
      }
    }

    /// <summary>Field number for the "dont_care" field.</summary>
    public const int DontCareFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Empty DontCare {
      // Null means DontCare is not the selected member.
      get { return overrideStatusCase_ == OverrideStatusOneofCase.DontCare ? (global::Google.Protobuf.WellKnownTypes.Empty) overrideStatus_ : null; }
      set {
        overrideStatus_ = value;
        // Assigning null clears the whole oneof, even when a different member was selected.
        overrideStatusCase_ = value == null ? OverrideStatusOneofCase.None : OverrideStatusOneofCase.DontCare;
      }
    }

    /// <summary>
    /// Holds a string for either id member, an Empty for DontCare, or null when nothing is set;
    /// only overrideStatusCase_ tells which type it has.
    /// </summary>
    private object overrideStatus_;
    /// <summary>Enum of possible cases for the "override_status" oneof.</summary>
    public enum OverrideStatusOneofCase {
      None = 0,
      SpecificOverrideId = 1,
      GlobalResourceOverrideId = 2,
      DontCare = 3,
    }
    private OverrideStatusOneofCase overrideStatusCase_ = OverrideStatusOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OverrideStatusOneofCase OverrideStatusCase {
      get { return overrideStatusCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOverrideStatus() {
      // Resets both fields together so the stored value and the case never disagree.
      overrideStatusCase_ = OverrideStatusOneofCase.None;
      overrideStatus_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TextureParameterOverride);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TextureParameterOverride other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SpecificOverrideId != other.SpecificOverrideId) return false;
      if (GlobalResourceOverrideId != other.GlobalResourceOverrideId) return false;
      if (!object.Equals(DontCare, other.DontCare)) return false;
      // The accessors alone cannot tell an unset oneof from one set to an empty id. Both return ""
      // and null, yet the cases differ (1 versus 0), so this check makes the two messages unequal.
      if (OverrideStatusCase != other.OverrideStatusCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (HasSpecificOverrideId) hash ^= SpecificOverrideId.GetHashCode();
      if (HasGlobalResourceOverrideId) hash ^= GlobalResourceOverrideId.GetHashCode();
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) hash ^= DontCare.GetHashCode();
      // XORing in the case number keeps an id set to "" from hashing like an unset oneof, in line
      // with Equals.
      hash ^= (int) overrideStatusCase_;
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
      // The selected member is written even when it is "" or an empty message, because presence
      // comes from the case and not from the value.
      if (HasSpecificOverrideId) {
        // Tag 10 is field 1 with wire type 2 (1*8+2); tags 18 and 26 below are fields 2 and 3,
        // also length-prefixed.
        output.WriteRawTag(10);
        output.WriteString(SpecificOverrideId);
      }
      if (HasGlobalResourceOverrideId) {
        output.WriteRawTag(18);
        output.WriteString(GlobalResourceOverrideId);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
        output.WriteRawTag(26);
        output.WriteMessage(DontCare);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HasSpecificOverrideId) {
        // An id set to "" costs one tag byte plus a one-byte zero length, two bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SpecificOverrideId);
      }
      if (HasGlobalResourceOverrideId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GlobalResourceOverrideId);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
        // An Empty without unknown fields encodes to no bytes, so this adds one tag byte and a
        // one-byte zero length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DontCare);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TextureParameterOverride other) {
      if (other == null) {
        return;
      }
      // The source's selected member replaces whatever this instance holds; a source whose case is
      // None changes nothing except the unknown fields.
      switch (other.OverrideStatusCase) {
        case OverrideStatusOneofCase.SpecificOverrideId:
          SpecificOverrideId = other.SpecificOverrideId;
          break;
        case OverrideStatusOneofCase.GlobalResourceOverrideId:
          GlobalResourceOverrideId = other.GlobalResourceOverrideId;
          break;
        case OverrideStatusOneofCase.DontCare:
          // DontCare reads null unless it is already the selected member, so switching from an id
          // creates a fresh Empty before merging.
          if (DontCare == null) {
            DontCare = new global::Google.Protobuf.WellKnownTypes.Empty();
          }
          DontCare.MergeFrom(other.DontCare);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reading stops at a tag of 0, the end of input; when one input holds several oneof tags,
      // the last one read decides the member.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 in the low three bits of a tag marks the end of a group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            SpecificOverrideId = input.ReadString();
            break;
          }
          case 18: {
            GlobalResourceOverrideId = input.ReadString();
            break;
          }
          case 26: {
            // A new Empty is built, seeded from the current DontCare when that member is selected,
            // filled from the input and then assigned. Repeated DontCare tags therefore merge, and
            // the assignment selects DontCare over any id read earlier.
            global::Google.Protobuf.WellKnownTypes.Empty subBuilder = new global::Google.Protobuf.WellKnownTypes.Empty();
            if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
              subBuilder.MergeFrom(DontCare);
            }
            input.ReadMessage(subBuilder);
            DontCare = subBuilder;
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
