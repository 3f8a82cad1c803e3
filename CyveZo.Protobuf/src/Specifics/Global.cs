/*
 * Defines the top-level Global message, its four supporting messages and the reflection holder
 * that registers all six types in descriptor order. Global combines three string-keyed maps (float
 * bone-transform values, Texture messages and HairMaterial messages) with five optional nested
 * messages. A null nested message is absent, while a float or string is absent when it equals 0 or
 * "". Serialization runs WriteTo in field-number order, and CalculateSize mirrors it byte for
 * byte. Parsing goes through MergeFrom(CodedInputStream), which creates nested messages on demand
 * and merges repeated occurrences into them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/global/global.proto</summary>
  public static partial class GlobalReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/global/global.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static GlobalReflection() {
      // The descriptor is decoded from base64 once, in the static constructor, on first access to
      // GlobalReflection.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch1zcGVjaWZpY3MvZ2xvYmFsL2dsb2JhbC5wcm90bxIUdnJvaWRfY29yZS5z",
            "cGVjaWZpY3MaJnByaW1pdGl2ZXMvYmxlbmRfc2hhcGVfc3ludGhlc2lzLnBy",
            "b3RvGiZzcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvdGV4dHVyZS5wcm90bxok",
            "c3BlY2lmaWNzL2dsb2JhbC9oYWlyX21hdGVyaWFsLnByb3RvGi1zcGVjaWZp",
            "Y3MvZ2xvYmFsL3NwcmluZ19ib25lX3BhcmFtZXRlcnMucHJvdG8ifAoWRXll",
            "RXhjdXJzaW9uUGFyYW1ldGVycxIYChBob3Jpem9udGFsX2lubmVyGAEgASgC",
            "EhgKEGhvcml6b250YWxfb3V0ZXIYAiABKAISFgoOdmVydGljYWxfdXBwZXIY",
            "AyABKAISFgoOdmVydGljYWxfbG93ZXIYBCABKAIimwEKE1NoYWRpbmdQYXJh",
            "bWV0ZXJTZXQSFQoNc2hhZGluZ19zaGlmdBgBIAEoAhIVCg1zaGFkaW5nX3Rv",
            "b255GAIgASgCEhUKDW91dGxpbmVfd2lkdGgYAyABKAISHQoVcmltX2xpZ2h0",
            "aW5nX3N0cmVuZ3RoGAQgASgCEiAKGHJpbV9saWdodGluZ19jb21wcmVzc2lv",
            "bhgFIAEoAiK0AgoRU2hhZGluZ1BhcmFtZXRlcnMSRQoSaGFpcl9wYXJhbWV0",
            "ZXJfc2V0GAEgASgLMikudnJvaWRfY29yZS5zcGVjaWZpY3MuU2hhZGluZ1Bh",
            "cmFtZXRlclNldBJFChJmYWNlX3BhcmFtZXRlcl9zZXQYAiABKAsyKS52cm9p",
            "ZF9jb3JlLnNwZWNpZmljcy5TaGFkaW5nUGFyYW1ldGVyU2V0EkUKEmJvZHlf",
            "cGFyYW1ldGVyX3NldBgDIAEoCzIpLnZyb2lkX2NvcmUuc3BlY2lmaWNzLlNo",
            "YWRpbmdQYXJhbWV0ZXJTZXQSSgoXYWNjZXNzb3J5X3BhcmFtZXRlcl9zZXQY",
            "BCABKAsyKS52cm9pZF9jb3JlLnNwZWNpZmljcy5TaGFkaW5nUGFyYW1ldGVy",
            "U2V0ItwBCh1CbGVuZFNoYXBlU3ludGhlc2lzUGFyYW1ldGVycxJICh9mYWNl",
            "X3BhcnRfYmxlbmRfc2hhcGVfc3ludGhlc2lzGAEgASgLMh8udnJvaWRfY29y",
            "ZS5CbGVuZFNoYXBlU3ludGhlc2lzEk0KJGV5ZV9leHRyYV9wYXJ0X2JsZW5k",
            "X3NoYXBlX3N5bnRoZXNpcxgCIAEoCzIfLnZyb2lkX2NvcmUuQmxlbmRTaGFw",
            "ZVN5bnRoZXNpcxIiChpibGVuZF9zaGFwZV9zeW50aGVzaXNfdHlwZRgDIAEo",
            "CSIyCh1GYWNlTm9ybWFsU21vb3RoaW5nUGFyYW1ldGVycxIRCglpbnRlbnNp",
            "dHkYASABKAIi8wYKBkdsb2JhbBJaChhib25lX3RyYW5zZm9ybV9wYXJhbWV0",
            "ZXIYASADKAsyOC52cm9pZF9jb3JlLnNwZWNpZmljcy5HbG9iYWwuQm9uZVRy",
            "YW5zZm9ybVBhcmFtZXRlckVudHJ5EjwKCHRleHR1cmVzGAIgAygLMioudnJv",
            "aWRfY29yZS5zcGVjaWZpY3MuR2xvYmFsLlRleHR1cmVzRW50cnkSRwoOaGFp",
            "cl9tYXRlcmlhbHMYAyADKAsyLy52cm9pZF9jb3JlLnNwZWNpZmljcy5HbG9i",
            "YWwuSGFpck1hdGVyaWFsc0VudHJ5Ek4KGGV5ZV9leGN1cnNpb25fcGFyYW1l",
            "dGVycxgEIAEoCzIsLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkV5ZUV4Y3Vyc2lv",
            "blBhcmFtZXRlcnMSQwoSc2hhZGluZ19wYXJhbWV0ZXJzGAUgASgLMicudnJv",
            "aWRfY29yZS5zcGVjaWZpY3MuU2hhZGluZ1BhcmFtZXRlcnMSSgoWc3ByaW5n",
            "X2JvbmVfcGFyYW1ldGVycxgGIAEoCzIqLnZyb2lkX2NvcmUuc3BlY2lmaWNz",
            "LlNwcmluZ0JvbmVQYXJhbWV0ZXJzEl0KIGJsZW5kX3NoYXBlX3N5bnRoZXNp",
            "c19wYXJhbWV0ZXJzGAcgASgLMjMudnJvaWRfY29yZS5zcGVjaWZpY3MuQmxl",
            "bmRTaGFwZVN5bnRoZXNpc1BhcmFtZXRlcnMSXQogZmFjZV9ub3JtYWxfc21v",
            "b3RoaW5nX3BhcmFtZXRlcnMYCCABKAsyMy52cm9pZF9jb3JlLnNwZWNpZmlj",
            "cy5GYWNlTm9ybWFsU21vb3RoaW5nUGFyYW1ldGVycxo9ChtCb25lVHJhbnNm",
            "b3JtUGFyYW1ldGVyRW50cnkSCwoDa2V5GAEgASgJEg0KBXZhbHVlGAIgASgC",
            "OgI4ARpOCg1UZXh0dXJlc0VudHJ5EgsKA2tleRgBIAEoCRIsCgV2YWx1ZRgC",
            "IAEoCzIdLnZyb2lkX2NvcmUuc3BlY2lmaWNzLlRleHR1cmU6AjgBGlgKEkhh",
            "aXJNYXRlcmlhbHNFbnRyeRILCgNrZXkYASABKAkSMQoFdmFsdWUYAiABKAsy",
            "Ii52cm9pZF9jb3JlLnNwZWNpZmljcy5IYWlyTWF0ZXJpYWw6AjgBQhyqAhlD",
            "eXZlWm8uUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // Reading the four dependency descriptors (BlendShapeSynthesis, Texture, HairMaterial,
      // SpringBoneParameters) runs their static constructors first, so every referenced type
      // already exists. The six GeneratedClrTypeInfo entries must keep the descriptor's message
      // order, because each class finds itself by MessageTypes index 0 to 5. Global's three
      // trailing nulls stand for its three map-entry types, which have no classes.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.BlendShapeSynthesisReflection.Descriptor, global::CyveZo.Protobuf.Specifics.TextureReflection.Descriptor, global::CyveZo.Protobuf.Specifics.HairMaterialReflection.Descriptor, global::CyveZo.Protobuf.Specifics.SpringBoneParametersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.EyeExcursionParameters), global::CyveZo.Protobuf.Specifics.EyeExcursionParameters.Parser, new[]{ "HorizontalInner", "HorizontalOuter", "VerticalUpper", "VerticalLower" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ShadingParameterSet), global::CyveZo.Protobuf.Specifics.ShadingParameterSet.Parser, new[]{ "ShadingShift", "ShadingToony", "OutlineWidth", "RimLightingStrength", "RimLightingCompression" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ShadingParameters), global::CyveZo.Protobuf.Specifics.ShadingParameters.Parser, new[]{ "HairParameterSet", "FaceParameterSet", "BodyParameterSet", "AccessoryParameterSet" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BlendShapeSynthesisParameters), global::CyveZo.Protobuf.Specifics.BlendShapeSynthesisParameters.Parser, new[]{ "FacePartBlendShapeSynthesis", "EyeExtraPartBlendShapeSynthesis", "BlendShapeSynthesisType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.FaceNormalSmoothingParameters), global::CyveZo.Protobuf.Specifics.FaceNormalSmoothingParameters.Parser, new[]{ "Intensity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Global), global::CyveZo.Protobuf.Specifics.Global.Parser, new[]{ "BoneTransformParameter", "Textures", "HairMaterials", "EyeExcursionParameters", "ShadingParameters", "SpringBoneParameters", "BlendShapeSynthesisParameters", "FaceNormalSmoothingParameters" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, })
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class EyeExcursionParameters : pb::IMessage<EyeExcursionParameters>
  {
    /// <summary>
    /// One parser is shared by all callers. Its factory returns an empty message, which
    /// MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<EyeExcursionParameters> _parser = new pb::MessageParser<EyeExcursionParameters>(() => new EyeExcursionParameters());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EyeExcursionParameters> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0, the first entry in the GlobalReflection type list.
      get { return global::CyveZo.Protobuf.Specifics.GlobalReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EyeExcursionParameters() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EyeExcursionParameters(EyeExcursionParameters other) : this() {
      // All four fields are floats, so plain assignment gives an independent copy. Only the
      // unknown-field set needs cloning.
      horizontalInner_ = other.horizontalInner_;
      horizontalOuter_ = other.horizontalOuter_;
      verticalUpper_ = other.verticalUpper_;
      verticalLower_ = other.verticalLower_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EyeExcursionParameters Clone() {
      return new EyeExcursionParameters(this);
    }

    /// <summary>Field number for the "horizontal_inner" field.</summary>
    public const int HorizontalInnerFieldNumber = 1;
    /// <summary>
    /// Each of the four floats defaults to 0, and 0 is treated as unset: it is neither written nor
    /// merged.
    /// </summary>
    private float horizontalInner_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float HorizontalInner {
      get { return horizontalInner_; }
      set {
        horizontalInner_ = value;
      }
    }

    /// <summary>Field number for the "horizontal_outer" field.</summary>
    public const int HorizontalOuterFieldNumber = 2;
    private float horizontalOuter_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float HorizontalOuter {
      get { return horizontalOuter_; }
      set {
        horizontalOuter_ = value;
      }
    }

    /// <summary>Field number for the "vertical_upper" field.</summary>
    public const int VerticalUpperFieldNumber = 3;
    private float verticalUpper_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float VerticalUpper {
      get { return verticalUpper_; }
      set {
        verticalUpper_ = value;
      }
    }

    /// <summary>Field number for the "vertical_lower" field.</summary>
    public const int VerticalLowerFieldNumber = 4;
    private float verticalLower_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float VerticalLower {
      get { return verticalLower_; }
      set {
        verticalLower_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EyeExcursionParameters);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EyeExcursionParameters other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Floats are compared with BitwiseSingleEqualityComparer, which works on bit patterns. A NaN
      // therefore equals a NaN with the same bits, which == would not allow.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(HorizontalInner, other.HorizontalInner)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(HorizontalOuter, other.HorizontalOuter)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(VerticalUpper, other.VerticalUpper)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(VerticalLower, other.VerticalLower)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A field joins the hash only when it is nonzero, and it uses the same bitwise comparer's
      // hash so that equal messages hash equally. A message with all four fields at 0 and no
      // unknown fields hashes to 1.
      if (HorizontalInner != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(HorizontalInner);
      if (HorizontalOuter != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(HorizontalOuter);
      if (VerticalUpper != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(VerticalUpper);
      if (VerticalLower != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(VerticalLower);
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
      if (HorizontalInner != 0F) {
        // Tag 13 is field 1 with wire type 5 (32-bit fixed): (1 << 3) | 5. Tags 21, 29 and 37
        // below follow the same rule for fields 2 to 4. Since -0F == 0F, a negative zero is
        // skipped just like zero.
        output.WriteRawTag(13);
        output.WriteFloat(HorizontalInner);
      }
      if (HorizontalOuter != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(HorizontalOuter);
      }
      if (VerticalUpper != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(VerticalUpper);
      }
      if (VerticalLower != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(VerticalLower);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HorizontalInner != 0F) {
        // Each present float costs one tag byte plus four fixed bytes. Example: HorizontalInner
        // 0.5 and VerticalLower 1, with the rest 0, give 5 + 5 = 10 bytes.
        size += 1 + 4;
      }
      if (HorizontalOuter != 0F) {
        size += 1 + 4;
      }
      if (VerticalUpper != 0F) {
        size += 1 + 4;
      }
      if (VerticalLower != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EyeExcursionParameters other) {
      if (other == null) {
        return;
      }
      // A zero in other counts as unset, so merging can replace a value here but never reset it to
      // 0.
      if (other.HorizontalInner != 0F) {
        HorizontalInner = other.HorizontalInner;
      }
      if (other.HorizontalOuter != 0F) {
        HorizontalOuter = other.HorizontalOuter;
      }
      if (other.VerticalUpper != 0F) {
        VerticalUpper = other.VerticalUpper;
      }
      if (other.VerticalLower != 0F) {
        VerticalLower = other.VerticalLower;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of the tag hold the wire type, and 4 marks an end-group. Returning
      // hands control back to the reader of the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Covers any other tag, including one of these field numbers arriving with an
            // unexpected wire type. The data is kept and written back after the known fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // If the same field appears twice in the stream, the later value overwrites the
            // earlier one.
            HorizontalInner = input.ReadFloat();
            break;
          }
          case 21: {
            HorizontalOuter = input.ReadFloat();
            break;
          }
          case 29: {
            VerticalUpper = input.ReadFloat();
            break;
          }
          case 37: {
            VerticalLower = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShadingParameterSet : pb::IMessage<ShadingParameterSet>
  {
    private static readonly pb::MessageParser<ShadingParameterSet> _parser = new pb::MessageParser<ShadingParameterSet>(() => new ShadingParameterSet());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ShadingParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 in the GlobalReflection type list.
      get { return global::CyveZo.Protobuf.Specifics.GlobalReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShadingParameterSet() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShadingParameterSet(ShadingParameterSet other) : this() {
      // All five fields are floats, so plain assignment is enough. Only the unknown-field set is
      // cloned.
      shadingShift_ = other.shadingShift_;
      shadingToony_ = other.shadingToony_;
      outlineWidth_ = other.outlineWidth_;
      rimLightingStrength_ = other.rimLightingStrength_;
      rimLightingCompression_ = other.rimLightingCompression_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShadingParameterSet Clone() {
      return new ShadingParameterSet(this);
    }

    /// <summary>Field number for the "shading_shift" field.</summary>
    public const int ShadingShiftFieldNumber = 1;
    /// <summary>
    /// Five floats, each defaulting to 0. A value of 0 is never written, never merged and never
    /// hashed.
    /// </summary>
    private float shadingShift_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float ShadingShift {
      get { return shadingShift_; }
      set {
        shadingShift_ = value;
      }
    }

    /// <summary>Field number for the "shading_toony" field.</summary>
    public const int ShadingToonyFieldNumber = 2;
    private float shadingToony_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float ShadingToony {
      get { return shadingToony_; }
      set {
        shadingToony_ = value;
      }
    }

    /// <summary>Field number for the "outline_width" field.</summary>
    public const int OutlineWidthFieldNumber = 3;
    private float outlineWidth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float OutlineWidth {
      get { return outlineWidth_; }
      set {
        outlineWidth_ = value;
      }
    }

    /// <summary>Field number for the "rim_lighting_strength" field.</summary>
    public const int RimLightingStrengthFieldNumber = 4;
    private float rimLightingStrength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float RimLightingStrength {
      get { return rimLightingStrength_; }
      set {
        rimLightingStrength_ = value;
      }
    }

    /// <summary>Field number for the "rim_lighting_compression" field.</summary>
    public const int RimLightingCompressionFieldNumber = 5;
    private float rimLightingCompression_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float RimLightingCompression {
      get { return rimLightingCompression_; }
      set {
        rimLightingCompression_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ShadingParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ShadingParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Same bitwise float comparison as in EyeExcursionParameters, applied to all five fields in
      // field order.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ShadingShift, other.ShadingShift)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ShadingToony, other.ShadingToony)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(OutlineWidth, other.OutlineWidth)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(RimLightingStrength, other.RimLightingStrength)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(RimLightingCompression, other.RimLightingCompression)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only nonzero fields are mixed into the hash, so a set with all fields at 0 hashes to 1,
      // like any equal empty set.
      if (ShadingShift != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ShadingShift);
      if (ShadingToony != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ShadingToony);
      if (OutlineWidth != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(OutlineWidth);
      if (RimLightingStrength != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(RimLightingStrength);
      if (RimLightingCompression != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(RimLightingCompression);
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
      if (ShadingShift != 0F) {
        // Fields 1 to 5 use tags 13, 21, 29, 37 and 45, each (field << 3) | 5 for a 32-bit fixed
        // value.
        output.WriteRawTag(13);
        output.WriteFloat(ShadingShift);
      }
      if (ShadingToony != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(ShadingToony);
      }
      if (OutlineWidth != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(OutlineWidth);
      }
      if (RimLightingStrength != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(RimLightingStrength);
      }
      if (RimLightingCompression != 0F) {
        // 45 = (5 << 3) | 5, the tag for the fifth field as a fixed 32-bit value.
        output.WriteRawTag(45);
        output.WriteFloat(RimLightingCompression);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each nonzero float adds 1 + 4 bytes. Example: ShadingShift 0.5 and OutlineWidth 2 give 10
      // bytes, and all five nonzero give 25.
      if (ShadingShift != 0F) {
        size += 1 + 4;
      }
      if (ShadingToony != 0F) {
        size += 1 + 4;
      }
      if (OutlineWidth != 0F) {
        size += 1 + 4;
      }
      if (RimLightingStrength != 0F) {
        size += 1 + 4;
      }
      if (RimLightingCompression != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ShadingParameterSet other) {
      if (other == null) {
        return;
      }
      // Zeros in other do not overwrite anything, so merging sets only the fields that other
      // actually carries.
      if (other.ShadingShift != 0F) {
        ShadingShift = other.ShadingShift;
      }
      if (other.ShadingToony != 0F) {
        ShadingToony = other.ShadingToony;
      }
      if (other.OutlineWidth != 0F) {
        OutlineWidth = other.OutlineWidth;
      }
      if (other.RimLightingStrength != 0F) {
        RimLightingStrength = other.RimLightingStrength;
      }
      if (other.RimLightingCompression != 0F) {
        RimLightingCompression = other.RimLightingCompression;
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
          case 13: {
            // A later occurrence of the same tag overwrites the earlier value.
            ShadingShift = input.ReadFloat();
            break;
          }
          case 21: {
            ShadingToony = input.ReadFloat();
            break;
          }
          case 29: {
            OutlineWidth = input.ReadFloat();
            break;
          }
          case 37: {
            RimLightingStrength = input.ReadFloat();
            break;
          }
          case 45: {
            RimLightingCompression = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ShadingParameters : pb::IMessage<ShadingParameters>
  {
    private static readonly pb::MessageParser<ShadingParameters> _parser = new pb::MessageParser<ShadingParameters>(() => new ShadingParameters());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ShadingParameters> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 in the GlobalReflection type list.
      get { return global::CyveZo.Protobuf.Specifics.GlobalReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShadingParameters() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShadingParameters(ShadingParameters other) : this() {
      // Each parameter set is a mutable message, so it is cloned rather than shared. A null source
      // stays null, which keeps that slot absent.
      hairParameterSet_ = other.hairParameterSet_ != null ? other.hairParameterSet_.Clone() : null;
      faceParameterSet_ = other.faceParameterSet_ != null ? other.faceParameterSet_.Clone() : null;
      bodyParameterSet_ = other.bodyParameterSet_ != null ? other.bodyParameterSet_.Clone() : null;
      accessoryParameterSet_ = other.accessoryParameterSet_ != null ? other.accessoryParameterSet_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ShadingParameters Clone() {
      return new ShadingParameters(this);
    }

    /// <summary>Field number for the "hair_parameter_set" field.</summary>
    public const int HairParameterSetFieldNumber = 1;
    /// <summary>
    /// Four nested ShadingParameterSet slots (hair, face, body, accessory) follow the same rule:
    /// null means absent, and an empty but non-null set still counts as present.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.ShadingParameterSet hairParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ShadingParameterSet HairParameterSet {
      get { return hairParameterSet_; }
      set {
        hairParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "face_parameter_set" field.</summary>
    public const int FaceParameterSetFieldNumber = 2;
    private global::CyveZo.Protobuf.Specifics.ShadingParameterSet faceParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ShadingParameterSet FaceParameterSet {
      get { return faceParameterSet_; }
      set {
        faceParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "body_parameter_set" field.</summary>
    public const int BodyParameterSetFieldNumber = 3;
    private global::CyveZo.Protobuf.Specifics.ShadingParameterSet bodyParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ShadingParameterSet BodyParameterSet {
      get { return bodyParameterSet_; }
      set {
        bodyParameterSet_ = value;
      }
    }

    /// <summary>Field number for the "accessory_parameter_set" field.</summary>
    public const int AccessoryParameterSetFieldNumber = 4;
    private global::CyveZo.Protobuf.Specifics.ShadingParameterSet accessoryParameterSet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ShadingParameterSet AccessoryParameterSet {
      get { return accessoryParameterSet_; }
      set {
        accessoryParameterSet_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ShadingParameters);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ShadingParameters other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and one null as unequal. Otherwise it compares the
      // sets field by field through ShadingParameterSet.Equals.
      if (!object.Equals(HairParameterSet, other.HairParameterSet)) return false;
      if (!object.Equals(FaceParameterSet, other.FaceParameterSet)) return false;
      if (!object.Equals(BodyParameterSet, other.BodyParameterSet)) return false;
      if (!object.Equals(AccessoryParameterSet, other.AccessoryParameterSet)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A slot joins the hash only when it is non-null, matching the presence checks in WriteTo.
      if (hairParameterSet_ != null) hash ^= HairParameterSet.GetHashCode();
      if (faceParameterSet_ != null) hash ^= FaceParameterSet.GetHashCode();
      if (bodyParameterSet_ != null) hash ^= BodyParameterSet.GetHashCode();
      if (accessoryParameterSet_ != null) hash ^= AccessoryParameterSet.GetHashCode();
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
      if (hairParameterSet_ != null) {
        // Tags 10, 18, 26 and 34 are fields 1 to 4 with wire type 2. WriteMessage writes the set's
        // length and then its bytes. A non-null set whose floats are all 0 still writes its tag
        // and a zero length, 2 bytes.
        output.WriteRawTag(10);
        output.WriteMessage(HairParameterSet);
      }
      if (faceParameterSet_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(FaceParameterSet);
      }
      if (bodyParameterSet_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(BodyParameterSet);
      }
      if (accessoryParameterSet_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(AccessoryParameterSet);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (hairParameterSet_ != null) {
        // One tag byte plus ComputeMessageSize, which counts the length prefix and the body.
        // Example: a HairParameterSet with only ShadingShift 0.5 has a 5-byte body, so it costs 1
        // + 1 + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HairParameterSet);
      }
      if (faceParameterSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FaceParameterSet);
      }
      if (bodyParameterSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BodyParameterSet);
      }
      if (accessoryParameterSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AccessoryParameterSet);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ShadingParameters other) {
      if (other == null) {
        return;
      }
      if (other.hairParameterSet_ != null) {
        // An empty set is created first and then merged into, so other's nonzero fields land here
        // while this set's other nonzero values stay. Nested data is combined, not replaced.
        if (hairParameterSet_ == null) {
          HairParameterSet = new global::CyveZo.Protobuf.Specifics.ShadingParameterSet();
        }
        HairParameterSet.MergeFrom(other.HairParameterSet);
      }
      if (other.faceParameterSet_ != null) {
        if (faceParameterSet_ == null) {
          FaceParameterSet = new global::CyveZo.Protobuf.Specifics.ShadingParameterSet();
        }
        FaceParameterSet.MergeFrom(other.FaceParameterSet);
      }
      if (other.bodyParameterSet_ != null) {
        if (bodyParameterSet_ == null) {
          BodyParameterSet = new global::CyveZo.Protobuf.Specifics.ShadingParameterSet();
        }
        BodyParameterSet.MergeFrom(other.BodyParameterSet);
      }
      if (other.accessoryParameterSet_ != null) {
        if (accessoryParameterSet_ == null) {
          AccessoryParameterSet = new global::CyveZo.Protobuf.Specifics.ShadingParameterSet();
        }
        AccessoryParameterSet.MergeFrom(other.AccessoryParameterSet);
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
            // If field 1 occurs more than once in the stream, later occurrences merge into the
            // same instance rather than replacing it. Cases 18, 26 and 34 behave the same way.
            if (hairParameterSet_ == null) {
              HairParameterSet = new global::CyveZo.Protobuf.Specifics.ShadingParameterSet();
            }
            input.ReadMessage(HairParameterSet);
            break;
          }
          case 18: {
            if (faceParameterSet_ == null) {
              FaceParameterSet = new global::CyveZo.Protobuf.Specifics.ShadingParameterSet();
            }
            input.ReadMessage(FaceParameterSet);
            break;
          }
          case 26: {
            if (bodyParameterSet_ == null) {
              BodyParameterSet = new global::CyveZo.Protobuf.Specifics.ShadingParameterSet();
            }
            input.ReadMessage(BodyParameterSet);
            break;
          }
          case 34: {
            if (accessoryParameterSet_ == null) {
              AccessoryParameterSet = new global::CyveZo.Protobuf.Specifics.ShadingParameterSet();
            }
            input.ReadMessage(AccessoryParameterSet);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlendShapeSynthesisParameters : pb::IMessage<BlendShapeSynthesisParameters>
  {
    private static readonly pb::MessageParser<BlendShapeSynthesisParameters> _parser = new pb::MessageParser<BlendShapeSynthesisParameters>(() => new BlendShapeSynthesisParameters());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BlendShapeSynthesisParameters> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 in the GlobalReflection type list.
      get { return global::CyveZo.Protobuf.Specifics.GlobalReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesisParameters() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesisParameters(BlendShapeSynthesisParameters other) : this() {
      // The two nested BlendShapeSynthesis messages are cloned, and a null source stays absent.
      // The string is immutable, so it is assigned directly.
      facePartBlendShapeSynthesis_ = other.facePartBlendShapeSynthesis_ != null ? other.facePartBlendShapeSynthesis_.Clone() : null;
      eyeExtraPartBlendShapeSynthesis_ = other.eyeExtraPartBlendShapeSynthesis_ != null ? other.eyeExtraPartBlendShapeSynthesis_.Clone() : null;
      blendShapeSynthesisType_ = other.blendShapeSynthesisType_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeSynthesisParameters Clone() {
      return new BlendShapeSynthesisParameters(this);
    }

    /// <summary>Field number for the "face_part_blend_shape_synthesis" field.</summary>
    public const int FacePartBlendShapeSynthesisFieldNumber = 1;
    /// <summary>
    /// Null means absent. Its type lives in the CyveZo.Protobuf namespace and is registered through
    /// the BlendShapeSynthesis dependency of this file's descriptor.
    /// </summary>
    private global::CyveZo.Protobuf.BlendShapeSynthesis facePartBlendShapeSynthesis_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.BlendShapeSynthesis FacePartBlendShapeSynthesis {
      get { return facePartBlendShapeSynthesis_; }
      set {
        facePartBlendShapeSynthesis_ = value;
      }
    }

    /// <summary>Field number for the "eye_extra_part_blend_shape_synthesis" field.</summary>
    public const int EyeExtraPartBlendShapeSynthesisFieldNumber = 2;
    private global::CyveZo.Protobuf.BlendShapeSynthesis eyeExtraPartBlendShapeSynthesis_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.BlendShapeSynthesis EyeExtraPartBlendShapeSynthesis {
      get { return eyeExtraPartBlendShapeSynthesis_; }
      set {
        eyeExtraPartBlendShapeSynthesis_ = value;
      }
    }

    /// <summary>Field number for the "blend_shape_synthesis_type" field.</summary>
    public const int BlendShapeSynthesisTypeFieldNumber = 3;
    /// <summary>
    /// Never null, because the setter rejects null. The empty string means unset and is not
    /// written.
    /// </summary>
    private string blendShapeSynthesisType_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BlendShapeSynthesisType {
      get { return blendShapeSynthesisType_; }
      set {
        blendShapeSynthesisType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeSynthesisParameters);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BlendShapeSynthesisParameters other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each nested message is compared with object.Equals, so a null slot equals only another
      // null slot.
      if (!object.Equals(FacePartBlendShapeSynthesis, other.FacePartBlendShapeSynthesis)) return false;
      if (!object.Equals(EyeExtraPartBlendShapeSynthesis, other.EyeExtraPartBlendShapeSynthesis)) return false;
      if (BlendShapeSynthesisType != other.BlendShapeSynthesisType) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (facePartBlendShapeSynthesis_ != null) hash ^= FacePartBlendShapeSynthesis.GetHashCode();
      if (eyeExtraPartBlendShapeSynthesis_ != null) hash ^= EyeExtraPartBlendShapeSynthesis.GetHashCode();
      // The string joins the hash only when it is non-empty, in line with the presence rules used
      // by WriteTo.
      if (BlendShapeSynthesisType.Length != 0) hash ^= BlendShapeSynthesisType.GetHashCode();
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
      if (facePartBlendShapeSynthesis_ != null) {
        // Tags 10 and 18 are fields 1 and 2, length-delimited messages. Tag 26 below is field 3, a
        // length-delimited string.
        output.WriteRawTag(10);
        output.WriteMessage(FacePartBlendShapeSynthesis);
      }
      if (eyeExtraPartBlendShapeSynthesis_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(EyeExtraPartBlendShapeSynthesis);
      }
      if (BlendShapeSynthesisType.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(BlendShapeSynthesisType);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (facePartBlendShapeSynthesis_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FacePartBlendShapeSynthesis);
      }
      if (eyeExtraPartBlendShapeSynthesis_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EyeExtraPartBlendShapeSynthesis);
      }
      if (BlendShapeSynthesisType.Length != 0) {
        // Example: BlendShapeSynthesisType "ab" costs 1 tag byte, 1 length byte and 2 bytes, 4 in
        // total.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BlendShapeSynthesisType);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BlendShapeSynthesisParameters other) {
      if (other == null) {
        return;
      }
      if (other.facePartBlendShapeSynthesis_ != null) {
        // An empty BlendShapeSynthesis is created if needed, then merged into, so nested fields
        // are combined rather than replaced.
        if (facePartBlendShapeSynthesis_ == null) {
          FacePartBlendShapeSynthesis = new global::CyveZo.Protobuf.BlendShapeSynthesis();
        }
        FacePartBlendShapeSynthesis.MergeFrom(other.FacePartBlendShapeSynthesis);
      }
      if (other.eyeExtraPartBlendShapeSynthesis_ != null) {
        if (eyeExtraPartBlendShapeSynthesis_ == null) {
          EyeExtraPartBlendShapeSynthesis = new global::CyveZo.Protobuf.BlendShapeSynthesis();
        }
        EyeExtraPartBlendShapeSynthesis.MergeFrom(other.EyeExtraPartBlendShapeSynthesis);
      }
      // An empty string in other is unset and never clears a non-empty type here.
      if (other.BlendShapeSynthesisType.Length != 0) {
        BlendShapeSynthesisType = other.BlendShapeSynthesisType;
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
            if (facePartBlendShapeSynthesis_ == null) {
              FacePartBlendShapeSynthesis = new global::CyveZo.Protobuf.BlendShapeSynthesis();
            }
            input.ReadMessage(FacePartBlendShapeSynthesis);
            break;
          }
          case 18: {
            if (eyeExtraPartBlendShapeSynthesis_ == null) {
              EyeExtraPartBlendShapeSynthesis = new global::CyveZo.Protobuf.BlendShapeSynthesis();
            }
            input.ReadMessage(EyeExtraPartBlendShapeSynthesis);
            break;
          }
          case 26: {
            // If tag 26 repeats, the last string read wins.
            BlendShapeSynthesisType = input.ReadString();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class FaceNormalSmoothingParameters : pb::IMessage<FaceNormalSmoothingParameters>
  {
    private static readonly pb::MessageParser<FaceNormalSmoothingParameters> _parser = new pb::MessageParser<FaceNormalSmoothingParameters>(() => new FaceNormalSmoothingParameters());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FaceNormalSmoothingParameters> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 in the GlobalReflection type list.
      get { return global::CyveZo.Protobuf.Specifics.GlobalReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FaceNormalSmoothingParameters() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FaceNormalSmoothingParameters(FaceNormalSmoothingParameters other) : this() {
      // A float field, so assigning it copies the value. Only the unknown-field set is cloned.
      intensity_ = other.intensity_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FaceNormalSmoothingParameters Clone() {
      return new FaceNormalSmoothingParameters(this);
    }

    /// <summary>Field number for the "intensity" field.</summary>
    public const int IntensityFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, which counts as unset: it is not written, merged or hashed.
    /// </summary>
    private float intensity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Intensity {
      get { return intensity_; }
      set {
        intensity_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as FaceNormalSmoothingParameters);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FaceNormalSmoothingParameters other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Bitwise float comparison, so identical NaN bit patterns count as equal.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Intensity, other.Intensity)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Intensity != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Intensity);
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
      if (Intensity != 0F) {
        // Tag 13 is field 1 as a fixed 32-bit value: (1 << 3) | 5.
        output.WriteRawTag(13);
        output.WriteFloat(Intensity);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Intensity != 0F) {
        // One tag byte plus four data bytes, 5 in total, whenever Intensity is nonzero.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FaceNormalSmoothingParameters other) {
      if (other == null) {
        return;
      }
      // A zero Intensity in other leaves this value alone.
      if (other.Intensity != 0F) {
        Intensity = other.Intensity;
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
          case 13: {
            Intensity = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Global : pb::IMessage<Global>
  {
    private static readonly pb::MessageParser<Global> _parser = new pb::MessageParser<Global>(() => new Global());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Global> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5, the last entry in the GlobalReflection type list.
      get { return global::CyveZo.Protobuf.Specifics.GlobalReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Global() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Global(Global other) : this() {
      // Each map is cloned so the copy owns a separate MapField, and the nested messages are
      // cloned with null kept as absent.
      boneTransformParameter_ = other.boneTransformParameter_.Clone();
      textures_ = other.textures_.Clone();
      hairMaterials_ = other.hairMaterials_.Clone();
      eyeExcursionParameters_ = other.eyeExcursionParameters_ != null ? other.eyeExcursionParameters_.Clone() : null;
      shadingParameters_ = other.shadingParameters_ != null ? other.shadingParameters_.Clone() : null;
      springBoneParameters_ = other.springBoneParameters_ != null ? other.springBoneParameters_.Clone() : null;
      blendShapeSynthesisParameters_ = other.blendShapeSynthesisParameters_ != null ? other.blendShapeSynthesisParameters_.Clone() : null;
      faceNormalSmoothingParameters_ = other.faceNormalSmoothingParameters_ != null ? other.faceNormalSmoothingParameters_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Global Clone() {
      return new Global(this);
    }

    /// <summary>Field number for the "bone_transform_parameter" field.</summary>
    public const int BoneTransformParameterFieldNumber = 1;
    /// <summary>
    /// Entries of this map are written under tag 10 (field 1). Inside each entry the string key
    /// uses tag 10 with default "", and the float value uses tag 21, field 2 as a fixed 32-bit
    /// value, with default 0F.
    /// </summary>
    private static readonly pbc::MapField<string, float>.Codec _map_boneTransformParameter_codec
        = new pbc::MapField<string, float>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForFloat(21, 0F), 10);
    /// <summary>
    /// The field is readonly and has no setter, so callers edit entries in place on the one map
    /// instance.
    /// </summary>
    private readonly pbc::MapField<string, float> boneTransformParameter_ = new pbc::MapField<string, float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, float> BoneTransformParameter {
      get { return boneTransformParameter_; }
    }

    /// <summary>Field number for the "textures" field.</summary>
    public const int TexturesFieldNumber = 2;
    /// <summary>
    /// Texture values are length-delimited messages (tag 18 inside the entry) read with
    /// Texture.Parser. Whole entries are written under tag 18, which is field 2 of Global.
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.Texture>.Codec _map_textures_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.Texture>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.Texture.Parser), 18);
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.Texture> textures_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.Texture>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.Texture> Textures {
      get { return textures_; }
    }

    /// <summary>Field number for the "hair_materials" field.</summary>
    public const int HairMaterialsFieldNumber = 3;
    /// <summary>
    /// Same layout for HairMaterial values, but whole entries are written under tag 26, which is
    /// field 3 of Global.
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.HairMaterial>.Codec _map_hairMaterials_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.HairMaterial>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.HairMaterial.Parser), 26);
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.HairMaterial> hairMaterials_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.HairMaterial>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.HairMaterial> HairMaterials {
      get { return hairMaterials_; }
    }

    /// <summary>Field number for the "eye_excursion_parameters" field.</summary>
    public const int EyeExcursionParametersFieldNumber = 4;
    /// <summary>
    /// Fields 4 to 8 are nested messages where null means absent. A non-null instance is written
    /// even if all its own fields are default.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.EyeExcursionParameters eyeExcursionParameters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.EyeExcursionParameters EyeExcursionParameters {
      get { return eyeExcursionParameters_; }
      set {
        eyeExcursionParameters_ = value;
      }
    }

    /// <summary>Field number for the "shading_parameters" field.</summary>
    public const int ShadingParametersFieldNumber = 5;
    private global::CyveZo.Protobuf.Specifics.ShadingParameters shadingParameters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.ShadingParameters ShadingParameters {
      get { return shadingParameters_; }
      set {
        shadingParameters_ = value;
      }
    }

    /// <summary>Field number for the "spring_bone_parameters" field.</summary>
    public const int SpringBoneParametersFieldNumber = 6;
    private global::CyveZo.Protobuf.Specifics.SpringBoneParameters springBoneParameters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.SpringBoneParameters SpringBoneParameters {
      get { return springBoneParameters_; }
      set {
        springBoneParameters_ = value;
      }
    }

    /// <summary>Field number for the "blend_shape_synthesis_parameters" field.</summary>
    public const int BlendShapeSynthesisParametersFieldNumber = 7;
    private global::CyveZo.Protobuf.Specifics.BlendShapeSynthesisParameters blendShapeSynthesisParameters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.BlendShapeSynthesisParameters BlendShapeSynthesisParameters {
      get { return blendShapeSynthesisParameters_; }
      set {
        blendShapeSynthesisParameters_ = value;
      }
    }

    /// <summary>Field number for the "face_normal_smoothing_parameters" field.</summary>
    public const int FaceNormalSmoothingParametersFieldNumber = 8;
    private global::CyveZo.Protobuf.Specifics.FaceNormalSmoothingParameters faceNormalSmoothingParameters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.FaceNormalSmoothingParameters FaceNormalSmoothingParameters {
      get { return faceNormalSmoothingParameters_; }
      set {
        faceNormalSmoothingParameters_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Global);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Global other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Map equality compares the entries, so two separately built maps with the same keys and
      // values are equal.
      if (!BoneTransformParameter.Equals(other.BoneTransformParameter)) return false;
      if (!Textures.Equals(other.Textures)) return false;
      if (!HairMaterials.Equals(other.HairMaterials)) return false;
      if (!object.Equals(EyeExcursionParameters, other.EyeExcursionParameters)) return false;
      if (!object.Equals(ShadingParameters, other.ShadingParameters)) return false;
      if (!object.Equals(SpringBoneParameters, other.SpringBoneParameters)) return false;
      if (!object.Equals(BlendShapeSynthesisParameters, other.BlendShapeSynthesisParameters)) return false;
      if (!object.Equals(FaceNormalSmoothingParameters, other.FaceNormalSmoothingParameters)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The three maps are always mixed into the hash, even when empty. The nested messages are
      // mixed in only when non-null.
      hash ^= BoneTransformParameter.GetHashCode();
      hash ^= Textures.GetHashCode();
      hash ^= HairMaterials.GetHashCode();
      if (eyeExcursionParameters_ != null) hash ^= EyeExcursionParameters.GetHashCode();
      if (shadingParameters_ != null) hash ^= ShadingParameters.GetHashCode();
      if (springBoneParameters_ != null) hash ^= SpringBoneParameters.GetHashCode();
      if (blendShapeSynthesisParameters_ != null) hash ^= BlendShapeSynthesisParameters.GetHashCode();
      if (faceNormalSmoothingParameters_ != null) hash ^= FaceNormalSmoothingParameters.GetHashCode();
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
      // The maps come first, each entry as its own length-delimited record under its field's tag;
      // empty maps write nothing. Nested messages follow in field order 4 to 8, then any unknown
      // fields.
      boneTransformParameter_.WriteTo(output, _map_boneTransformParameter_codec);
      textures_.WriteTo(output, _map_textures_codec);
      hairMaterials_.WriteTo(output, _map_hairMaterials_codec);
      if (eyeExcursionParameters_ != null) {
        // Tags 34, 42, 50, 58 and 66 are fields 4 to 8 with wire type 2: (4 << 3) | 2 = 34 through
        // (8 << 3) | 2 = 66.
        output.WriteRawTag(34);
        output.WriteMessage(EyeExcursionParameters);
      }
      if (shadingParameters_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(ShadingParameters);
      }
      if (springBoneParameters_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(SpringBoneParameters);
      }
      if (blendShapeSynthesisParameters_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(BlendShapeSynthesisParameters);
      }
      if (faceNormalSmoothingParameters_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(FaceNormalSmoothingParameters);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each map's size uses the same codec as WriteTo and counts every entry's tag, length
      // prefix, key and value, so the two methods stay consistent.
      size += boneTransformParameter_.CalculateSize(_map_boneTransformParameter_codec);
      size += textures_.CalculateSize(_map_textures_codec);
      size += hairMaterials_.CalculateSize(_map_hairMaterials_codec);
      if (eyeExcursionParameters_ != null) {
        // One tag byte plus ComputeMessageSize. Example: an EyeExcursionParameters with only
        // HorizontalInner set has a 5-byte body, so it costs 1 + 1 + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EyeExcursionParameters);
      }
      if (shadingParameters_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShadingParameters);
      }
      if (springBoneParameters_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SpringBoneParameters);
      }
      if (blendShapeSynthesisParameters_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BlendShapeSynthesisParameters);
      }
      if (faceNormalSmoothingParameters_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FaceNormalSmoothingParameters);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Global other) {
      if (other == null) {
        return;
      }
      // Keys that exist only here are kept, and keys that also appear in other take other's value.
      boneTransformParameter_.MergeFrom(other.boneTransformParameter_);
      textures_.MergeFrom(other.textures_);
      hairMaterials_.MergeFrom(other.hairMaterials_);
      if (other.eyeExcursionParameters_ != null) {
        // Creating an empty instance and then merging into it combines nested fields one level
        // down rather than replacing the whole message. The four slots below work the same way.
        if (eyeExcursionParameters_ == null) {
          EyeExcursionParameters = new global::CyveZo.Protobuf.Specifics.EyeExcursionParameters();
        }
        EyeExcursionParameters.MergeFrom(other.EyeExcursionParameters);
      }
      if (other.shadingParameters_ != null) {
        if (shadingParameters_ == null) {
          ShadingParameters = new global::CyveZo.Protobuf.Specifics.ShadingParameters();
        }
        ShadingParameters.MergeFrom(other.ShadingParameters);
      }
      if (other.springBoneParameters_ != null) {
        if (springBoneParameters_ == null) {
          SpringBoneParameters = new global::CyveZo.Protobuf.Specifics.SpringBoneParameters();
        }
        SpringBoneParameters.MergeFrom(other.SpringBoneParameters);
      }
      if (other.blendShapeSynthesisParameters_ != null) {
        if (blendShapeSynthesisParameters_ == null) {
          BlendShapeSynthesisParameters = new global::CyveZo.Protobuf.Specifics.BlendShapeSynthesisParameters();
        }
        BlendShapeSynthesisParameters.MergeFrom(other.BlendShapeSynthesisParameters);
      }
      if (other.faceNormalSmoothingParameters_ != null) {
        if (faceNormalSmoothingParameters_ == null) {
          FaceNormalSmoothingParameters = new global::CyveZo.Protobuf.Specifics.FaceNormalSmoothingParameters();
        }
        FaceNormalSmoothingParameters.MergeFrom(other.FaceNormalSmoothingParameters);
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
            // Each tag-10 record holds one key/value entry, so this runs once per entry. A key
            // seen again replaces its earlier value.
            boneTransformParameter_.AddEntriesFrom(input, _map_boneTransformParameter_codec);
            break;
          }
          case 18: {
            // Reads one Texture entry per tag-18 record through the texture codec.
            textures_.AddEntriesFrom(input, _map_textures_codec);
            break;
          }
          case 26: {
            // Reads one HairMaterial entry per tag-26 record.
            hairMaterials_.AddEntriesFrom(input, _map_hairMaterials_codec);
            break;
          }
          case 34: {
            // A repeated field-4 record merges into the same EyeExcursionParameters instead of
            // replacing it. Cases 42 to 66 follow the same pattern for their messages.
            if (eyeExcursionParameters_ == null) {
              EyeExcursionParameters = new global::CyveZo.Protobuf.Specifics.EyeExcursionParameters();
            }
            input.ReadMessage(EyeExcursionParameters);
            break;
          }
          case 42: {
            if (shadingParameters_ == null) {
              ShadingParameters = new global::CyveZo.Protobuf.Specifics.ShadingParameters();
            }
            input.ReadMessage(ShadingParameters);
            break;
          }
          case 50: {
            if (springBoneParameters_ == null) {
              SpringBoneParameters = new global::CyveZo.Protobuf.Specifics.SpringBoneParameters();
            }
            input.ReadMessage(SpringBoneParameters);
            break;
          }
          case 58: {
            if (blendShapeSynthesisParameters_ == null) {
              BlendShapeSynthesisParameters = new global::CyveZo.Protobuf.Specifics.BlendShapeSynthesisParameters();
            }
            input.ReadMessage(BlendShapeSynthesisParameters);
            break;
          }
          case 66: {
            if (faceNormalSmoothingParameters_ == null) {
              FaceNormalSmoothingParameters = new global::CyveZo.Protobuf.Specifics.FaceNormalSmoothingParameters();
            }
            input.ReadMessage(FaceNormalSmoothingParameters);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
