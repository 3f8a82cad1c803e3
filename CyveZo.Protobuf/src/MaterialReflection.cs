#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

/// <summary>
/// Holds the parsed schema for the material file; its descriptor depends on the header, wrapper,
/// localized string, parameter and render mode schemas listed below.
/// </summary>
public static class MaterialReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static MaterialReflection() {
    // The base64 text is the serialized file descriptor; it must match the field numbers and tags
    // used in the Material class, or reflection and JSON output will disagree with the wire
    // format.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ch5hc3NldHMvbWF0ZXJpYWwvbWF0ZXJpYWwucHJvdG8SCnZyb2lkX2NvcmUa",
          "E2Fzc2V0cy9oZWFkZXIucHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVy",
          "cy5wcm90bxohcHJpbWl0aXZlcy9sb2NhbGl6ZWRfc3RyaW5nLnByb3RvGi5h",
          "c3NldHMvbWF0ZXJpYWwvbWF0ZXJpYWxfY29sb3JfcGFyYW1ldGVyLnByb3Rv",
          "Gi5hc3NldHMvbWF0ZXJpYWwvbWF0ZXJpYWxfZmxvYXRfcGFyYW1ldGVyLnBy",
          "b3RvGjBhc3NldHMvbWF0ZXJpYWwvbWF0ZXJpYWxfdGV4dHVyZV9wYXJhbWV0",
          "ZXIucHJvdG8aL2Fzc2V0cy9tYXRlcmlhbC9tYXRlcmlhbF9tYXRyaXhfcGFy",
          "YW1ldGVyLnByb3RvGi9hc3NldHMvbWF0ZXJpYWwvbWF0ZXJpYWxfdmVjdG9y",
          "X3BhcmFtZXRlci5wcm90bxooYXNzZXRzL21hdGVyaWFsL2NvbW1vbl9yZW5k",
          "ZXJfbW9kZS5wcm90byKABQoITWF0ZXJpYWwSLQoMYXNzZXRfaGVhZGVyGAEg",
          "ASgLMhcudnJvaWRfY29yZS5Bc3NldEhlYWRlchIaChJwcmVzZXRfbWF0ZXJp",
          "YWxfaWQYAiABKAkSEwoLb2JqZWN0X25hbWUYAyABKAkSKQoEbmFtZRgEIAEo",
          "CzIbLnZyb2lkX2NvcmUuTG9jYWxpemVkU3RyaW5nEhEKCXNoYWRlcl9pZBgF",
          "IAEoCRIUCgxyZW5kZXJfcXVldWUYBiABKAUSFwoPc2hhZGVyX2tleXdvcmRz",
          "GAcgAygJEjEKC3JlbmRlcl9tb2RlGAggASgOMhwudnJvaWRfY29yZS5Db21t",
          "b25SZW5kZXJNb2RlEjwKEGNvbG9yX3BhcmFtZXRlcnMYCSADKAsyIi52cm9p",
          "ZF9jb3JlLk1hdGVyaWFsQ29sb3JQYXJhbWV0ZXISPAoQZmxvYXRfcGFyYW1l",
          "dGVycxgKIAMoCzIiLnZyb2lkX2NvcmUuTWF0ZXJpYWxGbG9hdFBhcmFtZXRl",
          "chI+ChFtYXRyaXhfcGFyYW1ldGVycxgLIAMoCzIjLnZyb2lkX2NvcmUuTWF0",
          "ZXJpYWxNYXRyaXhQYXJhbWV0ZXISQAoSdGV4dHVyZV9wYXJhbWV0ZXJzGAwg",
          "AygLMiQudnJvaWRfY29yZS5NYXRlcmlhbFRleHR1cmVQYXJhbWV0ZXISPgoR",
          "dmVjdG9yX3BhcmFtZXRlcnMYDSADKAsyIy52cm9pZF9jb3JlLk1hdGVyaWFs",
          "VmVjdG9yUGFyYW1ldGVyEjYKEGd1aWRlX3RleHR1cmVfaWQYDiABKAsyHC5n",
          "b29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVCFaoCElZSb2lkQ29yZS5Qcm90",
          "b2J1ZmIGcHJvdG8z"));
    // Dependencies are passed in so their descriptors load first; the order of property names here
    // must follow the field order of the Material message.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.MaterialColorParameterReflection.Descriptor, global::CyveZo.Protobuf.MaterialFloatParameterReflection.Descriptor, global::CyveZo.Protobuf.MaterialTextureParameterReflection.Descriptor, global::CyveZo.Protobuf.MaterialMatrixParameterReflection.Descriptor, global::CyveZo.Protobuf.MaterialVectorParameterReflection.Descriptor, global::CyveZo.Protobuf.CommonRenderModeReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Material), global::CyveZo.Protobuf.Material.Parser, new[]{ "AssetHeader", "PresetMaterialId", "ObjectName", "Name", "ShaderId", "RenderQueue", "ShaderKeywords", "RenderMode", "ColorParameters", "FloatParameters", "MatrixParameters", "TextureParameters", "VectorParameters", "GuideTextureId" }, null, null, null)
        }));
  }
  #endregion

}
#region Messages
#if MATERIAL_REPEAT // a repeat of Material in Material.cs, which is the copy built
/// <summary>
/// マテリアル
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class Material : pb::IMessage<Material> {
  /// <summary>
  /// One shared parser creates an empty Material for each parse, so parsing never reuses an earlier
  /// instance.
  /// </summary>
  private static readonly pb::MessageParser<Material> _parser = new pb::MessageParser<Material>(() => new Material());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Material> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Material is the only message in this file, so it sits at index zero.
    get { return global::CyveZo.Protobuf.MaterialReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Material() {
  }

  /// <summary>
  /// Deep copy: nested messages and repeated fields are cloned, so editing the copy never changes
  /// the source; strings are shared because they are immutable.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Material(Material other) : this() {
    AssetHeader = other.assetHeader_ != null ? other.AssetHeader.Clone() : null;
    presetMaterialId_ = other.presetMaterialId_;
    objectName_ = other.objectName_;
    Name = other.name_ != null ? other.Name.Clone() : null;
    shaderId_ = other.shaderId_;
    renderQueue_ = other.renderQueue_;
    shaderKeywords_ = other.shaderKeywords_.Clone();
    renderMode_ = other.renderMode_;
    colorParameters_ = other.colorParameters_.Clone();
    floatParameters_ = other.floatParameters_.Clone();
    matrixParameters_ = other.matrixParameters_.Clone();
    textureParameters_ = other.textureParameters_.Clone();
    vectorParameters_ = other.vectorParameters_.Clone();
    // GuideTextureId is a wrapper message, so null means "not set" and differs from an empty
    // string value.
    GuideTextureId = other.GuideTextureId != null ? other.GuideTextureId.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Material Clone() {
    return new Material(this);
  }

  /// <summary>Field number for the "asset_header" field.</summary>
  public const int AssetHeaderFieldNumber = 1;
  private global::CyveZo.Protobuf.AssetHeader assetHeader_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.AssetHeader AssetHeader {
    get { return assetHeader_; }
    set {
      assetHeader_ = value;
    }
  }

  /// <summary>Field number for the "preset_material_id" field.</summary>
  public const int PresetMaterialIdFieldNumber = 2;
  private string presetMaterialId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PresetMaterialId {
    get { return presetMaterialId_; }
    set {
      // Null is rejected here; an empty string stands for "not set" and is never written to the
      // wire.
      presetMaterialId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "object_name" field.</summary>
  public const int ObjectNameFieldNumber = 3;
  private string objectName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ObjectName {
    get { return objectName_; }
    set {
      objectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 4;
  private global::CyveZo.Protobuf.LocalizedString name_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.LocalizedString Name {
    get { return name_; }
    set {
      name_ = value;
    }
  }

  /// <summary>Field number for the "shader_id" field.</summary>
  public const int ShaderIdFieldNumber = 5;
  private string shaderId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ShaderId {
    get { return shaderId_; }
    set {
      shaderId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "render_queue" field.</summary>
  public const int RenderQueueFieldNumber = 6;
  private int renderQueue_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int RenderQueue {
    get { return renderQueue_; }
    set {
      renderQueue_ = value;
    }
  }

  /// <summary>Field number for the "shader_keywords" field.</summary>
  public const int ShaderKeywordsFieldNumber = 7;
  /// <summary>
  /// Tag 58 is field 7 with wire type 2 (7 * 8 + 2), the length-delimited form used for each
  /// keyword string.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_shaderKeywords_codec
      = pb::FieldCodec.ForString(58);
  private readonly pbc::RepeatedField<string> shaderKeywords_ = new pbc::RepeatedField<string>();
  /// <summary>
  /// 有効なシェーダキーワード
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> ShaderKeywords {
    get { return shaderKeywords_; }
  }

  /// <summary>Field number for the "render_mode" field.</summary>
  public const int RenderModeFieldNumber = 8;
  /// <summary>
  /// Opaque is value 0, the proto3 default, so it is treated as "not set" and omitted when writing.
  /// </summary>
  private global::CyveZo.Protobuf.CommonRenderMode renderMode_ = global::CyveZo.Protobuf.CommonRenderMode.Opaque;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.CommonRenderMode RenderMode {
    get { return renderMode_; }
    set {
      renderMode_ = value;
    }
  }

  /// <summary>Field number for the "color_parameters" field.</summary>
  public const int ColorParametersFieldNumber = 9;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialColorParameter> _repeated_colorParameters_codec
      = pb::FieldCodec.ForMessage(74, global::CyveZo.Protobuf.MaterialColorParameter.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialColorParameter> colorParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialColorParameter>();
  /// <summary>
  /// カラーパラメータ
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialColorParameter> ColorParameters {
    get { return colorParameters_; }
  }

  /// <summary>Field number for the "float_parameters" field.</summary>
  public const int FloatParametersFieldNumber = 10;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialFloatParameter> _repeated_floatParameters_codec
      = pb::FieldCodec.ForMessage(82, global::CyveZo.Protobuf.MaterialFloatParameter.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialFloatParameter> floatParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialFloatParameter>();
  /// <summary>
  /// 数値パラメータ
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialFloatParameter> FloatParameters {
    get { return floatParameters_; }
  }

  /// <summary>Field number for the "matrix_parameters" field.</summary>
  public const int MatrixParametersFieldNumber = 11;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialMatrixParameter> _repeated_matrixParameters_codec
      = pb::FieldCodec.ForMessage(90, global::CyveZo.Protobuf.MaterialMatrixParameter.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialMatrixParameter> matrixParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialMatrixParameter>();
  /// <summary>
  /// 行列パラメータ
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialMatrixParameter> MatrixParameters {
    get { return matrixParameters_; }
  }

  /// <summary>Field number for the "texture_parameters" field.</summary>
  public const int TextureParametersFieldNumber = 12;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialTextureParameter> _repeated_textureParameters_codec
      = pb::FieldCodec.ForMessage(98, global::CyveZo.Protobuf.MaterialTextureParameter.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialTextureParameter> textureParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialTextureParameter>();
  /// <summary>
  /// テクスチャパラメータ
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialTextureParameter> TextureParameters {
    get { return textureParameters_; }
  }

  /// <summary>Field number for the "vector_parameters" field.</summary>
  public const int VectorParametersFieldNumber = 13;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialVectorParameter> _repeated_vectorParameters_codec
      = pb::FieldCodec.ForMessage(106, global::CyveZo.Protobuf.MaterialVectorParameter.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialVectorParameter> vectorParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialVectorParameter>();
  /// <summary>
  /// ベクターパラメータ
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialVectorParameter> VectorParameters {
    get { return vectorParameters_; }
  }

  /// <summary>Field number for the "guide_texture_id" field.</summary>
  public const int GuideTextureIdFieldNumber = 14;
  private global::Google.Protobuf.WellKnownTypes.StringValue guideTextureId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.StringValue GuideTextureId {
    get { return guideTextureId_; }
    set {
      guideTextureId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as Material);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Material other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
    if (PresetMaterialId != other.PresetMaterialId) return false;
    if (ObjectName != other.ObjectName) return false;
    if (!object.Equals(Name, other.Name)) return false;
    if (ShaderId != other.ShaderId) return false;
    if (RenderQueue != other.RenderQueue) return false;
    // Repeated fields compare element by element in order, so the same parameters in a different
    // order make two materials unequal.
    if(!shaderKeywords_.Equals(other.shaderKeywords_)) return false;
    if (RenderMode != other.RenderMode) return false;
    if(!colorParameters_.Equals(other.colorParameters_)) return false;
    if(!floatParameters_.Equals(other.floatParameters_)) return false;
    if(!matrixParameters_.Equals(other.matrixParameters_)) return false;
    if(!textureParameters_.Equals(other.textureParameters_)) return false;
    if(!vectorParameters_.Equals(other.vectorParameters_)) return false;
    if (!object.Equals(GuideTextureId, other.GuideTextureId)) return false;
    // Unknown fields kept from parsing also take part in equality, so a file written by a newer
    // schema compares unequal to one without those fields.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
    // Default values are skipped so a field left at its default hashes the same as one never set,
    // matching Equals.
    if (PresetMaterialId.Length != 0) hash ^= PresetMaterialId.GetHashCode();
    if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
    if (name_ != null) hash ^= Name.GetHashCode();
    if (ShaderId.Length != 0) hash ^= ShaderId.GetHashCode();
    if (RenderQueue != 0) hash ^= RenderQueue.GetHashCode();
    hash ^= shaderKeywords_.GetHashCode();
    if (RenderMode != global::CyveZo.Protobuf.CommonRenderMode.Opaque) hash ^= RenderMode.GetHashCode();
    hash ^= colorParameters_.GetHashCode();
    hash ^= floatParameters_.GetHashCode();
    hash ^= matrixParameters_.GetHashCode();
    hash ^= textureParameters_.GetHashCode();
    hash ^= vectorParameters_.GetHashCode();
    if (guideTextureId_ != null) hash ^= GuideTextureId.GetHashCode();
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
    // Fields are written in ascending field number order; a field at its default value, empty
    // string or null message is left out entirely.
    if (assetHeader_ != null) {
      // Tag 10 is field 1 with wire type 2 (1 * 8 + 2).
      output.WriteRawTag(10);
      output.WriteMessage(AssetHeader);
    }
    if (PresetMaterialId.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(PresetMaterialId);
    }
    if (ObjectName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(ObjectName);
    }
    if (name_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(Name);
    }
    if (ShaderId.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(ShaderId);
    }
    if (RenderQueue != 0) {
      // Tag 48 is field 6 with wire type 0 (6 * 8), a varint; a negative queue takes ten bytes.
      output.WriteRawTag(48);
      output.WriteInt32(RenderQueue);
    }
    shaderKeywords_.WriteTo(output, _repeated_shaderKeywords_codec);
    if (RenderMode != global::CyveZo.Protobuf.CommonRenderMode.Opaque) {
      output.WriteRawTag(64);
      output.WriteEnum((int) RenderMode);
    }
    colorParameters_.WriteTo(output, _repeated_colorParameters_codec);
    floatParameters_.WriteTo(output, _repeated_floatParameters_codec);
    matrixParameters_.WriteTo(output, _repeated_matrixParameters_codec);
    textureParameters_.WriteTo(output, _repeated_textureParameters_codec);
    vectorParameters_.WriteTo(output, _repeated_vectorParameters_codec);
    if (guideTextureId_ != null) {
      output.WriteRawTag(114);
      output.WriteMessage(GuideTextureId);
    }
    if (_unknownFields != null) {
      // Unknown fields are written back last so data from a newer schema survives a load and save.
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (assetHeader_ != null) {
      // Each single-field entry costs one tag byte plus its payload; every tag here is below 128,
      // so one byte is enough.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
    }
    if (PresetMaterialId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PresetMaterialId);
    }
    if (ObjectName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
    }
    if (name_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
    }
    if (ShaderId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ShaderId);
    }
    if (RenderQueue != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RenderQueue);
    }
    size += shaderKeywords_.CalculateSize(_repeated_shaderKeywords_codec);
    if (RenderMode != global::CyveZo.Protobuf.CommonRenderMode.Opaque) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RenderMode);
    }
    size += colorParameters_.CalculateSize(_repeated_colorParameters_codec);
    size += floatParameters_.CalculateSize(_repeated_floatParameters_codec);
    size += matrixParameters_.CalculateSize(_repeated_matrixParameters_codec);
    size += textureParameters_.CalculateSize(_repeated_textureParameters_codec);
    size += vectorParameters_.CalculateSize(_repeated_vectorParameters_codec);
    if (guideTextureId_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GuideTextureId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Material other) {
    // A null source is ignored instead of throwing.
    if (other == null) {
      return;
    }
    if (other.assetHeader_ != null) {
      if (assetHeader_ == null) {
        AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
      }
      AssetHeader.MergeFrom(other.AssetHeader);
    }
    if (other.PresetMaterialId.Length != 0) {
      PresetMaterialId = other.PresetMaterialId;
    }
    if (other.ObjectName.Length != 0) {
      ObjectName = other.ObjectName;
    }
    if (other.name_ != null) {
      if (name_ == null) {
        Name = new global::CyveZo.Protobuf.LocalizedString();
      }
      Name.MergeFrom(other.Name);
    }
    if (other.ShaderId.Length != 0) {
      ShaderId = other.ShaderId;
    }
    // A RenderQueue of zero in other cannot be told from "not set", so it never clears a nonzero
    // value here.
    if (other.RenderQueue != 0) {
      RenderQueue = other.RenderQueue;
    }
    shaderKeywords_.Add(other.shaderKeywords_);
    // Likewise Opaque in other never overrides a Cutout or Transparent value already here.
    if (other.RenderMode != global::CyveZo.Protobuf.CommonRenderMode.Opaque) {
      RenderMode = other.RenderMode;
    }
    colorParameters_.Add(other.colorParameters_);
    floatParameters_.Add(other.floatParameters_);
    matrixParameters_.Add(other.matrixParameters_);
    textureParameters_.Add(other.textureParameters_);
    vectorParameters_.Add(other.vectorParameters_);
    if (other.guideTextureId_ != null) {
      if (guideTextureId_ == null) {
        GuideTextureId = new global::Google.Protobuf.WellKnownTypes.StringValue();
      }
      GuideTextureId.MergeFrom(other.GuideTextureId);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // A tag of zero means end of input or end of the enclosing length-delimited message.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 ends a group; stopping here lets a caller that started the group check the end
    // tag.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Tags this schema does not know are kept, not dropped, so they are written back later.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          if (assetHeader_ == null) {
            AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
          }
          input.ReadMessage(AssetHeader);
          break;
        }
        case 18: {
          PresetMaterialId = input.ReadString();
          break;
        }
        case 26: {
          ObjectName = input.ReadString();
          break;
        }
        case 34: {
          if (name_ == null) {
            Name = new global::CyveZo.Protobuf.LocalizedString();
          }
          input.ReadMessage(Name);
          break;
        }
        case 42: {
          ShaderId = input.ReadString();
          break;
        }
        case 48: {
          RenderQueue = input.ReadInt32();
          break;
        }
        case 58: {
          shaderKeywords_.AddEntriesFrom(input, _repeated_shaderKeywords_codec);
          break;
        }
        case 64: {
          // The enum is stored without a range check, so a number outside Opaque, Cutout and
          // Transparent is kept as is.
          renderMode_ = (global::CyveZo.Protobuf.CommonRenderMode) input.ReadEnum();
          break;
        }
        case 74: {
          colorParameters_.AddEntriesFrom(input, _repeated_colorParameters_codec);
          break;
        }
        case 82: {
          floatParameters_.AddEntriesFrom(input, _repeated_floatParameters_codec);
          break;
        }
        case 90: {
          matrixParameters_.AddEntriesFrom(input, _repeated_matrixParameters_codec);
          break;
        }
        case 98: {
          textureParameters_.AddEntriesFrom(input, _repeated_textureParameters_codec);
          break;
        }
        case 106: {
          vectorParameters_.AddEntriesFrom(input, _repeated_vectorParameters_codec);
          break;
        }
        case 114: {
          if (guideTextureId_ == null) {
            GuideTextureId = new global::Google.Protobuf.WellKnownTypes.StringValue();
          }
          input.ReadMessage(GuideTextureId);
          break;
        }
      }
    }
  }

}

#endif
#endregion

}

#endregion Designer generated code
