/*
 * Holds a Vector3 Position, a Quaternion and a repeated Hull list of AngleRadius messages as one
 * protocol buffer message. Reading enters through the static Parser or
 * MergeFrom(CodedInputStream), which dispatches on each wire tag to fill the three fields and
 * keeps unrecognised tags in _unknownFields. WriteTo emits the fields in order 1, 2, 3 and then
 * the unknown bytes. CalculateSize must predict exactly the bytes WriteTo produces, so both use
 * the same null checks. Equality, hashing, cloning and merging all cover the same four pieces of
 * state.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace CyveZo.Protobuf.Specifics {
  public sealed class CylinderPoint : pb::IMessage<CylinderPoint> {
    private static readonly pb::MessageParser<CylinderPoint> _parser = new pb::MessageParser<CylinderPoint>(() => new CylinderPoint());
    /// <summary>
    /// Bytes of fields this type does not recognise, kept so that reading and then writing a
    /// message does not drop them; stays null until one is met.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public const int PositionFieldNumber = 1;
    private global::CyveZo.Protobuf.Vector3 position_;
    public const int QuaternionFieldNumber = 2;
    private global::CyveZo.Protobuf.Quaternion quaternion_;
    public const int HullFieldNumber = 3;
    /// <summary>
    /// Codec for Hull elements. 26 is the wire tag for field 3 as length-delimited ((3 &lt;&lt; 3)
    /// | 2), and it is written before every element.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.AngleRadius> _repeated_hull_codec
        = pb::FieldCodec.ForMessage(26, global::CyveZo.Protobuf.Specifics.AngleRadius.Parser);
    /// <summary>
    /// Never null. It is readonly and only replaced in the copy constructor, so callers change it
    /// through Hull instead of assigning it.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.AngleRadius> hull_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.AngleRadius>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CylinderPoint> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because this message is the first type declared in its file descriptor.
      get { return global::CyveZo.Protobuf.Specifics.CylinderPointReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CylinderPoint() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CylinderPoint(CylinderPoint other) : this() {
      // Submessages are cloned rather than shared, so changing the copy's position or rotation
      // leaves the source untouched; null stays null.
      position_ = other.position_ != null ? other.position_.Clone() : null;
      quaternion_ = other.quaternion_ != null ? other.quaternion_.Clone() : null;
      hull_ = other.hull_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CylinderPoint Clone() {
      return new CylinderPoint(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 Position {
      get { return position_; }
      set {
        position_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Quaternion Quaternion {
      get { return quaternion_; }
      set {
        quaternion_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.AngleRadius> Hull {
      get { return hull_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns any non-CylinderPoint, including null, into null, which the typed
      // overload rejects.
      return Equals(other as CylinderPoint);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CylinderPoint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null submessages as equal, and a null one against a set one as
      // different.
      if (!object.Equals(Position, other.Position)) return false;
      if (!object.Equals(Quaternion, other.Quaternion)) return false;
      // RepeatedField equality compares count and elements in order, so the same entries in
      // another order are unequal.
      if(!hull_.Equals(other.hull_)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each set part; unset submessages add nothing, matching Equals
      // treating them as absent.
      int hash = 1;
      if (position_ != null) hash ^= Position.GetHashCode();
      if (quaternion_ != null) hash ^= Quaternion.GetHashCode();
      hash ^= hull_.GetHashCode();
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
      if (position_ != null) {
        // Tag 10 is field 1, length-delimited ((1 << 3) | 2); WriteMessage then writes the length
        // prefix and the body.
        output.WriteRawTag(10);
        output.WriteMessage(Position);
      }
      if (quaternion_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Quaternion);
      }
      // Writes each Hull entry with its own tag 26; an empty list writes nothing.
      hull_.WriteTo(output, _repeated_hull_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (position_ != null) {
        // One byte for the tag plus the length-prefixed message size, matching the WriteRawTag and
        // WriteMessage pair in WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Position);
      }
      if (quaternion_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Quaternion);
      }
      size += hull_.CalculateSize(_repeated_hull_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CylinderPoint other) {
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      if (other.position_ != null) {
        // An empty target is created before merging, so the other side's set subfields are layered
        // onto this instance and other.Position itself is never stored here.
        if (position_ == null) {
          position_ = new global::CyveZo.Protobuf.Vector3();
        }
        Position.MergeFrom(other.Position);
      }
      if (other.quaternion_ != null) {
        if (quaternion_ == null) {
          quaternion_ = new global::CyveZo.Protobuf.Quaternion();
        }
        Quaternion.MergeFrom(other.Quaternion);
      }
      // Repeated entries are appended, not replaced: merging a message with 2 hull entries into
      // one with 3 gives 5.
      hull_.Add(other.hull_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 when the input ends, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below, including a known field number sent with another wire
            // type, is stored in _unknownFields and written back by WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (position_ == null) {
              position_ = new global::CyveZo.Protobuf.Vector3();
            }
            // Reads into the existing instance, so a field that appears twice in the input is
            // merged rather than overwritten.
            input.ReadMessage(position_);
            break;
          }
          case 18: {
            if (quaternion_ == null) {
              quaternion_ = new global::CyveZo.Protobuf.Quaternion();
            }
            input.ReadMessage(quaternion_);
            break;
          }
          case 26: {
            // Adds one entry per occurrence of tag 26, on top of whatever Hull already holds.
            hull_.AddEntriesFrom(input, _repeated_hull_codec);
            break;
          }
        }
    }
    }

  }

  #endregion

}

#endregion Designer generated code
