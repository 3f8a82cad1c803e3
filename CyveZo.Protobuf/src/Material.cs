/*
 * Holds one material record as a protobuf message: an asset header, identifiers, a localized name,
 * shader settings, shader keyword strings, a render mode, five lists of typed parameter messages
 * and an optional guide texture id. Data comes in through Parser or MergeFrom(CodedInputStream),
 * which dispatches on each wire tag and keeps unrecognised fields in _unknownFields. Data goes out
 * through WriteTo, and CalculateSize must match its byte count exactly. Clone and
 * MergeFrom(Material) copy or combine two instances, copying nested messages and lists while
 * sharing immutable strings. Equals and GetHashCode cover every field, unknown fields included, so
 * equal messages hash alike.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  #region Messages
  public sealed class Material : pb::IMessage<Material> {
    /// <summary>
    /// Shared parser whose factory builds an empty Material each time, which MergeFrom then fills
    /// from the input.
    /// </summary>
    private static readonly pb::MessageParser<Material> _parser = new pb::MessageParser<Material>(() => new Material());
    /// <summary>
    /// Bytes of fields whose tags this type does not recognise; stays null until the first such
    /// field is read, and is written back after the known fields so that data survives a round
    /// trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Material> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Taken as the first message type of MaterialReflection's file descriptor; ToString's JSON
      // output reads field metadata through it.
      get { return global::CyveZo.Protobuf.MaterialReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Material() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Material(Material other) : this() {
      // Nested messages are cloned so that later edits to the copy do not reach the source; a null
      // header stays null, meaning the field is absent.
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      // Strings are immutable in C#, so sharing the reference is enough here and for the other
      // string fields.
      presetMaterialId_ = other.presetMaterialId_;
      objectName_ = other.objectName_;
      name_ = other.name_ != null ? other.name_.Clone() : null;
      shaderId_ = other.shaderId_;
      renderQueue_ = other.renderQueue_;
      // Clone gives the copy its own list instance, so adding to or removing from one list leaves
      // the other unchanged.
      shaderKeywords_ = other.shaderKeywords_.Clone();
      renderMode_ = other.renderMode_;
      colorParameters_ = other.colorParameters_.Clone();
      floatParameters_ = other.floatParameters_.Clone();
      matrixParameters_ = other.matrixParameters_.Clone();
      textureParameters_ = other.textureParameters_.Clone();
      vectorParameters_ = other.vectorParameters_.Clone();
      // Assigned through the property; a null value is kept and still means the wrapper field is
      // absent.
      GuideTextureId = other.GuideTextureId;
      // Unknown fields are copied too, so the copy serialises to the same bytes as the source.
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
        // CheckNotNull throws ArgumentNullException on null, so this field always holds a string
        // and the empty string stands for unset; ObjectName and ShaderId follow the same rule.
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
    /// <summary>
    /// Encoded as a varint; 0 is the default and is never written, so a stored 0 and an absent
    /// field read back the same.
    /// </summary>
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
    /// Tag 58 is (7 &lt;&lt; 3) | 2, field 7 as length-delimited; each keyword is written as its
    /// own tagged entry.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_shaderKeywords_codec
        = pb::FieldCodec.ForString(58);
    /// <summary>
    /// Exposed without a setter: callers change the contents in place, and parsing appends to the
    /// same list.
    /// </summary>
    private readonly pbc::RepeatedField<string> shaderKeywords_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> ShaderKeywords {
      get { return shaderKeywords_; }
    }

    /// <summary>Field number for the "render_mode" field.</summary>
    public const int RenderModeFieldNumber = 8;
    /// <summary>
    /// Enum value 0 is treated as unset and is not serialised.
    /// </summary>
    private global::CyveZo.Protobuf.CommonRenderMode renderMode_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.CommonRenderMode RenderMode {
      get { return renderMode_; }
      set {
        renderMode_ = value;
      }
    }

    /// <summary>Field number for the "color_parameters" field.</summary>
    public const int ColorParametersFieldNumber = 9;
    /// <summary>
    /// Tag 74 is (9 &lt;&lt; 3) | 2; the element Parser builds each MaterialColorParameter while
    /// reading.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialColorParameter> _repeated_colorParameters_codec
        = pb::FieldCodec.ForMessage(74, global::CyveZo.Protobuf.MaterialColorParameter.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialColorParameter> colorParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialColorParameter>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialColorParameter> ColorParameters {
      get { return colorParameters_; }
    }

    /// <summary>Field number for the "float_parameters" field.</summary>
    public const int FloatParametersFieldNumber = 10;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialFloatParameter> _repeated_floatParameters_codec
        = pb::FieldCodec.ForMessage(82, global::CyveZo.Protobuf.MaterialFloatParameter.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialFloatParameter> floatParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialFloatParameter>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialFloatParameter> FloatParameters {
      get { return floatParameters_; }
    }

    /// <summary>Field number for the "matrix_parameters" field.</summary>
    public const int MatrixParametersFieldNumber = 11;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialMatrixParameter> _repeated_matrixParameters_codec
        = pb::FieldCodec.ForMessage(90, global::CyveZo.Protobuf.MaterialMatrixParameter.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialMatrixParameter> matrixParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialMatrixParameter>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialMatrixParameter> MatrixParameters {
      get { return matrixParameters_; }
    }

    /// <summary>Field number for the "texture_parameters" field.</summary>
    public const int TextureParametersFieldNumber = 12;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialTextureParameter> _repeated_textureParameters_codec
        = pb::FieldCodec.ForMessage(98, global::CyveZo.Protobuf.MaterialTextureParameter.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialTextureParameter> textureParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialTextureParameter>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialTextureParameter> TextureParameters {
      get { return textureParameters_; }
    }

    /// <summary>Field number for the "vector_parameters" field.</summary>
    public const int VectorParametersFieldNumber = 13;
    /// <summary>
    /// Tag 106 is (13 &lt;&lt; 3) | 2, the same pattern the five parameter lists share: 74, 82, 90,
    /// 98, 106.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.MaterialVectorParameter> _repeated_vectorParameters_codec
        = pb::FieldCodec.ForMessage(106, global::CyveZo.Protobuf.MaterialVectorParameter.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.MaterialVectorParameter> vectorParameters_ = new pbc::RepeatedField<global::CyveZo.Protobuf.MaterialVectorParameter>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.MaterialVectorParameter> VectorParameters {
      get { return vectorParameters_; }
    }

    /// <summary>Field number for the "guide_texture_id" field.</summary>
    public const int GuideTextureIdFieldNumber = 14;
    /// <summary>
    /// Wrapper codec with tag 114, which is (14 &lt;&lt; 3) | 2. Unlike the plain string fields,
    /// null means absent here, and an empty string is a real value that is serialised.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_guideTextureId_codec = pb::FieldCodec.ForClassWrapper<string>(114);
    private string guideTextureId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GuideTextureId {
      get { return guideTextureId_; }
      set {
        guideTextureId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any object that is not a Material becomes null through the cast, so the typed overload
      // returns false.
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
      // object.Equals treats two null sub-messages as equal and one null as unequal before it
      // calls the sub-message's own Equals.
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (PresetMaterialId != other.PresetMaterialId) return false;
      if (ObjectName != other.ObjectName) return false;
      if (!object.Equals(Name, other.Name)) return false;
      if (ShaderId != other.ShaderId) return false;
      if (RenderQueue != other.RenderQueue) return false;
      // Lists compare element by element in order, so the same keywords in a different order make
      // the messages unequal.
      if(!shaderKeywords_.Equals(other.shaderKeywords_)) return false;
      if (RenderMode != other.RenderMode) return false;
      if(!colorParameters_.Equals(other.colorParameters_)) return false;
      if(!floatParameters_.Equals(other.floatParameters_)) return false;
      if(!matrixParameters_.Equals(other.matrixParameters_)) return false;
      if(!textureParameters_.Equals(other.textureParameters_)) return false;
      if(!vectorParameters_.Equals(other.vectorParameters_)) return false;
      if (GuideTextureId != other.GuideTextureId) return false;
      // Unknown fields take part in equality, so two messages that differ only in unrecognised
      // data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Combines field hashes with XOR and skips fields at their default, so an unset field and a
      // default field hash alike, in line with Equals.
      int hash = 1;
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      if (PresetMaterialId.Length != 0) hash ^= PresetMaterialId.GetHashCode();
      if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
      if (name_ != null) hash ^= Name.GetHashCode();
      if (ShaderId.Length != 0) hash ^= ShaderId.GetHashCode();
      if (RenderQueue != 0) hash ^= RenderQueue.GetHashCode();
      // Lists are mixed in even when empty, because every empty list hashes the same way.
      hash ^= shaderKeywords_.GetHashCode();
      if (RenderMode != 0) hash ^= RenderMode.GetHashCode();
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

    /// <summary>
    /// Writes fields in ascending field-number order, each after a one-byte tag. Scalars at their
    /// defaults are skipped, so an all-default message writes nothing but its unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (assetHeader_ != null) {
        // 10 is (1 << 3) | 2: field 1 as a length-delimited sub-message.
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
        // 48 is (6 << 3) | 0, a varint; a negative queue value takes ten bytes because int32 is
        // sign-extended to 64 bits.
        output.WriteRawTag(48);
        output.WriteInt32(RenderQueue);
      }
      // Writes nothing for an empty list; otherwise it writes one tag-58 entry per keyword.
      shaderKeywords_.WriteTo(output, _repeated_shaderKeywords_codec);
      if (RenderMode != 0) {
        // 64 is (8 << 3) | 0; the enum is written as its integer value.
        output.WriteRawTag(64);
        output.WriteEnum((int) RenderMode);
      }
      colorParameters_.WriteTo(output, _repeated_colorParameters_codec);
      floatParameters_.WriteTo(output, _repeated_floatParameters_codec);
      matrixParameters_.WriteTo(output, _repeated_matrixParameters_codec);
      textureParameters_.WriteTo(output, _repeated_textureParameters_codec);
      vectorParameters_.WriteTo(output, _repeated_vectorParameters_codec);
      if (guideTextureId_ != null) {
        // The codec writes tag 114 and the wrapped value; an empty string is written here, unlike
        // the plain string fields above.
        _single_guideTextureId_codec.WriteTagAndValue(output, GuideTextureId);
      }
      if (_unknownFields != null) {
        // Unknown fields always come last, after all known fields.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (assetHeader_ != null) {
        // The 1 is the tag byte: every field number here is below 16, so each tag fits in one
        // varint byte. ComputeMessageSize adds the length prefix and the nested body.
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
        // For example, RenderQueue 3000 needs 12 bits, which is two 7-bit varint groups, so the
        // field adds 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RenderQueue);
      }
      // Repeated codecs count their own tag bytes, so no extra 1 is added here.
      size += shaderKeywords_.CalculateSize(_repeated_shaderKeywords_codec);
      if (RenderMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RenderMode);
      }
      size += colorParameters_.CalculateSize(_repeated_colorParameters_codec);
      size += floatParameters_.CalculateSize(_repeated_floatParameters_codec);
      size += matrixParameters_.CalculateSize(_repeated_matrixParameters_codec);
      size += textureParameters_.CalculateSize(_repeated_textureParameters_codec);
      size += vectorParameters_.CalculateSize(_repeated_vectorParameters_codec);
      if (guideTextureId_ != null) {
        size += _single_guideTextureId_codec.CalculateSizeWithTag(GuideTextureId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Material other) {
      if (other == null) {
        return;
      }
      if (other.assetHeader_ != null) {
        // Builds an empty header first so the source's fields are folded into an instance owned by
        // this message rather than shared.
        if (assetHeader_ == null) {
          assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      // An empty string in the source counts as unset and never clears a value here; 0 and enum 0
      // below behave the same way.
      if (other.PresetMaterialId.Length != 0) {
        PresetMaterialId = other.PresetMaterialId;
      }
      if (other.ObjectName.Length != 0) {
        ObjectName = other.ObjectName;
      }
      if (other.name_ != null) {
        if (name_ == null) {
          name_ = new global::CyveZo.Protobuf.LocalizedString();
        }
        Name.MergeFrom(other.Name);
      }
      if (other.ShaderId.Length != 0) {
        ShaderId = other.ShaderId;
      }
      if (other.RenderQueue != 0) {
        RenderQueue = other.RenderQueue;
      }
      // Appends rather than replaces: merging keywords [a] into a message holding [b] gives [b,
      // a].
      shaderKeywords_.Add(other.shaderKeywords_);
      if (other.RenderMode != 0) {
        RenderMode = other.RenderMode;
      }
      colorParameters_.Add(other.colorParameters_);
      floatParameters_.Add(other.floatParameters_);
      matrixParameters_.Add(other.matrixParameters_);
      textureParameters_.Add(other.textureParameters_);
      vectorParameters_.Add(other.vectorParameters_);
      if (other.guideTextureId_ != null) {
        // A source empty string replaces the value only while this side is null. For example, ours
        // "t1" with theirs "" keeps "t1", while ours null with theirs "" gives "".
        if (guideTextureId_ == null || other.GuideTextureId != "") {
          GuideTextureId = other.GuideTextureId;
        }
      }
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not matched below, including a known field number with an unexpected wire type,
            // are kept as unknown fields rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // An existing header is merged into rather than replaced, so occurrences of field 1
            // split across the input combine.
            if (assetHeader_ == null) {
              assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(assetHeader_);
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
              name_ = new global::CyveZo.Protobuf.LocalizedString();
            }
            input.ReadMessage(name_);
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
            // Sets the field directly with a plain cast, so an integer with no named enum member
            // is kept as it is.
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
            // Reads the length-delimited wrapper and takes out its string.
            string value = _single_guideTextureId_codec.Read(input);
            // Same rule as in MergeFrom(Material): an empty string from the input is kept only
            // when no value is set yet.
            if (guideTextureId_ == null || value != "") {
              GuideTextureId = value;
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
