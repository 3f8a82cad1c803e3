/*
 * Holds one optional render mode inside a one-member oneof. The value is boxed in overrideBody_,
 * and a case marker in overrideBodyCase_ says whether it is set; every accessor reads that marker.
 * Setting RenderMode or reading tag 8 from a stream fills both fields together, and
 * ClearOverrideBody resets both. Copying, merging, equality and hashing all key off the marker, so
 * an unset field and one explicitly set to Opaque stay distinct. Serialization writes the value as
 * tag 8 followed by a varint, then writes any unrecognised fields the parser kept in
 * _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class RenderModeOverride : pb::IMessage<RenderModeOverride>
  {
    /// <summary>
    /// The shared parser builds each instance through the parameterless constructor, so
    /// OnConstruction runs for parsed messages too.
    /// </summary>
    private static readonly pb::MessageParser<RenderModeOverride> _parser = new pb::MessageParser<RenderModeOverride>(() => new RenderModeOverride());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RenderModeOverride> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.RenderModeOverrideReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RenderModeOverride() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RenderModeOverride(RenderModeOverride other) : this() {
      // Only a set oneof is copied; an unset source leaves the copy at case None rather than
      // storing the Opaque default.
      switch (other.OverrideBodyCase) {
        case OverrideBodyOneofCase.RenderMode:
          RenderMode = other.RenderMode;
          break;
      }

      // Unknown fields go through UnknownFieldSet.Clone so they are carried into the new message
      // as well.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RenderModeOverride Clone() {
      return new RenderModeOverride(this);
    }

    /// <summary>Field number for the "render_mode" field.</summary>
    public const int RenderModeFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.CommonRenderMode RenderMode {
      // When the case is not RenderMode, the getter returns Opaque without reading overrideBody_,
      // which may then be null.
      get { return HasRenderMode ? (global::CyveZo.Protobuf.CommonRenderMode) overrideBody_ : global::CyveZo.Protobuf.CommonRenderMode.Opaque; }
      set {
        // Assigning any value, Opaque included, marks the oneof as set, so HasRenderMode becomes
        // true and WriteTo will emit it.
        overrideBody_ = value;
        overrideBodyCase_ = OverrideBodyOneofCase.RenderMode;
      }
    }
    /// <summary>Gets whether the "render_mode" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasRenderMode {
      get { return overrideBodyCase_ == OverrideBodyOneofCase.RenderMode; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "render_mode" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearRenderMode() {
      // The guard clears the oneof only when render_mode is the active case, leaving any other
      // case untouched.
      if (HasRenderMode) {
        ClearOverrideBody();
      }
    }

    private object overrideBody_;
    /// <summary>Enum of possible cases for the "override_body" oneof.</summary>
    public enum OverrideBodyOneofCase {
      None = 0,
      RenderMode = 1,
    }
    private OverrideBodyOneofCase overrideBodyCase_ = OverrideBodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OverrideBodyOneofCase OverrideBodyCase {
      get { return overrideBodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearOverrideBody() {
      overrideBodyCase_ = OverrideBodyOneofCase.None;
      overrideBody_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RenderModeOverride);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RenderModeOverride other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two unset messages both read Opaque here, so the case check that follows is what separates
      // an unset field from one set to Opaque.
      if (RenderMode != other.RenderMode) return false;
      if (OverrideBodyCase != other.OverrideBodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (HasRenderMode) hash ^= RenderMode.GetHashCode();
      // The case number is folded in next to the value, so the hash also depends on whether the
      // oneof is set.
      hash ^= (int) overrideBodyCase_;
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
      if (HasRenderMode) {
        // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint), matching case
        // 8 in the stream reader.
        output.WriteRawTag(8);
        output.WriteEnum((int) RenderMode);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HasRenderMode) {
        // The 1 counts the single-byte tag 8, and the enum's varint length is added to it; for
        // example, a value of 3 gives 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RenderMode);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RenderModeOverride other) {
      if (other == null) {
        return;
      }
      switch (other.OverrideBodyCase) {
        case OverrideBodyOneofCase.RenderMode:
          // A set source overwrites this message's value, while an unset source leaves the current
          // value in place.
          RenderMode = other.RenderMode;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks an end group; returning here hands control back to the caller that is
      // reading the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags, including field 1 sent with a non-varint wire type, are kept in
            // _unknownFields and written back out by WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // The raw int is stored without being checked against the enum's members, so
            // unrecognised numbers survive a round trip.
            overrideBody_ = input.ReadEnum();
            overrideBodyCase_ = OverrideBodyOneofCase.RenderMode;
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
