/*
 * Defines a message holding two floats, angle and radius, together with the static holder that
 * builds its descriptor. The descriptor has no imports, so the holder's constructor passes an
 * empty dependency array. Both fields travel as fixed 4-byte values. A field equal to 0 is treated
 * as unset everywhere: it is left out of the hash code, of WriteTo, of CalculateSize and of
 * MergeFrom(other). Equality compares raw bit patterns instead of using the == operator.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/guide/angle_radius.proto</summary>
  public static partial class AngleRadiusReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/guide/angle_radius.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor and read through the Descriptor getter.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static AngleRadiusReflection() {
      // The joined pieces decode to the serialized file descriptor for this message.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjBzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9ndWlkZS9hbmdsZV9yYWRpdXMu",
            "cHJvdG8SFHZyb2lkX2NvcmUuc3BlY2lmaWNzIiwKC0FuZ2xlUmFkaXVzEg0K",
            "BWFuZ2xlGAEgASgCEg4KBnJhZGl1cxgCIAEoAkIcqgIZQ3l2ZVpvLlByb3Rv",
            "YnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // The empty array means this file imports no other descriptors. Angle and Radius must be
      // listed in the same order as the descriptor's fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.AngleRadius), global::CyveZo.Protobuf.Specifics.AngleRadius.Parser, new[]{ "Angle", "Radius" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class AngleRadius : pb::IMessage<AngleRadius>
  {
    private static readonly pb::MessageParser<AngleRadius> _parser = new pb::MessageParser<AngleRadius>(() => new AngleRadius());
    /// <summary>
    /// Stays null until an unrecognized field is parsed or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AngleRadius> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because AngleRadius is the only message registered in this file.
      get { return global::CyveZo.Protobuf.Specifics.AngleRadiusReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AngleRadius() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AngleRadius(AngleRadius other) : this() {
      angle_ = other.angle_;
      radius_ = other.radius_;
      // Both floats are value types, so plain assignment copies them; only the unknown-field set
      // needs an explicit clone.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AngleRadius Clone() {
      return new AngleRadius(this);
    }

    /// <summary>Field number for the "angle" field.</summary>
    public const int AngleFieldNumber = 1;
    private float angle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Angle {
      get { return angle_; }
      set {
        angle_ = value;
      }
    }

    /// <summary>Field number for the "radius" field.</summary>
    public const int RadiusFieldNumber = 2;
    private float radius_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Radius {
      get { return radius_; }
      set {
        radius_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AngleRadius);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AngleRadius other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The bitwise comparer treats two NaNs with identical bits as equal, which == would not. It
      // also tells 0 and -0 apart, because their bits differ.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Angle, other.Angle)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Radius, other.Radius)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A zero value is left out of the hash, matching WriteTo, which also skips zeros.
      if (Angle != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Angle);
      if (Radius != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Radius);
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
      if (Angle != 0F) {
        // 13 is field 1 with wire type 5 (fixed 32-bit): (1 << 3) | 5. The float then takes
        // exactly four bytes.
        output.WriteRawTag(13);
        output.WriteFloat(Angle);
      }
      if (Radius != 0F) {
        // 21 is field 2 with wire type 5: (2 << 3) | 5.
        output.WriteRawTag(21);
        output.WriteFloat(Radius);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Angle != 0F) {
        // One tag byte plus four payload bytes. With both fields set and no unknown fields, the
        // total is 10.
        size += 1 + 4;
      }
      if (Radius != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AngleRadius other) {
      if (other == null) {
        return;
      }
      // A zero in the other message never overwrites a value here, so merging cannot clear a
      // field.
      if (other.Angle != 0F) {
        Angle = other.Angle;
      }
      if (other.Radius != 0F) {
        Radius = other.Radius;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group, so parsing stops and control returns to the caller
      // that is reading the group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // A float field sent with another wire type matches no case below and is kept as an
            // unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // If the tag appears more than once, the last value read wins.
            Angle = input.ReadFloat();
            break;
          }
          case 21: {
            Radius = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
