/*
 * Represents one override as a choice among three exclusive states: a string id naming an override
 * value, a removed marker, or a don't-care marker, with None meaning no choice was made. Both
 * markers are protobuf Empty messages, so only which one is set carries meaning. All three share
 * the single slot overrideStatus_, whose active member is named by overrideStatusCase_. Setting
 * any member replaces whatever was held, and copying, equality, hashing, sizing, writing and
 * merging all branch on that case. The descriptor is entry 0 of RemovableOverrideReflection's file
 * descriptor, and fields 1 to 3 travel as tags 10, 18 and 26.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class RemovableOverride : pb::IMessage<RemovableOverride>
  {
    private static readonly pb::MessageParser<RemovableOverride> _parser = new pb::MessageParser<RemovableOverride>(() => new RemovableOverride());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RemovableOverride> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.RemovableOverrideReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RemovableOverride() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RemovableOverride(RemovableOverride other) : this() {
      // The string is immutable and is assigned directly, while the Empty markers are cloned so
      // the copy owns its own instance.
      switch (other.OverrideStatusCase) {
        case OverrideStatusOneofCase.OverrideValueId:
          OverrideValueId = other.OverrideValueId;
          break;
        case OverrideStatusOneofCase.Removed:
          Removed = other.Removed.Clone();
          break;
        case OverrideStatusOneofCase.DontCare:
          DontCare = other.DontCare.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RemovableOverride Clone() {
      return new RemovableOverride(this);
    }

    /// <summary>Field number for the "override_value_id" field.</summary>
    public const int OverrideValueIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverrideValueId {
      // Unset reads as an empty string, so "" cannot be told from an unset id through this getter;
      // HasOverrideValueId or OverrideStatusCase can.
      get { return HasOverrideValueId ? (string) overrideStatus_ : ""; }
      set {
        // A null id throws before any state changes. Assigning even "" selects this member and
        // displaces a removed or don't-care marker.
        overrideStatus_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        overrideStatusCase_ = OverrideStatusOneofCase.OverrideValueId;
      }
    }
    /// <summary>Gets whether the "override_value_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasOverrideValueId {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.OverrideValueId; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "override_value_id" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOverrideValueId() {
      // Clears only when the id is the active member, so calling it while Removed or DontCare is
      // set leaves that marker in place.
      if (HasOverrideValueId) {
        ClearOverrideStatus();
      }
    }

    /// <summary>Field number for the "removed" field.</summary>
    public const int RemovedFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Empty Removed {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.Removed ? (global::Google.Protobuf.WellKnownTypes.Empty) overrideStatus_ : null; }
      set {
        overrideStatus_ = value;
        // Assigning null clears the whole oneof whatever it held, so Removed = null also drops a
        // set id or DontCare.
        overrideStatusCase_ = value == null ? OverrideStatusOneofCase.None : OverrideStatusOneofCase.Removed;
      }
    }

    /// <summary>Field number for the "dont_care" field.</summary>
    public const int DontCareFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Empty DontCare {
      get { return overrideStatusCase_ == OverrideStatusOneofCase.DontCare ? (global::Google.Protobuf.WellKnownTypes.Empty) overrideStatus_ : null; }
      set {
        overrideStatus_ = value;
        overrideStatusCase_ = value == null ? OverrideStatusOneofCase.None : OverrideStatusOneofCase.DontCare;
      }
    }

    /// <summary>
    /// One slot for all three members: a string for the id or an Empty for either marker.
    /// overrideStatusCase_ says which cast is valid.
    /// </summary>
    private object overrideStatus_;
    /// <summary>Enum of possible cases for the "override_status" oneof.</summary>
    public enum OverrideStatusOneofCase {
      None = 0,
      OverrideValueId = 1,
      Removed = 2,
      DontCare = 3,
    }
    private OverrideStatusOneofCase overrideStatusCase_ = OverrideStatusOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OverrideStatusOneofCase OverrideStatusCase {
      get { return overrideStatusCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOverrideStatus() {
      overrideStatusCase_ = OverrideStatusOneofCase.None;
      overrideStatus_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RemovableOverride);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RemovableOverride other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Unset members read as "" or null, so these checks cannot separate an unset message from
      // one holding an empty id. The case comparison below makes that distinction.
      if (OverrideValueId != other.OverrideValueId) return false;
      if (!object.Equals(Removed, other.Removed)) return false;
      if (!object.Equals(DontCare, other.DontCare)) return false;
      if (OverrideStatusCase != other.OverrideStatusCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only the active member's hash is mixed in. XORing the case number, 2 or 3, afterwards
      // means two equal Empty values still hash differently as Removed and as DontCare.
      if (HasOverrideValueId) hash ^= OverrideValueId.GetHashCode();
      if (overrideStatusCase_ == OverrideStatusOneofCase.Removed) hash ^= Removed.GetHashCode();
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) hash ^= DontCare.GetHashCode();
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
      if (HasOverrideValueId) {
        // Each tag is the field number shifted left three bits plus wire type 2, giving 10, 18 and
        // 26 for fields 1, 2 and 3. Only one case holds at a time, so at most one of these blocks
        // writes.
        output.WriteRawTag(10);
        output.WriteString(OverrideValueId);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.Removed) {
        output.WriteRawTag(18);
        // An Empty marker is written as its tag and a zero length, two bytes in all, which is
        // enough to record which marker is set.
        output.WriteMessage(Removed);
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
      if (HasOverrideValueId) {
        // The size is a tag byte plus a length prefix plus the UTF-8 bytes, so an id of "ab" costs
        // 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OverrideValueId);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.Removed) {
        // An Empty body has length 0, so each marker costs 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Removed);
      }
      if (overrideStatusCase_ == OverrideStatusOneofCase.DontCare) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DontCare);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RemovableOverride other) {
      if (other == null) {
        return;
      }
      // The source's member wins. An id overwrites whatever this message holds. A marker is merged
      // into this message's marker of the same kind, or into a new Empty when this message holds
      // something else or nothing. An unset source changes nothing.
      switch (other.OverrideStatusCase) {
        case OverrideStatusOneofCase.OverrideValueId:
          OverrideValueId = other.OverrideValueId;
          break;
        case OverrideStatusOneofCase.Removed:
          if (Removed == null) {
            // The Removed getter returns null unless Removed is active, so this also covers
            // switching over from an id or DontCare, and the setter moves the case to Removed.
            Removed = new global::Google.Protobuf.WellKnownTypes.Empty();
          }
          Removed.MergeFrom(other.Removed);
          break;
        case OverrideStatusOneofCase.DontCare:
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
            // A repeated tag 10 replaces the earlier id, and any marker read before it is
            // displaced.
            OverrideValueId = input.ReadString();
            break;
          }
          case 18: {
            // Starts a fresh Empty and folds in the current marker only if Removed is already
            // active, then assigns it. The case therefore becomes Removed even when the body read
            // from the input is empty.
            global::Google.Protobuf.WellKnownTypes.Empty subBuilder = new global::Google.Protobuf.WellKnownTypes.Empty();
            if (overrideStatusCase_ == OverrideStatusOneofCase.Removed) {
              subBuilder.MergeFrom(Removed);
            }
            input.ReadMessage(subBuilder);
            Removed = subBuilder;
            break;
          }
          case 26: {
            // Follows the same pattern as tag 18, this time for DontCare, so the last of tags 18
            // and 26 decides which marker is held.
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
