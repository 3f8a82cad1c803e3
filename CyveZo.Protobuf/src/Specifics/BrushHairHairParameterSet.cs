/*
 * Holds one set of brush hair-strand parameters as a protobuf message in which every field is
 * optional, so a null property means the field is absent rather than zero. Instances are filled by
 * MergeFrom(CodedInputStream), which the static Parser drives after creating an empty object, or
 * by MergeFrom from another instance. WriteTo and CalculateSize turn the set fields back into
 * bytes and must agree field for field, because callers size a buffer before writing. Scalar
 * fields go through static wrapper codecs, while the nested cross section is written, sized and
 * merged by hand. Tags the reader does not handle are kept and written back out, so a round trip
 * keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>
  /// ブラシツールによる、髪の細かい毛筋を作成する機能
  /// </summary>
  public sealed class BrushHairHairParameterSet : pb::IMessage<BrushHairHairParameterSet>
      , global::System.IEquatable<BrushHairHairParameterSet>
      {
    /// <summary>
    /// Holds fields read from the wire whose tags no case below handles. It stays null until the
    /// first one arrives, and it is copied, merged, compared, hashed and written along with the
    /// known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Each parse makes a fresh instance through the parameterless constructor and merges the input
    /// into it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BrushHairHairParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the first message type declared in the companion reflection class's file descriptor.
      // Reading it triggers that class's one-time descriptor setup.
      get { return global::CyveZo.Protobuf.Specifics.BrushHairHairParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Constructor for use by parsing infrastructure only.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairHairParameterSet() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairHairParameterSet(BrushHairHairParameterSet other) : this() {
      PositionOffsetX = other.PositionOffsetX;
      PositionOffsetY = other.PositionOffsetY;
      WidthScale = other.WidthScale;
      ThicknessScale = other.ThicknessScale;
      TwistAmplitude = other.TwistAmplitude;
      TwistDistortion = other.TwistDistortion;
      DivisionCount = other.DivisionCount;
      crossSection_ = other.crossSection_ != null ? other.crossSection_.Clone() : null;
      HairWidthCurveId = other.HairWidthCurveId;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BrushHairHairParameterSet Clone() {
      // Goes through the copy constructor, so the cross section is cloned here too.
      return new BrushHairHairParameterSet(this);
    }

    /// <summary>Field number for the "position_offset_x" field.</summary>
    public const int PositionOffsetXFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent: WriteTo skips it, CalculateSize counts nothing for it and
    /// GetHashCode leaves it out. The same holds for every nullable field below.
    /// </summary>
    private float? positionOffsetX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? PositionOffsetX {
      get { return positionOffsetX_; }
      // Stores any value as given, including null, NaN or a negative number, with no range check.
      // Every setter in this class behaves the same way.
      set {
        positionOffsetX_ = value;
      }
    }

    /// <summary>Field number for the "position_offset_y" field.</summary>
    public const int PositionOffsetYFieldNumber = 2;
    private float? positionOffsetY_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? PositionOffsetY {
      get { return positionOffsetY_; }
      set {
        positionOffsetY_ = value;
      }
    }

    /// <summary>Field number for the "width_scale" field.</summary>
    public const int WidthScaleFieldNumber = 3;
    private float? widthScale_;
    /// <summary>
    /// 毛筋の幅のスケール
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
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? TwistDistortion {
      get { return twistDistortion_; }
      set {
        twistDistortion_ = value;
      }
    }

    /// <summary>Field number for the "division_count" field.</summary>
    public const int DivisionCountFieldNumber = 7;
    private int? divisionCount_;
    /// <summary>
    /// 毛髪の方向解像度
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
    /// A null reference means the cross section is absent. Unlike the wrapped scalars, an incoming
    /// cross section is merged into the existing one instead of replacing it.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.OptionalHairCrossSection crossSection_;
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
    /// Carries the string as a length-delimited wrapper. 74 is the tag for field 9 with wire type 2
    /// (9 × 8 + 2).
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_hairWidthCurveId_codec = pb::FieldCodec.ForClassWrapper<string>(74);
    private string hairWidthCurveId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HairWidthCurveId {
      get { return hairWidthCurveId_; }
      set {
        hairWidthCurveId_ = value;
      }
    }

    private static readonly pb::MessageParser<BrushHairHairParameterSet> _parser = new pb::MessageParser<BrushHairHairParameterSet>(() => new BrushHairHairParameterSet());

    /// <summary>
    /// Each codec pairs a value with its tag, computed as field number × 8 + wire type 2, because
    /// the nullable values travel as length-delimited wrapper messages: 10 for field 1, 18 for
    /// field 2, and so on.
    /// </summary>
    private static readonly pb::FieldCodec<float?> _single_positionOffsetX_codec = pb::FieldCodec.ForStructWrapper<float>(10);

    private static readonly pb::FieldCodec<float?> _single_positionOffsetY_codec = pb::FieldCodec.ForStructWrapper<float>(18);

    private static readonly pb::FieldCodec<float?> _single_widthScale_codec = pb::FieldCodec.ForStructWrapper<float>(26);

    private static readonly pb::FieldCodec<float?> _single_thicknessScale_codec = pb::FieldCodec.ForStructWrapper<float>(34);

    private static readonly pb::FieldCodec<float?> _single_twistAmplitude_codec = pb::FieldCodec.ForStructWrapper<float>(42);

    private static readonly pb::FieldCodec<float?> _single_twistDistortion_codec = pb::FieldCodec.ForStructWrapper<float>(50);

    /// <summary>
    /// Uses the same wrapper scheme for the int count: 58 = 7 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_divisionCount_codec = pb::FieldCodec.ForStructWrapper<int>(58);

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The 'as' cast turns null, or any object of another type, into null, so such an argument
      // compares unequal.
      return Equals(other as BrushHairHairParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BrushHairHairParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance skips the field-by-field checks.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares floats by their bit patterns through the protobuf comparer rather than with ==,
      // so two NaNs with identical bits count as equal while 0 and -0 do not. Null equals only
      // null.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(PositionOffsetX, other.PositionOffsetX)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(PositionOffsetY, other.PositionOffsetY)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(WidthScale, other.WidthScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(ThicknessScale, other.ThicknessScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(TwistAmplitude, other.TwistAmplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(TwistDistortion, other.TwistDistortion)) return false;
      if (DivisionCount != other.DivisionCount) return false;
      // object.Equals handles a null on either side and otherwise defers to the nested message's
      // own Equals.
      if (!object.Equals(CrossSection, other.CrossSection)) return false;
      if (HairWidthCurveId != other.HairWidthCurveId) return false;
      // Unknown fields take part in the comparison, so two messages with the same known values but
      // different unread extras are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs in the hash of each set field, and absent fields add nothing, so equal messages get
      // equal hashes. A message with every field absent hashes to 1.
      int hash = 1;
      if (positionOffsetX_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(PositionOffsetX);
      if (positionOffsetY_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(PositionOffsetY);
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
      // Renders the message as JSON text meant for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in field-number order, and only when set. Each codec writes its own tag
      // before the wrapped value.
      if (positionOffsetX_ != null) {
        _single_positionOffsetX_codec.WriteTagAndValue(output, PositionOffsetX);
      }
      if (positionOffsetY_ != null) {
        _single_positionOffsetY_codec.WriteTagAndValue(output, PositionOffsetY);
      }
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
        // 66 is the tag for field 8 with wire type 2 (8 × 8 + 2). WriteMessage then writes the
        // length prefix followed by the nested bytes.
        output.WriteRawTag(66);
        output.WriteMessage(CrossSection);
      }
      if (hairWidthCurveId_ != null) {
        _single_hairWidthCurveId_codec.WriteTagAndValue(output, HairWidthCurveId);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, after all known ones.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo exactly. A field counted here but not written, or written but not
      // counted, leaves the size wrong for callers that allocate from it.
      int size = 0;
      if (positionOffsetX_ != null) {
        size += _single_positionOffsetX_codec.CalculateSizeWithTag(PositionOffsetX);
      }
      if (positionOffsetY_ != null) {
        size += _single_positionOffsetY_codec.CalculateSizeWithTag(PositionOffsetY);
      }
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
        // The leading 1 is the single byte of tag 66, which fits in one varint byte because it is
        // below 128. ComputeMessageSize already includes the length prefix.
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
    public void MergeFrom(BrushHairHairParameterSet other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      if (other.positionOffsetX_ != null) {
        // A set source value overwrites this one unless the source value is zero and this field is
        // already set. For example, if this PositionOffsetX is 2.5 and the source is 0, it stays
        // 2.5. If this is null and the source is 0, it becomes 0. If the source is null, this
        // field is untouched.
        if (positionOffsetX_ == null || other.PositionOffsetX != 0F) {
          PositionOffsetX = other.PositionOffsetX;
        }
      }
      if (other.positionOffsetY_ != null) {
        if (positionOffsetY_ == null || other.PositionOffsetY != 0F) {
          PositionOffsetY = other.PositionOffsetY;
        }
      }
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
      if (other.crossSection_ != null) {
        if (crossSection_ == null) {
          // Creates a cross section only when none exists, so the source's fields merge into the
          // existing one instead of replacing it.
          CrossSection = new global::CyveZo.Protobuf.Specifics.OptionalHairCrossSection();
        }
        CrossSection.MergeFrom(other.CrossSection);
      }
      if (other.hairWidthCurveId_ != null) {
        // Follows the same rule as the scalars: an empty source id replaces only an absent id.
        if (hairWidthCurveId_ == null || other.HairWidthCurveId != "") {
          HairWidthCurveId = other.HairWidthCurveId;
        }
      }
      // Combines unknown fields from both sides rather than replacing them.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each known tag is read
      // with its codec, and the same rule as MergeFrom(other) applies: a zero value does not
      // overwrite a set field.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Stores unrecognised tags rather than dropping them. This includes a known field
            // number sent with a different wire type, because its tag matches no case.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            float? value = _single_positionOffsetX_codec.Read(input);
            // When a field occurs several times, it ends with the last nonzero value, or 0 if no
            // nonzero value arrived. For example, reading 0, then 3, then 0 leaves 3.
            if (positionOffsetX_ == null || value != 0F) {
              PositionOffsetX = value;
            }
            break;
          }
          case 18: {
            float? value = _single_positionOffsetY_codec.Read(input);
            if (positionOffsetY_ == null || value != 0F) {
              PositionOffsetY = value;
            }
            break;
          }
          case 26: {
            float? value = _single_widthScale_codec.Read(input);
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
            // Several cross-section entries in the input merge into one instance rather than the
            // last one winning.
            if (crossSection_ == null) {
              CrossSection = new global::CyveZo.Protobuf.Specifics.OptionalHairCrossSection();
            }
            input.ReadMessage(CrossSection);
            break;
          }
          case 74: {
            string value = _single_hairWidthCurveId_codec.Read(input);
            // Applies the same rule to the id: an empty value read from the wire only fills an
            // absent id.
            if (hairWidthCurveId_ == null || value != "") {
              HairWidthCurveId = value;
            }
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
