/*
 * Holds one group's hair parameters as a protobuf message made of plain floats, an int, an enum
 * and a string, and converts it to and from the protobuf wire format. WriteTo and CalculateSize
 * walk the fields in the same order, and both skip any field at its default (0, enum value 0 or
 * empty string), so the computed size matches the bytes written. MergeFrom(CodedInputStream) is
 * the reverse path: it dispatches on each tag and keeps unrecognised fields in _unknownFields so
 * that WriteTo emits them again. Because defaults are never written, a field set to zero cannot be
 * told apart on the wire from one that was never set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics
{

  /// <summary>
  /// プロシーシャルヘアの髪1グループごとのパラメータセット
  /// </summary>
  public sealed class ProceduralHairGroupHairParameterSet : pb::IMessage<ProceduralHairGroupHairParameterSet> {
    /// <summary>
    /// Collects fields read from input whose tag matches no case in MergeFrom. It stays null until
    /// one is met, and it is cloned, compared, hashed, sized and written along with the known
    /// fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "width_scale" field.</summary>
    public const int WidthScaleFieldNumber = 3;
    private float widthScale_;
    /// <summary>
    /// 幅のスケール値
    /// </summary>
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
    /// <summary>
    /// 厚みのスケール値
    /// </summary>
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
    /// <summary>
    /// 毛先のねじれの振幅
    /// </summary>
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
    /// <summary>
    /// ねじれの歪み度
    /// </summary>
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
    /// <summary>
    /// 分割数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DivisionCount {
      get { return divisionCount_; }
      set {
        divisionCount_ = value;
      }
    }

    /// <summary>Field number for the "cross_section" field.</summary>
    public const int CrossSectionFieldNumber = 8;
    private global::CyveZo.Protobuf.Specifics.HairCrossSection crossSection_;
    /// <summary>
    /// 髪断面
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.HairCrossSection CrossSection {
      get { return crossSection_; }
      set {
        crossSection_ = value;
      }
    }

    /// <summary>Field number for the "hair_width_curve_id" field.</summary>
    public const int HairWidthCurveIdFieldNumber = 9;
    /// <summary>
    /// Starts as empty rather than null, so the Length checks in GetHashCode, WriteTo,
    /// CalculateSize and MergeFrom do not meet null. The setter keeps this rule by throwing
    /// ArgumentNullException on null.
    /// </summary>
    private string hairWidthCurveId_ = "";
    /// <summary>
    /// 髪の幅のカーブ
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HairWidthCurveId {
      get { return hairWidthCurveId_; }
      set {
        hairWidthCurveId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// One parser is shared by all callers; its factory creates a fresh empty instance to fill for
    /// each parse.
    /// </summary>
    private static readonly pb::MessageParser<ProceduralHairGroupHairParameterSet> _parser = new pb::MessageParser<ProceduralHairGroupHairParameterSet>(() => new ProceduralHairGroupHairParameterSet());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProceduralHairGroupHairParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes index 0 of the file's message types, so this property depends on this message being
      // the first one declared in its schema file.
      get { return global::CyveZo.Protobuf.Specifics.ProceduralHairGroupHairParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairGroupHairParameterSet() {
    }

    /// <summary>
    /// Copies field by field. The floats, int and enum are values and the string is immutable, so
    /// sharing them is enough; the unknown-field set goes through UnknownFieldSet.Clone so the two
    /// messages do not hold the same set object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairGroupHairParameterSet(ProceduralHairGroupHairParameterSet other) : this() {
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
    public ProceduralHairGroupHairParameterSet Clone() {
      return new ProceduralHairGroupHairParameterSet(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ProceduralHairGroupHairParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProceduralHairGroupHairParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }

      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Floats are compared by bit pattern rather than with ==. As a result, a NaN equals a NaN
      // with the same bits, and 0.0 differs from -0.0. This keeps Equals consistent with the
      // bitwise hashes in GetHashCode.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(WidthScale, other.WidthScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ThicknessScale, other.ThicknessScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(TwistAmplitude, other.TwistAmplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(TwistDistortion, other.TwistDistortion)) return false;
      if (DivisionCount != other.DivisionCount) return false;
      if (CrossSection != other.CrossSection) return false;
      if (HairWidthCurveId != other.HairWidthCurveId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their default. A message with all
      // defaults and no unknown fields therefore hashes to 1.
      int hash = 1;
      if (WidthScale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(WidthScale);
      if (ThicknessScale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ThicknessScale);
      if (TwistAmplitude != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(TwistAmplitude);
      if (TwistDistortion != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(TwistDistortion);
      if (DivisionCount != 0) hash ^= DivisionCount.GetHashCode();
      if (CrossSection != 0) hash ^= CrossSection.GetHashCode();
      if (HairWidthCurveId.Length != 0) hash ^= HairWidthCurveId.GetHashCode();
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
      // Each tag byte is (field number << 3) | wire type. For example, 29 is field 3 with wire
      // type 5 (32-bit fixed), so every float written here takes 1 tag byte plus 4 value bytes.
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
      // 56 is field 7 with wire type 0 (varint). Below, 64 is field 8, also a varint, and 74 is
      // field 9 with wire type 2 (length-delimited).
      if (DivisionCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(DivisionCount);
      }
      if (CrossSection != 0) {
        output.WriteRawTag(64);
        output.WriteEnum((int) CrossSection);
      }
      if (HairWidthCurveId.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(HairWidthCurveId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo branch for branch, or the size handed to the output stream will not
      // match the bytes written. Each float adds a fixed 1 + 4.
      int size = 0;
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
        // A varint grows with magnitude: a DivisionCount of 300 adds 1 + 2, and any negative value
        // adds 1 + 10, because int32 varints are sign-extended to 64 bits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DivisionCount);
      }
      if (CrossSection != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CrossSection);
      }
      if (HairWidthCurveId.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For example, "abc" adds
        // 1 tag byte plus 1 + 3, so 5 in all.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HairWidthCurveId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProceduralHairGroupHairParameterSet other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. Merging a message whose WidthScale is 0 leaves this
      // WidthScale as it was, so a merge can never reset a field to its default.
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
      if (other.CrossSection != 0) {
        CrossSection = other.CrossSection;
      }
      if (other.HairWidthCurveId.Length != 0) {
        HairWidthCurveId = other.HairWidthCurveId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a field appears twice,
      // the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed is stored in _unknownFields rather than dropped. This includes a
            // known field number sent with a different wire type, since its tag byte then differs
            // from the case values.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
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
            // The enum number is cast as read and stored directly in the field. A number with no
            // named HairCrossSection member is therefore kept as that number.
            crossSection_ = (global::CyveZo.Protobuf.Specifics.HairCrossSection) input.ReadEnum();
            break;
          }
          case 74: {
            HairWidthCurveId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
#endregion
