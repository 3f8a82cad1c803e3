/*
 * Defines a protobuf message that holds seventeen float settings and one int32 count, and builds
 * the static descriptor that describes that message for reflection. The reflection class's static
 * constructor decodes embedded Base64 text into descriptor bytes. It reads the hair cross-section
 * file descriptor it depends on, then binds the message type and its property names to the result.
 * The message class writes each non-zero field as a tag followed by its value, in field-number
 * order. It reads tags back in a loop and keeps fields it does not recognize, so they survive a
 * round trip. Writing, sizing, hashing and merging all skip fields that hold zero.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/procedural/procedural_form_parameter_set.proto</summary>
  public static class ProceduralFormParameterSetReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/procedural/procedural_form_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set only by the static constructor below. The first read of the Descriptor getter is what
    /// runs that constructor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of any static member of this class.
    /// </summary>
    static ProceduralFormParameterSetReflection() {
      // The text pieces are joined before decoding, so the splits between them carry no meaning.
      // Any edit must keep the exact Base64 content.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkZzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9wcm9jZWR1cmFsL3Byb2NlZHVy",
            "YWxfZm9ybV9wYXJhbWV0ZXJfc2V0LnByb3RvEhR2cm9pZF9jb3JlLnNwZWNp",
            "Zmljcxo+c3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvY3Jvc3Nfc2VjdGlvbi9o",
            "YWlyX2Nyb3NzX3NlY3Rpb24ucHJvdG8i2AMKGlByb2NlZHVyYWxGb3JtUGFy",
            "YW1ldGVyU2V0Eg4KBmxlbmd0aBgBIAEoAhISCgphbmdsZV9mcm9tGAIgASgC",
            "EhMKC2FuZ2xlX3dpZHRoGAMgASgCEhMKC3V2X2NlbnRlcl94GAQgASgCEhMK",
            "C3V2X2NlbnRlcl95GAUgASgCEhIKCmhhaXJfY291bnQYBiABKAUSEQoJZ3Jv",
            "d19mcm9tGAcgASgCEiIKGnRoaWNrbmVzc19qaXR0ZXJfYW1wbGl0dWRlGAgg",
            "ASgCEiIKGnRoaWNrbmVzc19qaXR0ZXJfZnJlcXVlbmN5GAkgASgCEh4KFnRo",
            "aWNrbmVzc19qaXR0ZXJfc2hpZnQYCiABKAISFgoOcGFydGluZ19sZW5ndGgY",
            "CyABKAISFQoNcGFydGluZ19hbmdsZRgMIAEoAhIUCgxwYXJ0aW5nX2JpYXMY",
            "DSABKAISFgoOdGlwc19jdXJsaW5lc3MYDiABKAISFgoOZmxvd19kaXJlY3Rp",
            "b24YDyABKAISGAoQZmxvd19jb252ZXJnZW5jZRgQIAEoAhIdChVmbG93X2N1",
            "cnZlX3BvaW50X2RpZmYYESABKAISGgoSZmxvd19jdXJ2ZV9wb2ludF90GBIg",
            "ASgCQh+qAhxWUm9pZENvcmUuUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // Reading HairCrossSectionReflection.Descriptor here runs that class's static initialization
      // first. The single GeneratedClrTypeInfo ties message type index 0 to
      // ProceduralFormParameterSet and its Parser. Its name array lists the properties in field
      // order, 1 through 18, which is how reflection maps each field to its accessor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.HairCrossSectionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ProceduralFormParameterSet), global::CyveZo.Protobuf.Specifics.ProceduralFormParameterSet.Parser, new[]{ "Length", "AngleFrom", "AngleWidth", "UvCenterX", "UvCenterY", "HairCount", "GrowFrom", "ThicknessJitterAmplitude", "ThicknessJitterFrequency", "ThicknessJitterShift", "PartingLength", "PartingAngle", "PartingBias", "TipsCurliness", "FlowDirection", "FlowConvergence", "FlowCurvePointDiff", "FlowCurvePointT" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// A mutable message whose fields are all plain values with zero defaults. There are no presence
  /// flags, so a field set to zero cannot be told apart from one never set, both when writing and
  /// when merging.
  /// </summary>
  public sealed class ProceduralFormParameterSet : pb::IMessage<ProceduralFormParameterSet> {
    /// <summary>
    /// One shared parser. Its factory gives each parse a fresh empty instance, which
    /// MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<ProceduralFormParameterSet> _parser = new pb::MessageParser<ProceduralFormParameterSet>(() => new ProceduralFormParameterSet());
    /// <summary>
    /// Holds fields read from input whose tags this class does not handle. It stays null until such
    /// a field appears, and each member below checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Used by callers and by the reflection registration to create instances and fill them from
    /// bytes.
    /// </summary>
    public static pb::MessageParser<ProceduralFormParameterSet> Parser { get { return _parser; } }

    /// <summary>
    /// Index 0 of MessageTypes matches the only GeneratedClrTypeInfo registered in the reflection
    /// class. Reading this property triggers that class's static constructor.
    /// </summary>
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.ProceduralFormParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ProceduralFormParameterSet() {
    }

    /// <summary>
    /// Copies every field by value. All of them are float or int, so the copy is independent; the
    /// unknown-field set is the exception and is cloned below rather than shared.
    /// </summary>
    public ProceduralFormParameterSet(ProceduralFormParameterSet other) : this() {
      length_ = other.length_;
      angleFrom_ = other.angleFrom_;
      angleWidth_ = other.angleWidth_;
      uvCenterX_ = other.uvCenterX_;
      uvCenterY_ = other.uvCenterY_;
      hairCount_ = other.hairCount_;
      growFrom_ = other.growFrom_;
      thicknessJitterAmplitude_ = other.thicknessJitterAmplitude_;
      thicknessJitterFrequency_ = other.thicknessJitterFrequency_;
      thicknessJitterShift_ = other.thicknessJitterShift_;
      partingLength_ = other.partingLength_;
      partingAngle_ = other.partingAngle_;
      partingBias_ = other.partingBias_;
      tipsCurliness_ = other.tipsCurliness_;
      flowDirection_ = other.flowDirection_;
      flowConvergence_ = other.flowConvergence_;
      flowCurvePointDiff_ = other.flowCurvePointDiff_;
      flowCurvePointT_ = other.flowCurvePointT_;
      // Cloning stops later merges into either instance from changing the other's unknown fields.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Deep copy through the copy constructor.
    /// </summary>
    public ProceduralFormParameterSet Clone() {
      return new ProceduralFormParameterSet(this);
    }

    /// <summary>Field number for the "length" field.</summary>
    public const int LengthFieldNumber = 1;
    /// <summary>
    /// The setters have no validation and accept any value, including NaN, infinities and
    /// negatives. A value of zero is what counts as absent on the wire.
    /// </summary>
    private float length_;
    public float Length {
      get { return length_; }
      set {
        length_ = value;
      }
    }

    /// <summary>Field number for the "angle_from" field.</summary>
    public const int AngleFromFieldNumber = 2;
    private float angleFrom_;
    public float AngleFrom {
      get { return angleFrom_; }
      set {
        angleFrom_ = value;
      }
    }

    /// <summary>Field number for the "angle_width" field.</summary>
    public const int AngleWidthFieldNumber = 3;
    private float angleWidth_;
    public float AngleWidth {
      get { return angleWidth_; }
      set {
        angleWidth_ = value;
      }
    }

    /// <summary>Field number for the "uv_center_x" field.</summary>
    public const int UvCenterXFieldNumber = 4;
    private float uvCenterX_;
    public float UvCenterX {
      get { return uvCenterX_; }
      set {
        uvCenterX_ = value;
      }
    }

    /// <summary>Field number for the "uv_center_y" field.</summary>
    public const int UvCenterYFieldNumber = 5;
    private float uvCenterY_;
    public float UvCenterY {
      get { return uvCenterY_; }
      set {
        uvCenterY_ = value;
      }
    }

    /// <summary>Field number for the "hair_count" field.</summary>
    public const int HairCountFieldNumber = 6;
    /// <summary>
    /// The only integer field. It is written as a varint rather than as four fixed bytes, so its
    /// encoded size varies with its value.
    /// </summary>
    private int hairCount_;
    public int HairCount {
      get { return hairCount_; }
      set {
        hairCount_ = value;
      }
    }

    /// <summary>Field number for the "grow_from" field.</summary>
    public const int GrowFromFieldNumber = 7;
    private float growFrom_;
    public float GrowFrom {
      get { return growFrom_; }
      set {
        growFrom_ = value;
      }
    }

    /// <summary>Field number for the "thickness_jitter_amplitude" field.</summary>
    public const int ThicknessJitterAmplitudeFieldNumber = 8;
    private float thicknessJitterAmplitude_;
    public float ThicknessJitterAmplitude {
      get { return thicknessJitterAmplitude_; }
      set {
        thicknessJitterAmplitude_ = value;
      }
    }

    /// <summary>Field number for the "thickness_jitter_frequency" field.</summary>
    public const int ThicknessJitterFrequencyFieldNumber = 9;
    private float thicknessJitterFrequency_;
    public float ThicknessJitterFrequency {
      get { return thicknessJitterFrequency_; }
      set {
        thicknessJitterFrequency_ = value;
      }
    }

    /// <summary>Field number for the "thickness_jitter_shift" field.</summary>
    public const int ThicknessJitterShiftFieldNumber = 10;
    private float thicknessJitterShift_;
    public float ThicknessJitterShift {
      get { return thicknessJitterShift_; }
      set {
        thicknessJitterShift_ = value;
      }
    }

    /// <summary>Field number for the "parting_length" field.</summary>
    public const int PartingLengthFieldNumber = 11;
    private float partingLength_;
    public float PartingLength {
      get { return partingLength_; }
      set {
        partingLength_ = value;
      }
    }

    /// <summary>Field number for the "parting_angle" field.</summary>
    public const int PartingAngleFieldNumber = 12;
    private float partingAngle_;
    public float PartingAngle {
      get { return partingAngle_; }
      set {
        partingAngle_ = value;
      }
    }

    /// <summary>Field number for the "parting_bias" field.</summary>
    public const int PartingBiasFieldNumber = 13;
    private float partingBias_;
    public float PartingBias {
      get { return partingBias_; }
      set {
        partingBias_ = value;
      }
    }

    /// <summary>Field number for the "tips_curliness" field.</summary>
    public const int TipsCurlinessFieldNumber = 14;
    private float tipsCurliness_;
    public float TipsCurliness {
      get { return tipsCurliness_; }
      set {
        tipsCurliness_ = value;
      }
    }

    /// <summary>Field number for the "flow_direction" field.</summary>
    public const int FlowDirectionFieldNumber = 15;
    private float flowDirection_;
    public float FlowDirection {
      get { return flowDirection_; }
      set {
        flowDirection_ = value;
      }
    }

    /// <summary>Field number for the "flow_convergence" field.</summary>
    public const int FlowConvergenceFieldNumber = 16;
    private float flowConvergence_;
    public float FlowConvergence {
      get { return flowConvergence_; }
      set {
        flowConvergence_ = value;
      }
    }

    /// <summary>Field number for the "flow_curve_point_diff" field.</summary>
    public const int FlowCurvePointDiffFieldNumber = 17;
    private float flowCurvePointDiff_;
    public float FlowCurvePointDiff {
      get { return flowCurvePointDiff_; }
      set {
        flowCurvePointDiff_ = value;
      }
    }

    /// <summary>Field number for the "flow_curve_point_t" field.</summary>
    public const int FlowCurvePointTFieldNumber = 18;
    private float flowCurvePointT_;
    public float FlowCurvePointT {
      get { return flowCurvePointT_; }
      set {
        flowCurvePointT_ = value;
      }
    }

    /// <summary>
    /// Yields false for null or for any other type, because the as cast produces null.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as ProceduralFormParameterSet);
    }

    /// <summary>
    /// Compares every field in field-number order and returns at the first mismatch, then compares
    /// the unknown-field sets.
    /// </summary>
    public bool Equals(ProceduralFormParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Floats are compared by bit pattern, not with ==. Two NaNs with the same bits count as
      // equal, while 0.0 and -0.0 count as different because their sign bits differ.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Length, other.Length)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(AngleFrom, other.AngleFrom)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(AngleWidth, other.AngleWidth)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(UvCenterX, other.UvCenterX)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(UvCenterY, other.UvCenterY)) return false;
      // The int field needs no bitwise comparer; plain inequality is enough.
      if (HairCount != other.HairCount) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(GrowFrom, other.GrowFrom)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ThicknessJitterAmplitude, other.ThicknessJitterAmplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ThicknessJitterFrequency, other.ThicknessJitterFrequency)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ThicknessJitterShift, other.ThicknessJitterShift)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(PartingLength, other.PartingLength)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(PartingAngle, other.PartingAngle)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(PartingBias, other.PartingBias)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(TipsCurliness, other.TipsCurliness)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(FlowDirection, other.FlowDirection)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(FlowConvergence, other.FlowConvergence)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(FlowCurvePointDiff, other.FlowCurvePointDiff)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(FlowCurvePointT, other.FlowCurvePointT)) return false;
      // Static object.Equals: true when both sets are null, otherwise it uses the set's own
      // Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-zero field, so the order of terms does not
    /// matter and zero fields add nothing. Equal instances give equal hashes because Equals uses
    /// the same bitwise float comparer.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (Length != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Length);
      if (AngleFrom != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(AngleFrom);
      if (AngleWidth != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(AngleWidth);
      if (UvCenterX != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(UvCenterX);
      if (UvCenterY != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(UvCenterY);
      if (HairCount != 0) hash ^= HairCount.GetHashCode();
      if (GrowFrom != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(GrowFrom);
      if (ThicknessJitterAmplitude != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ThicknessJitterAmplitude);
      if (ThicknessJitterFrequency != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ThicknessJitterFrequency);
      if (ThicknessJitterShift != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ThicknessJitterShift);
      if (PartingLength != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(PartingLength);
      if (PartingAngle != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(PartingAngle);
      if (PartingBias != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(PartingBias);
      if (TipsCurliness != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(TipsCurliness);
      if (FlowDirection != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(FlowDirection);
      if (FlowConvergence != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(FlowConvergence);
      if (FlowCurvePointDiff != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(FlowCurvePointDiff);
      if (FlowCurvePointT != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(FlowCurvePointT);
      // Unknown fields join the hash only when present.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Renders the message through the protobuf JSON formatter's diagnostic form, which suits
    /// logging and debugging output.
    /// </summary>
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Emits each non-zero field in ascending field-number order as a tag and then a value,
    /// followed by any unknown fields. CalculateSize must count exactly these bytes.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      // 0 and -0.0 are both skipped because both compare equal to 0F. NaN compares unequal to 0F,
      // so it is written.
      if (Length != 0F) {
        // The tag is the field number shifted left three bits, ORed with wire type 5 (fixed
        // 32-bit). For field 1 that gives 1*8+5 = 13, and the float after it always takes four
        // bytes.
        output.WriteRawTag(13);
        output.WriteFloat(Length);
      }
      if (AngleFrom != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(AngleFrom);
      }
      if (AngleWidth != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(AngleWidth);
      }
      if (UvCenterX != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(UvCenterX);
      }
      if (UvCenterY != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(UvCenterY);
      }
      if (HairCount != 0) {
        // Wire type 0 (varint): 6*8+0 = 48. WriteInt32 sign-extends negative values, so a negative
        // count takes ten bytes.
        output.WriteRawTag(48);
        output.WriteInt32(HairCount);
      }
      if (GrowFrom != 0F) {
        output.WriteRawTag(61);
        output.WriteFloat(GrowFrom);
      }
      if (ThicknessJitterAmplitude != 0F) {
        output.WriteRawTag(69);
        output.WriteFloat(ThicknessJitterAmplitude);
      }
      if (ThicknessJitterFrequency != 0F) {
        output.WriteRawTag(77);
        output.WriteFloat(ThicknessJitterFrequency);
      }
      if (ThicknessJitterShift != 0F) {
        output.WriteRawTag(85);
        output.WriteFloat(ThicknessJitterShift);
      }
      if (PartingLength != 0F) {
        output.WriteRawTag(93);
        output.WriteFloat(PartingLength);
      }
      if (PartingAngle != 0F) {
        output.WriteRawTag(101);
        output.WriteFloat(PartingAngle);
      }
      if (PartingBias != 0F) {
        output.WriteRawTag(109);
        output.WriteFloat(PartingBias);
      }
      if (TipsCurliness != 0F) {
        output.WriteRawTag(117);
        output.WriteFloat(TipsCurliness);
      }
      if (FlowDirection != 0F) {
        output.WriteRawTag(125);
        output.WriteFloat(FlowDirection);
      }
      if (FlowConvergence != 0F) {
        // Field 16 gives 16*8+5 = 133, which exceeds 127, so the tag varint needs two bytes. The
        // first is the low seven bits (5) with the continuation bit set, which is 133; the second
        // is 133 >> 7 = 1.
        output.WriteRawTag(133, 1);
        output.WriteFloat(FlowConvergence);
      }
      if (FlowCurvePointDiff != 0F) {
        output.WriteRawTag(141, 1);
        output.WriteFloat(FlowCurvePointDiff);
      }
      if (FlowCurvePointT != 0F) {
        output.WriteRawTag(149, 1);
        output.WriteFloat(FlowCurvePointT);
      }
      // Unknown fields always go last, after all known fields, wherever they appeared in the
      // parsed input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Mirrors WriteTo byte for byte. A mismatch would make any length prefix computed from this
    /// value wrong.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Length != 0F) {
        // One tag byte plus four fixed value bytes, for each float field whose tag is under 128.
        size += 1 + 4;
      }
      if (AngleFrom != 0F) {
        size += 1 + 4;
      }
      if (AngleWidth != 0F) {
        size += 1 + 4;
      }
      if (UvCenterX != 0F) {
        size += 1 + 4;
      }
      if (UvCenterY != 0F) {
        size += 1 + 4;
      }
      if (HairCount != 0) {
        // The varint length depends on the value: 1 byte for 0 to 127, up to 5 for large
        // positives, and 10 for any negative.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HairCount);
      }
      if (GrowFrom != 0F) {
        size += 1 + 4;
      }
      if (ThicknessJitterAmplitude != 0F) {
        size += 1 + 4;
      }
      if (ThicknessJitterFrequency != 0F) {
        size += 1 + 4;
      }
      if (ThicknessJitterShift != 0F) {
        size += 1 + 4;
      }
      if (PartingLength != 0F) {
        size += 1 + 4;
      }
      if (PartingAngle != 0F) {
        size += 1 + 4;
      }
      if (PartingBias != 0F) {
        size += 1 + 4;
      }
      if (TipsCurliness != 0F) {
        size += 1 + 4;
      }
      if (FlowDirection != 0F) {
        size += 1 + 4;
      }
      if (FlowConvergence != 0F) {
        // Fields 16 to 18 have two-byte tags, as the two-argument WriteRawTag calls in WriteTo
        // show.
        size += 2 + 4;
      }
      if (FlowCurvePointDiff != 0F) {
        size += 2 + 4;
      }
      if (FlowCurvePointT != 0F) {
        size += 2 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overwrites a field only where other holds a non-zero value, so other can never reset a field
    /// to zero. Merging Length 0 into Length 2.5 leaves 2.5, while merging 3 replaces it. A null
    /// other changes nothing.
    /// </summary>
    public void MergeFrom(ProceduralFormParameterSet other) {
      if (other == null) {
        return;
      }
      // Same zero test as WriteTo, so a -0.0 in other is ignored as well.
      if (other.Length != 0F) {
        Length = other.Length;
      }
      if (other.AngleFrom != 0F) {
        AngleFrom = other.AngleFrom;
      }
      if (other.AngleWidth != 0F) {
        AngleWidth = other.AngleWidth;
      }
      if (other.UvCenterX != 0F) {
        UvCenterX = other.UvCenterX;
      }
      if (other.UvCenterY != 0F) {
        UvCenterY = other.UvCenterY;
      }
      if (other.HairCount != 0) {
        HairCount = other.HairCount;
      }
      if (other.GrowFrom != 0F) {
        GrowFrom = other.GrowFrom;
      }
      if (other.ThicknessJitterAmplitude != 0F) {
        ThicknessJitterAmplitude = other.ThicknessJitterAmplitude;
      }
      if (other.ThicknessJitterFrequency != 0F) {
        ThicknessJitterFrequency = other.ThicknessJitterFrequency;
      }
      if (other.ThicknessJitterShift != 0F) {
        ThicknessJitterShift = other.ThicknessJitterShift;
      }
      if (other.PartingLength != 0F) {
        PartingLength = other.PartingLength;
      }
      if (other.PartingAngle != 0F) {
        PartingAngle = other.PartingAngle;
      }
      if (other.PartingBias != 0F) {
        PartingBias = other.PartingBias;
      }
      if (other.TipsCurliness != 0F) {
        TipsCurliness = other.TipsCurliness;
      }
      if (other.FlowDirection != 0F) {
        FlowDirection = other.FlowDirection;
      }
      if (other.FlowConvergence != 0F) {
        FlowConvergence = other.FlowConvergence;
      }
      if (other.FlowCurvePointDiff != 0F) {
        FlowCurvePointDiff = other.FlowCurvePointDiff;
      }
      if (other.FlowCurvePointT != 0F) {
        FlowCurvePointT = other.FlowCurvePointT;
      }
      // Adds other's unknown fields to this instance's set, creating the set if needed.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads until ReadTag returns 0, which marks the end of the input or of the current length
    /// limit. If a field appears twice, the last value read wins. Nothing is reset first, so
    /// parsing into a used instance merges into it.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed here is kept in the unknown-field set instead of failing. This
          // includes a known field number that arrives with an unexpected wire type.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Case labels are the full tag values that WriteTo emits, not field numbers. Changing a
          // field's type changes its wire type, and so its tag here too.
          case 13: {
            Length = input.ReadFloat();
            break;
          }
          case 21: {
            AngleFrom = input.ReadFloat();
            break;
          }
          case 29: {
            AngleWidth = input.ReadFloat();
            break;
          }
          case 37: {
            UvCenterX = input.ReadFloat();
            break;
          }
          case 45: {
            UvCenterY = input.ReadFloat();
            break;
          }
          // 48 is field 6 with the varint wire type, matching the ReadInt32 below.
          case 48: {
            HairCount = input.ReadInt32();
            break;
          }
          case 61: {
            GrowFrom = input.ReadFloat();
            break;
          }
          case 69: {
            ThicknessJitterAmplitude = input.ReadFloat();
            break;
          }
          case 77: {
            ThicknessJitterFrequency = input.ReadFloat();
            break;
          }
          case 85: {
            ThicknessJitterShift = input.ReadFloat();
            break;
          }
          case 93: {
            PartingLength = input.ReadFloat();
            break;
          }
          case 101: {
            PartingAngle = input.ReadFloat();
            break;
          }
          case 109: {
            PartingBias = input.ReadFloat();
            break;
          }
          case 117: {
            TipsCurliness = input.ReadFloat();
            break;
          }
          case 125: {
            FlowDirection = input.ReadFloat();
            break;
          }
          // ReadTag returns the decoded tag value, so the two-byte tag for field 16 appears here
          // as the single number 133.
          case 133: {
            FlowConvergence = input.ReadFloat();
            break;
          }
          case 141: {
            FlowCurvePointDiff = input.ReadFloat();
            break;
          }
          // Last known tag: field 18 gives 18*8+5 = 149.
          case 149: {
            FlowCurvePointT = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
