/*
 * Defines two protobuf message types and a static holder that builds their shared file descriptor
 * from embedded serialized bytes. Each message's Descriptor property reads its entry from that
 * holder by index. OverrideWithDisableFlag carries a plain string id and a wrapped string whose
 * null state means absent. NonRemovableOverride keeps exactly one of three alternatives in a
 * single object slot tagged by a case enum, and one of those alternatives nests an
 * OverrideWithDisableFlag. Both types follow the same cycle: CalculateSize and WriteTo emit only
 * present fields, MergeFrom reads tag by tag, and unrecognised tags are kept in an unknown-field
 * set so they round-trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/non_removable_override.proto</summary>
  public static partial class NonRemovableOverrideReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/non_removable_override.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first Descriptor read. The dependency list names the Empty and wrapper
    /// descriptors because the messages refer to those types. The order of the GeneratedClrTypeInfo
    /// entries fixes the MessageTypes indexes used below, 0 and 1.
    /// </summary>
    static NonRemovableOverrideReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiZzcGVjaWZpY3Mvbm9uX3JlbW92YWJsZV9vdmVycmlkZS5wcm90bxIUdnJv",
            "aWRfY29yZS5zcGVjaWZpY3MaG2dvb2dsZS9wcm90b2J1Zi9lbXB0eS5wcm90",
            "bxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnByb3RvImwKF092ZXJyaWRl",
            "V2l0aERpc2FibGVGbGFnEhkKEW92ZXJyaWRlX3ZhbHVlX2lkGAEgASgJEjYK",
            "EGRpc2FibGVfdmFsdWVfaWQYAiABKAsyHC5nb29nbGUucHJvdG9idWYuU3Ry",
            "aW5nVmFsdWUizgEKFE5vblJlbW92YWJsZU92ZXJyaWRlEhsKEW92ZXJyaWRl",
            "X3ZhbHVlX2lkGAEgASgJSAASKwoJZG9udF9jYXJlGAMgASgLMhYuZ29vZ2xl",
            "LnByb3RvYnVmLkVtcHR5SAASUwoab3ZlcnJpZGVfd2l0aF9kaXNhYmxlX2Zs",
            "YWcYBCABKAsyLS52cm9pZF9jb3JlLnNwZWNpZmljcy5PdmVycmlkZVdpdGhE",
            "aXNhYmxlRmxhZ0gAQhEKD292ZXJyaWRlX3N0YXR1c0oECAIQA0IfqgIcVlJv",
            "aWRDb3JlLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.OverrideWithDisableFlag), global::CyveZo.Protobuf.Specifics.OverrideWithDisableFlag.Parser, new[]{ "OverrideValueId", "DisableValueId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.NonRemovableOverride), global::CyveZo.Protobuf.Specifics.NonRemovableOverride.Parser, new[]{ "OverrideValueId", "DontCare", "OverrideWithDisableFlag" }, new[]{ "OverrideStatus" }, null, null)
          }));
    }
    #endregion

  }
  public sealed partial class OverrideWithDisableFlag : pb::IMessage<OverrideWithDisableFlag> {
    /// <summary>
    /// Shared parser whose factory yields an empty instance, which parsing then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<OverrideWithDisableFlag> _parser = new pb::MessageParser<OverrideWithDisableFlag>(() => new OverrideWithDisableFlag());
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not recognise; it stays null until
    /// one is met, and it is written back and counted in size, equality and hash.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<OverrideWithDisableFlag> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the first GeneratedClrTypeInfo entry in the holder's static constructor.
      get { return global::CyveZo.Protobuf.Specifics.NonRemovableOverrideReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OverrideWithDisableFlag() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OverrideWithDisableFlag(OverrideWithDisableFlag other) : this() {
      // Strings are immutable, so they are assigned directly; only the unknown-field set is
      // cloned, so the copy shares no mutable state with the source.
      overrideValueId_ = other.overrideValueId_;
      DisableValueId = other.DisableValueId;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OverrideWithDisableFlag Clone() {
      return new OverrideWithDisableFlag(this);
    }

    /// <summary>Field number for the "override_value_id" field.</summary>
    public const int OverrideValueIdFieldNumber = 1;
    /// <summary>
    /// Proto3 scalar: "" is the default and is treated as not set, so it is never written and never
    /// overwrites a value on merge.
    /// </summary>
    private string overrideValueId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverrideValueId {
      get { return overrideValueId_; }
      set {
        // Null is rejected with an exception; use "" to clear the field.
        overrideValueId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "disable_value_id" field.</summary>
    public const int DisableValueIdFieldNumber = 2;
    /// <summary>
    /// Codec for field 2 with tag 18 (field 2, length-delimited) that encodes the string inside a
    /// wrapper message, so null can mean absent while "" stays a present value.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_disableValueId_codec = pb::FieldCodec.ForClassWrapper<string>(18);
    /// <summary>
    /// Null means field 2 is absent; unlike overrideValueId_, an empty string here is a real value
    /// and is serialized.
    /// </summary>
    private string disableValueId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DisableValueId {
      get { return disableValueId_; }
      set {
        disableValueId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as OverrideWithDisableFlag);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(OverrideWithDisableFlag other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (OverrideValueId != other.OverrideValueId) return false;
      // Compares by value, so a null DisableValueId and an empty one are unequal.
      if (DisableValueId != other.DisableValueId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Seeds with 1 and XORs in the hash of each present field, skipping defaults so that equal
      // messages hash alike.
      int hash = 1;
      if (OverrideValueId.Length != 0) hash ^= OverrideValueId.GetHashCode();
      if (disableValueId_ != null) hash ^= DisableValueId.GetHashCode();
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
      // Tag 10 is field 1 as a length-delimited value; the empty default is skipped.
      if (OverrideValueId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(OverrideValueId);
      }
      if (disableValueId_ != null) {
        // Writes tag 18 and the wrapped value, an empty string included, whenever the field is
        // non-null.
        _single_disableValueId_codec.WriteTagAndValue(output, DisableValueId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (OverrideValueId.Length != 0) {
        // One byte for tag 10 plus the length prefix and the UTF-8 bytes, e.g. "ab" gives 1 + 1 +
        // 2 = 4; each branch must match what WriteTo emits.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OverrideValueId);
      }
      if (disableValueId_ != null) {
        size += _single_disableValueId_codec.CalculateSizeWithTag(DisableValueId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(OverrideWithDisableFlag other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      if (other.OverrideValueId.Length != 0) {
        OverrideValueId = other.OverrideValueId;
      }
      if (other.disableValueId_ != null) {
        // Keeps the wrapper rule: the other message's non-null value replaces ours unless it is ""
        // and ours is already set. For example, ours "x" and theirs "" leaves "x", while ours null
        // and theirs "" becomes "".
        if (disableValueId_ == null || other.DisableValueId != "") {
          DisableValueId = other.DisableValueId;
        }
      }
      // Adds the other message's unknown fields to ours, creating the set if needed.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited sub-message,
      // which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags that match no case are preserved rather than dropped, including a known field
            // number with an unexpected wire type, since the switch matches whole tags.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            OverrideValueId = input.ReadString();
            break;
          }
          case 18: {
            string value = _single_disableValueId_codec.Read(input);
            // Same rule as MergeFrom(other): a later empty wrapped string does not overwrite an
            // earlier non-null value.
            if (disableValueId_ == null || value != "") {
              DisableValueId = value;
            }
            break;
          }
        }
      }
    }

  }

  public sealed partial class NonRemovableOverride : pb::IMessage<NonRemovableOverride> {
    private static readonly pb::MessageParser<NonRemovableOverride> _parser = new pb::MessageParser<NonRemovableOverride>(() => new NonRemovableOverride());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NonRemovableOverride> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is the second GeneratedClrTypeInfo entry in the holder.
      get { return global::CyveZo.Protobuf.Specifics.NonRemovableOverrideReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NonRemovableOverride() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NonRemovableOverride(NonRemovableOverride other) : this() {
      // Copies only the active case; message cases are cloned so the copy shares no sub-message
      // with the source, and case None leaves the new instance empty.
      switch (other.OverrideStatusCase) {
        case OverrideStatusOneofCase.OverrideValueId:
          OverrideValueId = other.OverrideValueId;
          break;
        case OverrideStatusOneofCase.DontCare:
          DontCare = other.DontCare.Clone();
          break;
        case OverrideStatusOneofCase.OverrideWithDisableFlag:
          OverrideWithDisableFlag = other.OverrideWithDisableFlag.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NonRemovableOverride Clone() {
      return new NonRemovableOverride(this);
    }

    /// <summary>Field number for the "override_value_id" field.</summary>
    public const int OverrideValueIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverrideValueId {
      // Returns "" whenever another case, or none, is active, so this getter alone cannot tell an
      // unset field from an empty one; check OverrideStatusCase instead.
      get { return overrideStatusCase_ == OverrideStatusOneofCase.OverrideValueId ? (string) overrideStatus_ : ""; }
      set {
        // Replaces whatever case was active, and even "" makes this case active.
        overrideStatus_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        overrideStatusCase_ = OverrideStatusOneofCase.OverrideValueId;
      }
    }

    /// <summary>Field number for the "dont_care" field.</summary>
    public const int DontCareFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Empty DontCare {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.DontCare ? (global::Google.Protobuf.WellKnownTypes.Empty) overrideStatus_ : null; }
      set {
        overrideStatus_ = value;
        // Assigning null clears the whole oneof, even when a different case was active; e.g.
        // DontCare = null while OverrideValueId is active leaves case None and drops the string.
        overrideStatusCase_ = value == null ? OverrideStatusOneofCase.None : OverrideStatusOneofCase.DontCare;
      }
    }

    /// <summary>Field number for the "override_with_disable_flag" field.</summary>
    public const int OverrideWithDisableFlagFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.OverrideWithDisableFlag OverrideWithDisableFlag {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.OverrideWithDisableFlag ? (global::CyveZo.Protobuf.Specifics.OverrideWithDisableFlag) overrideStatus_ : null; }
      set {
        overrideStatus_ = value;
        overrideStatusCase_ = value == null ? OverrideStatusOneofCase.None : OverrideStatusOneofCase.OverrideWithDisableFlag;
      }
    }

    /// <summary>
    /// Single slot for whichever alternative is active; its runtime type must match
    /// overrideStatusCase_, because the getters cast it on that basis.
    /// </summary>
    private object overrideStatus_;
    /// <summary>Enum of possible cases for the "override_status" oneof.</summary>
    public enum OverrideStatusOneofCase {
      /// <summary>
      /// Values equal the field numbers of the alternatives (1, 3, 4).
      /// </summary>
      None = 0,
      OverrideValueId = 1,
      DontCare = 3,
      OverrideWithDisableFlag = 4,
    }
    private OverrideStatusOneofCase overrideStatusCase_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OverrideStatusOneofCase OverrideStatusCase {
      get { return overrideStatusCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOverrideStatus() {
      // Resets both the case and the slot, so the old value is not kept alive.
      overrideStatusCase_ = OverrideStatusOneofCase.None;
      overrideStatus_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NonRemovableOverride);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NonRemovableOverride other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Inactive accessors yield "" or null on both sides, so these three checks can only differ
      // on the active case; the case check then separates an active empty OverrideValueId from no
      // case at all.
      if (OverrideValueId != other.OverrideValueId) return false;
      if (!object.Equals(DontCare, other.DontCare)) return false;
      if (!object.Equals(OverrideWithDisableFlag, other.OverrideWithDisableFlag)) return false;
      if (OverrideStatusCase != other.OverrideStatusCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (overrideStatusCase_ == OverrideStatusOneofCase.OverrideValueId) hash ^= OverrideValueId.GetHashCode();
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) hash ^= DontCare.GetHashCode();
      if (overrideStatusCase_ == OverrideStatusOneofCase.OverrideWithDisableFlag) hash ^= OverrideWithDisableFlag.GetHashCode();
      // XORing in the case number keeps an active empty OverrideValueId hashing differently from
      // case None.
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
      // Unlike the plain field in OverrideWithDisableFlag, a oneof member is written whenever its
      // case is active, even when the string is empty.
      if (overrideStatusCase_ == OverrideStatusOneofCase.OverrideValueId) {
        output.WriteRawTag(10);
        output.WriteString(OverrideValueId);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
        // Tags 26 and 34 are fields 3 and 4 as length-delimited messages; WriteMessage emits a
        // length prefix and then the body, so an empty DontCare costs two bytes.
        output.WriteRawTag(26);
        output.WriteMessage(DontCare);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.OverrideWithDisableFlag) {
        output.WriteRawTag(34);
        output.WriteMessage(OverrideWithDisableFlag);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Mirrors WriteTo branch by branch; field numbers below 16 give one-byte tags, hence each 1
      // +.
      if (overrideStatusCase_ == OverrideStatusOneofCase.OverrideValueId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OverrideValueId);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DontCare);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.OverrideWithDisableFlag) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OverrideWithDisableFlag);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NonRemovableOverride other) {
      if (other == null) {
        return;
      }
      // Takes the other message's active case. A string overwrites ours. For a message case, the
      // getter returns null unless that case is already active here, so a different current case
      // is replaced by a fresh instance, while the same case is merged field by field.
      switch (other.OverrideStatusCase) {
        case OverrideStatusOneofCase.OverrideValueId:
          OverrideValueId = other.OverrideValueId;
          break;
        case OverrideStatusOneofCase.DontCare:
          if (DontCare == null) {
            DontCare = new global::Google.Protobuf.WellKnownTypes.Empty();
          }
          DontCare.MergeFrom(other.DontCare);
          break;
        case OverrideStatusOneofCase.OverrideWithDisableFlag:
          if (OverrideWithDisableFlag == null) {
            OverrideWithDisableFlag = new global::CyveZo.Protobuf.Specifics.OverrideWithDisableFlag();
          }
          OverrideWithDisableFlag.MergeFrom(other.OverrideWithDisableFlag);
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
            OverrideValueId = input.ReadString();
            break;
          }
          case 26: {
            // The new sub-message is seeded from the current one only if this case is already
            // active, so repeated occurrences of the field merge while a different earlier case is
            // discarded.
            global::Google.Protobuf.WellKnownTypes.Empty subBuilder = new global::Google.Protobuf.WellKnownTypes.Empty();
            if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
              subBuilder.MergeFrom(DontCare);
            }
            // Reads the length-prefixed body into subBuilder first; the assignment after it is
            // what switches the active case.
            input.ReadMessage(subBuilder);
            DontCare = subBuilder;
            break;
          }
          case 34: {
            global::CyveZo.Protobuf.Specifics.OverrideWithDisableFlag subBuilder = new global::CyveZo.Protobuf.Specifics.OverrideWithDisableFlag();
            if (overrideStatusCase_ == OverrideStatusOneofCase.OverrideWithDisableFlag) {
              subBuilder.MergeFrom(OverrideWithDisableFlag);
            }
            input.ReadMessage(subBuilder);
            OverrideWithDisableFlag = subBuilder;
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
