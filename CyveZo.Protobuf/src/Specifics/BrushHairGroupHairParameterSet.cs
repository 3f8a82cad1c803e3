/*
 * Holds one set of brush-hair group parameters as a proto3 message (six floats, an int, a
 * cross-section enum and a string id) and converts it to and from the protobuf wire format. The
 * static reflection class builds the file descriptor once, and the message's Descriptor property
 * indexes into it. CalculateSize and WriteTo test each field with the same default check.
 * MergeFrom(CodedInputStream) reads tags back and routes unrecognised ones into _unknownFields, so
 * WriteTo can emit them again. A field left at its default (zero, the empty string, or Diamond) is
 * absent from the output and reads back as that default.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/hair_parameter_set/brush_hair_group_hair_parameter_set.proto</summary>
  public static class BrushHairGroupHairParameterSetReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/hair_parameter_set/brush_hair_group_hair_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property first runs the static constructor below, so the descriptor is built
      // on first use and reused afterwards.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before any static member is read. The hair cross-section file's descriptor is
    /// read as a dependency, so that file's initialiser runs first and the enum type can be
    /// resolved here.
    /// </summary>
    static BrushHairGroupHairParameterSetReflection() {
      // The embedded text is base64 for a serialized file descriptor; it is decoded to bytes and
      // parsed, not read as text.
      byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ClRzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX3BhcmFtZXRlcl9zZXQv",
          "YnJ1c2hfaGFpcl9ncm91cF9oYWlyX3BhcmFtZXRlcl9zZXQucHJvdG8SFHZy",
          "b2lkX2NvcmUuc3BlY2lmaWNzGj5zcGVjaWZpY3MvYWRkaXRpb24vaGFpci9j",
          "cm9zc19zZWN0aW9uL2hhaXJfY3Jvc3Nfc2VjdGlvbi5wcm90byKrAgoeQnJ1",
          "c2hIYWlyR3JvdXBIYWlyUGFyYW1ldGVyU2V0EhkKEXBvc2l0aW9uX29mZnNl",
          "dF94GAEgASgCEhkKEXBvc2l0aW9uX29mZnNldF95GAIgASgCEhMKC3dpZHRo",
          "X3NjYWxlGAMgASgCEhcKD3RoaWNrbmVzc19zY2FsZRgEIAEoAhIXCg90d2lz",
          "dF9hbXBsaXR1ZGUYBSABKAISGAoQdHdpc3RfZGlzdG9ydGlvbhgGIAEoAhIW",
          "Cg5kaXZpc2lvbl9jb3VudBgHIAEoBRI9Cg1jcm9zc19zZWN0aW9uGAggASgO",
          "MiYudnJvaWRfY29yZS5zcGVjaWZpY3MuSGFpckNyb3NzU2VjdGlvbhIbChNo",
          "YWlyX3dpZHRoX2N1cnZlX2lkGAkgASgJQh+qAhxWUm9pZENvcmUuUHJvdG9i",
          "dWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // The property-name array is paired with the message's fields by position, so renaming or
      // reordering properties here without a matching descriptor breaks reflection-based access
      // such as the JSON used by ToString.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.HairCrossSectionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet), global::CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet.Parser, new[]{ "PositionOffsetX", "PositionOffsetY", "WidthScale", "ThicknessScale", "TwistAmplitude", "TwistDistortion", "DivisionCount", "CrossSection", "HairWidthCurveId" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// Fields carry no presence flag: each getter returns the stored value, so a field set to its
  /// default cannot be told apart from one never set.
  /// </summary>
  public sealed class BrushHairGroupHairParameterSet : pb::IMessage<BrushHairGroupHairParameterSet> {
    /// <summary>
    /// One parser is shared by all callers; its factory builds a fresh empty message for each
    /// parse, which MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<BrushHairGroupHairParameterSet> _parser = new pb::MessageParser<BrushHairGroupHairParameterSet>(() => new BrushHairGroupHairParameterSet());
    /// <summary>
    /// Stays null while no unrecognised field has been read or merged, and the members below treat
    /// null as an empty set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BrushHairGroupHairParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The file declares a single message type, so index 0 is this one.
      get { return global::CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairGroupHairParameterSet() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairGroupHairParameterSet(BrushHairGroupHairParameterSet other) : this() {
      // Every field is a value type or an immutable string, so plain assignment gives an
      // independent copy; only the unknown-field set is cloned.
      positionOffsetX_ = other.positionOffsetX_;
      positionOffsetY_ = other.positionOffsetY_;
      widthScale_ = other.widthScale_;
      thicknessScale_ = other.thicknessScale_;
      twistAmplitude_ = other.twistAmplitude_;
      twistDistortion_ = other.twistDistortion_;
      divisionCount_ = other.divisionCount_;
      crossSection_ = other.crossSection_;
      hairWidthCurveId_ = other.hairWidthCurveId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairGroupHairParameterSet Clone() {
      return new BrushHairGroupHairParameterSet(this);
    }

    /// <summary>Field number for the "position_offset_x" field.</summary>
    public const int PositionOffsetXFieldNumber = 1;
    private float positionOffsetX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float PositionOffsetX {
      get { return positionOffsetX_; }
      set {
        positionOffsetX_ = value;
      }
    }

    /// <summary>Field number for the "position_offset_y" field.</summary>
    public const int PositionOffsetYFieldNumber = 2;
    private float positionOffsetY_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float PositionOffsetY {
      get { return positionOffsetY_; }
      set {
        positionOffsetY_ = value;
      }
    }

    /// <summary>Field number for the "width_scale" field.</summary>
    public const int WidthScaleFieldNumber = 3;
    private float widthScale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float WidthScale {
      get { return widthScale_; }
      set {
        widthScale_ = value;
      }
    }

    /// <summary>Field number for the "thickness_scale" field.</summary>
    public const int ThicknessScaleFieldNumber = 4;
    private float thicknessScale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float ThicknessScale {
      get { return thicknessScale_; }
      set {
        thicknessScale_ = value;
      }
    }

    /// <summary>Field number for the "twist_amplitude" field.</summary>
    public const int TwistAmplitudeFieldNumber = 5;
    private float twistAmplitude_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float TwistAmplitude {
      get { return twistAmplitude_; }
      set {
        twistAmplitude_ = value;
      }
    }

    /// <summary>Field number for the "twist_distortion" field.</summary>
    public const int TwistDistortionFieldNumber = 6;
    private float twistDistortion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float TwistDistortion {
      get { return twistDistortion_; }
      set {
        twistDistortion_ = value;
      }
    }

    /// <summary>Field number for the "division_count" field.</summary>
    public const int DivisionCountFieldNumber = 7;
    private int divisionCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DivisionCount {
      get { return divisionCount_; }
      set {
        divisionCount_ = value;
      }
    }

    /// <summary>Field number for the "cross_section" field.</summary>
    public const int CrossSectionFieldNumber = 8;
    /// <summary>
    /// Diamond is the default here, so it plays the role that zero plays for the numeric fields: it
    /// is never serialised, and it never overrides another value in MergeFrom.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.HairCrossSection crossSection_ = global::CyveZo.Protobuf.Specifics.HairCrossSection.Diamond;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairCrossSection CrossSection {
      get { return crossSection_; }
      set {
        crossSection_ = value;
      }
    }

    /// <summary>Field number for the "hair_width_curve_id" field.</summary>
    public const int HairWidthCurveIdFieldNumber = 9;
    private string hairWidthCurveId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HairWidthCurveId {
      get { return hairWidthCurveId_; }
      set {
        // A null value throws here; the empty string is the default and means the id is left off
        // the wire.
        hairWidthCurveId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BrushHairGroupHairParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BrushHairGroupHairParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Floats are compared by bit pattern: a NaN equals a NaN with the same bits, and 0.0 and
      // -0.0 are unequal, unlike with the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(PositionOffsetX, other.PositionOffsetX)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(PositionOffsetY, other.PositionOffsetY)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(WidthScale, other.WidthScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ThicknessScale, other.ThicknessScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(TwistAmplitude, other.TwistAmplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(TwistDistortion, other.TwistDistortion)) return false;
      if (DivisionCount != other.DivisionCount) return false;
      if (CrossSection != other.CrossSection) return false;
      // The string == operator compares ordinally, character by character.
      if (HairWidthCurveId != other.HairWidthCurveId) return false;
      // Two null unknown-field sets compare equal through object.Equals, while a null set and a
      // non-null set do not.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-default fields, using the same checks as WriteTo. For
      // example, a message with only DivisionCount = 3 hashes to 1 ^ 3 = 2, since an int hashes to
      // itself.
      int hash = 1;
      if (PositionOffsetX != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(PositionOffsetX);
      if (PositionOffsetY != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(PositionOffsetY);
      if (WidthScale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(WidthScale);
      if (ThicknessScale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ThicknessScale);
      if (TwistAmplitude != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(TwistAmplitude);
      if (TwistDistortion != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(TwistDistortion);
      if (DivisionCount != 0) hash ^= DivisionCount.GetHashCode();
      if (CrossSection != global::CyveZo.Protobuf.Specifics.HairCrossSection.Diamond) hash ^= CrossSection.GetHashCode();
      if (HairWidthCurveId.Length != 0) hash ^= HairWidthCurveId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces diagnostic JSON through the reflection descriptor built above.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order, each only when non-default. -0.0
      // compares equal to 0F, so it is left out as well.
      if (PositionOffsetX != 0F) {
        // Tag 13 is field 1 shifted left three bits plus wire type 5 (fixed 32-bit): 1*8 + 5 = 13.
        // Tags 21 to 53 follow the same rule for fields 2 to 6.
        output.WriteRawTag(13);
        output.WriteFloat(PositionOffsetX);
      }
      if (PositionOffsetY != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(PositionOffsetY);
      }
      if (WidthScale != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(WidthScale);
      }
      if (ThicknessScale != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(ThicknessScale);
      }
      if (TwistAmplitude != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(TwistAmplitude);
      }
      if (TwistDistortion != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(TwistDistortion);
      }
      if (DivisionCount != 0) {
        // Tag 56 = 7*8 + 0, wire type 0 (varint).
        output.WriteRawTag(56);
        output.WriteInt32(DivisionCount);
      }
      if (CrossSection != global::CyveZo.Protobuf.Specifics.HairCrossSection.Diamond) {
        // Tag 64 = 8*8 + 0. The enum goes out as its int value in varint form, so a value that
        // names no enum member still round-trips.
        output.WriteRawTag(64);
        output.WriteEnum((int) CrossSection);
      }
      if (HairWidthCurveId.Length != 0) {
        // Tag 74 = 9*8 + 2, wire type 2 (length-delimited): the string is written as a length
        // prefix followed by its UTF-8 bytes.
        output.WriteRawTag(74);
        output.WriteString(HairWidthCurveId);
      }
      if (_unknownFields != null) {
        // Unrecognised fields read earlier are appended after the known ones.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each branch mirrors the matching WriteTo branch; if one is changed without the other, the
      // computed size disagrees with the bytes actually written.
      int size = 0;
      if (PositionOffsetX != 0F) {
        // One tag byte, since field numbers up to 15 fit in a single byte, plus four bytes of
        // float. With all six floats set, that gives 6 * 5 = 30 bytes.
        size += 1 + 4;
      }
      if (PositionOffsetY != 0F) {
        size += 1 + 4;
      }
      if (WidthScale != 0F) {
        size += 1 + 4;
      }
      if (ThicknessScale != 0F) {
        size += 1 + 4;
      }
      if (TwistAmplitude != 0F) {
        size += 1 + 4;
      }
      if (TwistDistortion != 0F) {
        size += 1 + 4;
      }
      if (DivisionCount != 0) {
        // Varint size depends on the value: 3 takes one byte, 300 takes two, and any negative
        // value takes ten, because int32 is sign-extended to 64 bits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DivisionCount);
      }
      if (CrossSection != global::CyveZo.Protobuf.Specifics.HairCrossSection.Diamond) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CrossSection);
      }
      if (HairWidthCurveId.Length != 0) {
        // ComputeStringSize counts the length prefix and the UTF-8 bytes, so an id of five ASCII
        // characters adds 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HairWidthCurveId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BrushHairGroupHairParameterSet other) {
      // Merging null does nothing and raises no error.
      if (other == null) {
        return;
      }
      // Only non-default values in other overwrite this message, so a merge can never reset a
      // field back to zero or to the empty string.
      if (other.PositionOffsetX != 0F) {
        PositionOffsetX = other.PositionOffsetX;
      }
      if (other.PositionOffsetY != 0F) {
        PositionOffsetY = other.PositionOffsetY;
      }
      if (other.WidthScale != 0F) {
        WidthScale = other.WidthScale;
      }
      if (other.ThicknessScale != 0F) {
        ThicknessScale = other.ThicknessScale;
      }
      if (other.TwistAmplitude != 0F) {
        TwistAmplitude = other.TwistAmplitude;
      }
      if (other.TwistDistortion != 0F) {
        TwistDistortion = other.TwistDistortion;
      }
      if (other.DivisionCount != 0) {
        DivisionCount = other.DivisionCount;
      }
      if (other.CrossSection != global::CyveZo.Protobuf.Specifics.HairCrossSection.Diamond) {
        CrossSection = other.CrossSection;
      }
      if (other.HairWidthCurveId.Length != 0) {
        HairWidthCurveId = other.HairWidthCurveId;
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears more
      // than once in the stream is simply overwritten, so the last value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is kept as an unknown field instead of causing a failure.
            // This includes a known field number arriving with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // Values read here are stored even when zero: unlike MergeFrom(other), a zero on the
            // wire does overwrite the current value.
            PositionOffsetX = input.ReadFloat();
            break;
          }
          case 21: {
            PositionOffsetY = input.ReadFloat();
            break;
          }
          case 29: {
            WidthScale = input.ReadFloat();
            break;
          }
          case 37: {
            ThicknessScale = input.ReadFloat();
            break;
          }
          case 45: {
            TwistAmplitude = input.ReadFloat();
            break;
          }
          case 53: {
            TwistDistortion = input.ReadFloat();
            break;
          }
          case 56: {
            DivisionCount = input.ReadInt32();
            break;
          }
          case 64: {
            // Assigns the backing field directly. Any int from the wire is kept, even one that
            // names no HairCrossSection member, so it is written back unchanged.
            crossSection_ = (global::CyveZo.Protobuf.Specifics.HairCrossSection) input.ReadEnum();
            break;
          }
          case 74: {
            // ReadString decodes the length-delimited UTF-8 bytes, and it never yields null, so
            // the setter's null check does not fire here.
            HairWidthCurveId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
