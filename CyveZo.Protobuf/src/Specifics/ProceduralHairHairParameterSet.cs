/*
 * Describes the per-hair parameter set as a protobuf message in which every field may be absent,
 * and supplies the reflection data for that message. The scalar fields are nullable and travel as
 * well-known wrapper messages through the static FieldCodec instances; the cross section is a
 * nested OptionalHairCrossSection message; and the string is null when absent. Null means "not
 * present", which keeps an explicit zero apart from an unset value. WriteTo, CalculateSize,
 * GetHashCode and both MergeFrom overloads therefore key on whether the backing fields are
 * non-null rather than on default values. The reflection class builds the file descriptor once,
 * and the message's Descriptor property indexes into it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/hair_parameter_set/procedural_hair_hair_parameter_set.proto</summary>
  public static class ProceduralHairHairParameterSetReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/hair_parameter_set/procedural_hair_hair_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set once by the static constructor, which the runtime runs before the first access to
    /// Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static ProceduralHairHairParameterSetReflection() {
      // Decodes the embedded serialized file descriptor from base64 into bytes for
      // FromGeneratedCode.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ClNzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX3BhcmFtZXRlcl9zZXQv",
            "cHJvY2VkdXJhbF9oYWlyX2hhaXJfcGFyYW1ldGVyX3NldC5wcm90bxIUdnJv",
            "aWRfY29yZS5zcGVjaWZpY3MaHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5w",
            "cm90bxpHc3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvY3Jvc3Nfc2VjdGlvbi9v",
            "cHRpb25hbF9oYWlyX2Nyb3NzX3NlY3Rpb24ucHJvdG8iuAMKHlByb2NlZHVy",
            "YWxIYWlySGFpclBhcmFtZXRlclNldBIwCgt3aWR0aF9zY2FsZRgDIAEoCzIb",
            "Lmdvb2dsZS5wcm90b2J1Zi5GbG9hdFZhbHVlEjQKD3RoaWNrbmVzc19zY2Fs",
            "ZRgEIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5GbG9hdFZhbHVlEjQKD3R3aXN0",
            "X2FtcGxpdHVkZRgFIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5GbG9hdFZhbHVl",
            "EjUKEHR3aXN0X2Rpc3RvcnRpb24YBiABKAsyGy5nb29nbGUucHJvdG9idWYu",
            "RmxvYXRWYWx1ZRIzCg5kaXZpc2lvbl9jb3VudBgHIAEoCzIbLmdvb2dsZS5w",
            "cm90b2J1Zi5JbnQzMlZhbHVlEkUKDWNyb3NzX3NlY3Rpb24YCCABKAsyLi52",
            "cm9pZF9jb3JlLnNwZWNpZmljcy5PcHRpb25hbEhhaXJDcm9zc1NlY3Rpb24S",
            "OQoTaGFpcl93aWR0aF9jdXJ2ZV9pZBgJIAEoCzIcLmdvb2dsZS5wcm90b2J1",
            "Zi5TdHJpbmdWYWx1ZUoECAEQAkoECAIQA0IfqgIcVlJvaWRDb3JlLlByb3Rv",
            "YnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // Builds the file descriptor against its two dependency descriptors, the protobuf wrappers
      // and OptionalHairCrossSection. It binds the single message type to its CLR class, parser
      // and property names. The names are listed in field order and must match the properties of
      // ProceduralHairHairParameterSet for reflection to find them.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalHairCrossSectionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ProceduralHairHairParameterSet), global::CyveZo.Protobuf.Specifics.ProceduralHairHairParameterSet.Parser, new[]{ "WidthScale", "ThicknessScale", "TwistAmplitude", "TwistDistortion", "DivisionCount", "CrossSection", "HairWidthCurveId" }, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// プロシーシャルヘアの髪のパラメータセット
  /// </summary>
  public sealed class ProceduralHairHairParameterSet : pb::IMessage<ProceduralHairHairParameterSet> {
    /// <summary>
    /// Collects fields read from input whose tag matches no case in MergeFrom, so they can be
    /// written out again. It stays null until one is met.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    private static readonly pb::MessageParser<ProceduralHairHairParameterSet> _parser = new pb::MessageParser<ProceduralHairHairParameterSet>(() => new ProceduralHairHairParameterSet());
    /// <summary>
    /// Each codec reads and writes one wrapper field under its full tag. 26 is field 3 with wire
    /// type 2 (length-delimited), because a wrapper travels as a nested message. 34, 42, 50 and 58
    /// are fields 4 to 7 in the same way.
    /// </summary>
    private static readonly pb::FieldCodec<float?> _single_widthScale_codec = pb::FieldCodec.ForStructWrapper<float>(26);
    private static readonly pb::FieldCodec<float?> _single_thicknessScale_codec = pb::FieldCodec.ForStructWrapper<float>(34);
    private static readonly pb::FieldCodec<float?> _single_twistAmplitude_codec = pb::FieldCodec.ForStructWrapper<float>(42);
    private static readonly pb::FieldCodec<float?> _single_twistDistortion_codec = pb::FieldCodec.ForStructWrapper<float>(50);
    private static readonly pb::FieldCodec<int?> _single_divisionCount_codec = pb::FieldCodec.ForStructWrapper<int>(58);
    /// <summary>
    /// Uses ForClassWrapper because string is a reference type. Its tag 74 is field 9,
    /// length-delimited, and a null string means absent.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_hairWidthCurveId_codec = pb::FieldCodec.ForClassWrapper<string>(74);

    /// <summary>Field number for the "width_scale" field.</summary>
    public const int WidthScaleFieldNumber = 3;
    /// <summary>
    /// Null means the field was not present. 0 means it was present with the value zero, and that
    /// value is still written out.
    /// </summary>
    private float? widthScale_;
    /// <summary>
    /// 毛量のスケール値
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? WidthScale {
      get { return widthScale_; }
      set {
        widthScale_ = value;
      }
    }

    /// <summary>Field number for the "thickness_scale" field.</summary>
    public const int ThicknessScaleFieldNumber = 4;
    private float? thicknessScale_;
    /// <summary>
    /// 毛厚みのスケール値
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? ThicknessScale {
      get { return thicknessScale_; }
      set {
        thicknessScale_ = value;
      }
    }

    /// <summary>Field number for the "twist_amplitude" field.</summary>
    public const int TwistAmplitudeFieldNumber = 5;
    private float? twistAmplitude_;
    /// <summary>
    /// ねじれの振幅
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? TwistAmplitude {
      get { return twistAmplitude_; }
      set {
        twistAmplitude_ = value;
      }
    }

    /// <summary>Field number for the "twist_distortion" field.</summary>
    public const int TwistDistortionFieldNumber = 6;
    private float? twistDistortion_;
    /// <summary>
    /// ねじれの歪み度
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? TwistDistortion {
      get { return twistDistortion_; }
      set {
        twistDistortion_ = value;
      }
    }

    /// <summary>Field number for the "division_count" field.</summary>
    public const int DivisionCountFieldNumber = 7;
    /// <summary>
    /// Null means absent, so a present DivisionCount of 0 survives a round trip.
    /// </summary>
    private int? divisionCount_;
    /// <summary>
    /// 分割数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int? DivisionCount {
      get { return divisionCount_; }
      set {
        divisionCount_ = value;
      }
    }

    /// <summary>Field number for the "cross_section" field.</summary>
    public const int CrossSectionFieldNumber = 8;
    /// <summary>
    /// Null when absent. Unlike the scalar fields, this is a mutable nested message, so it is
    /// cloned on copy and merged in place rather than replaced.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.OptionalHairCrossSection crossSection_;
    /// <summary>
    /// 断面形状
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.OptionalHairCrossSection CrossSection {
      get { return crossSection_; }
      set {
        crossSection_ = value;
      }
    }

    /// <summary>Field number for the "hair_width_curve_id" field.</summary>
    public const int HairWidthCurveIdFieldNumber = 9;
    /// <summary>
    /// The setter has no null check, because null is the absent state; an empty string counts as a
    /// present value.
    /// </summary>
    private string hairWidthCurveId_;
    /// <summary>
    /// 髪の幅のカーブ
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HairWidthCurveId {
      get { return hairWidthCurveId_; }
      set {
        hairWidthCurveId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProceduralHairHairParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes index 0 of the file's message types, which is the only type that
      // ProceduralHairHairParameterSetReflection registers.
      get { return global::CyveZo.Protobuf.Specifics.ProceduralHairHairParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairHairParameterSet() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairHairParameterSet(ProceduralHairHairParameterSet other) : this() {
      widthScale_ = other.widthScale_;
      thicknessScale_ = other.thicknessScale_;
      twistAmplitude_ = other.twistAmplitude_;
      twistDistortion_ = other.twistDistortion_;
      divisionCount_ = other.divisionCount_;
      // Gets a new instance from Clone, so the copy and the original do not share one nested
      // message object.
      crossSection_ = other.crossSection_ != null ? other.crossSection_.Clone() : null;
      hairWidthCurveId_ = other.hairWidthCurveId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProceduralHairHairParameterSet Clone() {
      return new ProceduralHairHairParameterSet(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ProceduralHairHairParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProceduralHairHairParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }

      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Nullable bitwise comparison: null equals only null, so an absent WidthScale differs from a
      // present 0. Present values compare by bit pattern, so NaN matches NaN with the same bits.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(WidthScale, other.WidthScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(ThicknessScale, other.ThicknessScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(TwistAmplitude, other.TwistAmplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(TwistDistortion, other.TwistDistortion)) return false;
      // Lifted int? comparison: two nulls are equal, while null and 0 are not.
      if (DivisionCount != other.DivisionCount) return false;
      // object.Equals treats two nulls as equal, returns false if only one side is null, and
      // otherwise defers to the nested message's Equals.
      if (!object.Equals(CrossSection, other.CrossSection)) return false;
      // String == compares contents; null and "" are not equal.
      if (HairWidthCurveId != other.HairWidthCurveId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Keyed on presence rather than value, so a present zero changes the hash while an absent
      // field does not. This matches the null-aware checks in Equals.
      int hash = 1;
      if (widthScale_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(WidthScale);
      if (thicknessScale_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(ThicknessScale);
      if (twistAmplitude_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(TwistAmplitude);
      if (twistDistortion_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(TwistDistortion);
      if (divisionCount_ != null) hash ^= DivisionCount.GetHashCode();
      if (crossSection_ != null) hash ^= CrossSection.GetHashCode();
      if (hairWidthCurveId_ != null) hash ^= HairWidthCurveId.GetHashCode();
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
      // Present values are written even when they are zero. For example, WidthScale = 1.5 becomes
      // tag 26, length 5, then inner tag 13 (field 1, 32-bit fixed) and four float bytes, 7 bytes
      // in all.
      if (widthScale_ != null) {
        _single_widthScale_codec.WriteTagAndValue(output, WidthScale);
      }
      if (thicknessScale_ != null) {
        _single_thicknessScale_codec.WriteTagAndValue(output, ThicknessScale);
      }
      if (twistAmplitude_ != null) {
        _single_twistAmplitude_codec.WriteTagAndValue(output, TwistAmplitude);
      }
      if (twistDistortion_ != null) {
        _single_twistDistortion_codec.WriteTagAndValue(output, TwistDistortion);
      }
      if (divisionCount_ != null) {
        _single_divisionCount_codec.WriteTagAndValue(output, DivisionCount);
      }
      if (crossSection_ != null) {
        // 66 is field 8 with wire type 2. WriteMessage writes the nested message's length before
        // its bytes.
        output.WriteRawTag(66);
        output.WriteMessage(CrossSection);
      }
      if (hairWidthCurveId_ != null) {
        _single_hairWidthCurveId_codec.WriteTagAndValue(output, HairWidthCurveId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo. Each wrapper codec counts its tag, length prefix and inner field, and the
      // cross section adds 1 tag byte plus ComputeMessageSize, which already includes the length
      // prefix.
      int size = 0;
      if (widthScale_ != null) {
        size += _single_widthScale_codec.CalculateSizeWithTag(WidthScale);
      }
      if (thicknessScale_ != null) {
        size += _single_thicknessScale_codec.CalculateSizeWithTag(ThicknessScale);
      }
      if (twistAmplitude_ != null) {
        size += _single_twistAmplitude_codec.CalculateSizeWithTag(TwistAmplitude);
      }
      if (twistDistortion_ != null) {
        size += _single_twistDistortion_codec.CalculateSizeWithTag(TwistDistortion);
      }
      if (divisionCount_ != null) {
        size += _single_divisionCount_codec.CalculateSizeWithTag(DivisionCount);
      }
      if (crossSection_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CrossSection);
      }
      if (hairWidthCurveId_ != null) {
        size += _single_hairWidthCurveId_codec.CalculateSizeWithTag(HairWidthCurveId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProceduralHairHairParameterSet other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A present value in other is taken when this field is absent or other's value is non-zero.
      // For example, this 2 and other 0 leaves 2, but this null and other 0 gives 0, so presence
      // carries over even when a zero does not overwrite.
      if (other.widthScale_ != null) {
        if (widthScale_ == null || other.WidthScale != 0F) {
          WidthScale = other.WidthScale;
        }
      }
      if (other.thicknessScale_ != null) {
        if (thicknessScale_ == null || other.ThicknessScale != 0F) {
          ThicknessScale = other.ThicknessScale;
        }
      }
      if (other.twistAmplitude_ != null) {
        if (twistAmplitude_ == null || other.TwistAmplitude != 0F) {
          TwistAmplitude = other.TwistAmplitude;
        }
      }
      if (other.twistDistortion_ != null) {
        if (twistDistortion_ == null || other.TwistDistortion != 0F) {
          TwistDistortion = other.TwistDistortion;
        }
      }
      if (other.divisionCount_ != null) {
        if (divisionCount_ == null || other.DivisionCount != 0) {
          DivisionCount = other.DivisionCount;
        }
      }
      // Merges field by field into the existing nested message, creating an empty one first when
      // absent. Values set here and not set in other are kept.
      if (other.crossSection_ != null) {
        if (crossSection_ == null) {
          crossSection_ = new global::CyveZo.Protobuf.Specifics.OptionalHairCrossSection();
        }
        CrossSection.MergeFrom(other.CrossSection);
      }
      if (other.hairWidthCurveId_ != null) {
        // Uses the same rule as the numeric fields, with the empty string in the role of zero.
        if (hairWidthCurveId_ == null || other.HairWidthCurveId != "") {
          HairWidthCurveId = other.HairWidthCurveId;
        }
      }
      // Unknown fields from both messages are combined, so neither side's unrecognised data is
      // lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Unlisted tags go to
      // _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 26: {
            float? value = _single_widthScale_codec.Read(input);
            // A read value follows the same rule as MergeFrom(other). A 0 arriving after a
            // non-zero value for the same field keeps the earlier value, while a first 0 makes the
            // field present.
            if (widthScale_ == null || value != 0F) {
              WidthScale = value;
            }
            break;
          }
          case 34: {
            float? value = _single_thicknessScale_codec.Read(input);
            if (thicknessScale_ == null || value != 0F) {
              ThicknessScale = value;
            }
            break;
          }
          case 42: {
            float? value = _single_twistAmplitude_codec.Read(input);
            if (twistAmplitude_ == null || value != 0F) {
              TwistAmplitude = value;
            }
            break;
          }
          case 50: {
            float? value = _single_twistDistortion_codec.Read(input);
            if (twistDistortion_ == null || value != 0F) {
              TwistDistortion = value;
            }
            break;
          }
          case 58: {
            int? value = _single_divisionCount_codec.Read(input);
            if (divisionCount_ == null || value != 0) {
              DivisionCount = value;
            }
            break;
          }
          case 66: {
            // Repeated occurrences of field 8 merge into the same nested instance rather than
            // replacing it.
            if (crossSection_ == null) {
              crossSection_ = new global::CyveZo.Protobuf.Specifics.OptionalHairCrossSection();
            }
            input.ReadMessage(crossSection_);
            break;
          }
          case 74: {
            string value = _single_hairWidthCurveId_codec.Read(input);
            // A repeated empty string does not replace an earlier non-empty one, but a first empty
            // string marks the field present.
            if (hairWidthCurveId_ == null || value != "") {
              HairWidthCurveId = value;
            }
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
