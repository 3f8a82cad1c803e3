/*
 * Represents a texture asset as a protobuf message. It carries an optional AssetHeader, a name,
 * enum settings for format, colour space, filtering, wrapping, usage and edit type, a mipmap flag,
 * a map from integers to image id strings, and an optional merge key. WriteTo and CalculateSize
 * skip every field that holds its initial value, MergeFrom(CodedInputStream) reads the wire format
 * back, and MergeFrom(Texture) overlays only the set fields of another instance. The header and
 * merge key use null for absence, the map always exists but may be empty, and unknown tags are
 * kept in _unknownFields so they survive a round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Texture : pb::IMessage<Texture>
  {
    /// <summary>
    /// The parser's factory supplies an empty Texture, which parsing fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<Texture> _parser = new pb::MessageParser<Texture>(() => new Texture());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Texture> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves to the first message type of the reflection file descriptor, which is used for
      // reflection and JSON output.
      get { return global::CyveZo.Protobuf.TextureReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Texture() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Texture(Texture other) : this() {
      // The header and the image-id map are cloned so the copy can be edited without touching the
      // source; enums and bools are value types, and strings are immutable, so they are shared
      // safely.
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      objectName_ = other.objectName_;
      format_ = other.format_;
      colorSpace_ = other.colorSpace_;
      mipmap_ = other.mipmap_;
      filterMode_ = other.filterMode_;
      wrapModeU_ = other.wrapModeU_;
      wrapModeV_ = other.wrapModeV_;
      usage_ = other.usage_;
      imageIds_ = other.imageIds_.Clone();
      editType_ = other.editType_;
      // Goes through the setter, which allows null, so an absent merge key stays absent in the
      // copy.
      MergeKey = other.MergeKey;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Texture Clone() {
      return new Texture(this);
    }

    /// <summary>Field number for the "asset_header" field.</summary>
    public const int AssetHeaderFieldNumber = 1;
    /// <summary>
    /// Null means no header; a non-null header is written even when all of its own fields are
    /// default.
    /// </summary>
    private global::CyveZo.Protobuf.AssetHeader assetHeader_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.AssetHeader AssetHeader {
      get { return assetHeader_; }
      set {
        assetHeader_ = value;
      }
    }

    /// <summary>Field number for the "object_name" field.</summary>
    public const int ObjectNameFieldNumber = 2;
    private string objectName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ObjectName {
      get { return objectName_; }
      set {
        // CheckNotNull throws ArgumentNullException for null; "" is this field's unset state.
        objectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "format" field.</summary>
    public const int FormatFieldNumber = 3;
    /// <summary>
    /// The initial values of the enum fields (Rgb8, Srgb, Nearest, Clamp, Color, None) are the
    /// values that WriteTo, CalculateSize, GetHashCode and MergeFrom treat as unset.
    /// </summary>
    private global::CyveZo.Protobuf.TextureFormat format_ = global::CyveZo.Protobuf.TextureFormat.Rgb8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.TextureFormat Format {
      get { return format_; }
      set {
        format_ = value;
      }
    }

    /// <summary>Field number for the "color_space" field.</summary>
    public const int ColorSpaceFieldNumber = 4;
    private global::CyveZo.Protobuf.TextureColorSpace colorSpace_ = global::CyveZo.Protobuf.TextureColorSpace.Srgb;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.TextureColorSpace ColorSpace {
      get { return colorSpace_; }
      set {
        colorSpace_ = value;
      }
    }

    /// <summary>Field number for the "mipmap" field.</summary>
    public const int MipmapFieldNumber = 5;
    private bool mipmap_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Mipmap {
      get { return mipmap_; }
      set {
        mipmap_ = value;
      }
    }

    /// <summary>Field number for the "filter_mode" field.</summary>
    public const int FilterModeFieldNumber = 6;
    private global::CyveZo.Protobuf.TextureFilterMode filterMode_ = global::CyveZo.Protobuf.TextureFilterMode.Nearest;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.TextureFilterMode FilterMode {
      get { return filterMode_; }
      set {
        filterMode_ = value;
      }
    }

    /// <summary>Field number for the "wrap_mode_u" field.</summary>
    public const int WrapModeUFieldNumber = 7;
    private global::CyveZo.Protobuf.TextureWrapMode wrapModeU_ = global::CyveZo.Protobuf.TextureWrapMode.Clamp;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.TextureWrapMode WrapModeU {
      get { return wrapModeU_; }
      set {
        wrapModeU_ = value;
      }
    }

    /// <summary>Field number for the "wrap_mode_v" field.</summary>
    public const int WrapModeVFieldNumber = 8;
    private global::CyveZo.Protobuf.TextureWrapMode wrapModeV_ = global::CyveZo.Protobuf.TextureWrapMode.Clamp;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.TextureWrapMode WrapModeV {
      get { return wrapModeV_; }
      set {
        wrapModeV_ = value;
      }
    }

    /// <summary>Field number for the "usage" field.</summary>
    public const int UsageFieldNumber = 9;
    private global::CyveZo.Protobuf.TextureUsage usage_ = global::CyveZo.Protobuf.TextureUsage.Color;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.TextureUsage Usage {
      get { return usage_; }
      set {
        usage_ = value;
      }
    }

    /// <summary>Field number for the "image_ids" field.</summary>
    public const int ImageIdsFieldNumber = 10;
    /// <summary>
    /// Each map entry is encoded as a nested message under tag 82 (field 10, wire type 2: 10*8+2).
    /// Inside it, the key sits under tag 8 (field 1, varint, default 0) and the value under tag 18
    /// (field 2, string, default "").
    /// </summary>
    private static readonly pbc::MapField<int, string>.Codec _map_imageIds_codec
        = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForString(18, ""), 82);
    /// <summary>
    /// Readonly and exposed without a setter, so callers add and remove entries on this one map
    /// instance, which copying, merging and parsing all keep.
    /// </summary>
    private readonly pbc::MapField<int, string> imageIds_ = new pbc::MapField<int, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, string> ImageIds {
      get { return imageIds_; }
    }

    /// <summary>Field number for the "edit_type" field.</summary>
    public const int EditTypeFieldNumber = 11;
    private global::CyveZo.Protobuf.TextureEditType editType_ = global::CyveZo.Protobuf.TextureEditType.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.TextureEditType EditType {
      get { return editType_; }
      set {
        editType_ = value;
      }
    }

    /// <summary>Field number for the "merge_key" field.</summary>
    public const int MergeKeyFieldNumber = 12;
    /// <summary>
    /// Tag 98 is field 12 with wire type 2 (12*8+2); the wrapper codec lets null mean absent while
    /// "" is a present value.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_mergeKey_codec = pb::FieldCodec.ForClassWrapper<string>(98);
    private string mergeKey_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MergeKey {
      get { return mergeKey_; }
      set {
        mergeKey_ = value;
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Texture);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Texture other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Static object.Equals treats two null headers as equal and otherwise defers to
      // AssetHeader.Equals, so headers are compared by content.
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (ObjectName != other.ObjectName) return false;
      if (Format != other.Format) return false;
      if (ColorSpace != other.ColorSpace) return false;
      if (Mipmap != other.Mipmap) return false;
      if (FilterMode != other.FilterMode) return false;
      if (WrapModeU != other.WrapModeU) return false;
      if (WrapModeV != other.WrapModeV) return false;
      if (Usage != other.Usage) return false;
      // MapField equality compares entries by key and value, not by reference.
      if (!ImageIds.Equals(other.ImageIds)) return false;
      if (EditType != other.EditType) return false;
      if (MergeKey != other.MergeKey) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Each field joins the XOR only when it differs from its unset value, which keeps the hash
      // consistent with Equals; the merge key is tested for null rather than length, so a present
      // "" still counts.
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
      if (Format != global::CyveZo.Protobuf.TextureFormat.Rgb8) hash ^= Format.GetHashCode();
      if (ColorSpace != global::CyveZo.Protobuf.TextureColorSpace.Srgb) hash ^= ColorSpace.GetHashCode();
      if (Mipmap != false) hash ^= Mipmap.GetHashCode();
      if (FilterMode != global::CyveZo.Protobuf.TextureFilterMode.Nearest) hash ^= FilterMode.GetHashCode();
      if (WrapModeU != global::CyveZo.Protobuf.TextureWrapMode.Clamp) hash ^= WrapModeU.GetHashCode();
      if (WrapModeV != global::CyveZo.Protobuf.TextureWrapMode.Clamp) hash ^= WrapModeV.GetHashCode();
      if (Usage != global::CyveZo.Protobuf.TextureUsage.Color) hash ^= Usage.GetHashCode();
      // The map is hashed unconditionally; an empty map contributes the same value for every
      // instance, so the hash still agrees with Equals.
      hash ^= ImageIds.GetHashCode();
      if (EditType != global::CyveZo.Protobuf.TextureEditType.None) hash ^= EditType.GetHashCode();
      if (mergeKey_ != null) hash ^= MergeKey.GetHashCode();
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
      // Fields are written in field-number order, and each is skipped while it holds its unset
      // value. Each tag is the field number times 8, plus wire type 0 for enums and bools or 2 for
      // the header, name, map entries and merge key; 72, for example, is field 9 as a varint.
      if (assetHeader_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(AssetHeader);
      }
      if (ObjectName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ObjectName);
      }
      if (Format != global::CyveZo.Protobuf.TextureFormat.Rgb8) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Format);
      }
      if (ColorSpace != global::CyveZo.Protobuf.TextureColorSpace.Srgb) {
        output.WriteRawTag(32);
        output.WriteEnum((int) ColorSpace);
      }
      if (Mipmap != false) {
        output.WriteRawTag(40);
        output.WriteBool(Mipmap);
      }
      if (FilterMode != global::CyveZo.Protobuf.TextureFilterMode.Nearest) {
        output.WriteRawTag(48);
        output.WriteEnum((int) FilterMode);
      }
      if (WrapModeU != global::CyveZo.Protobuf.TextureWrapMode.Clamp) {
        output.WriteRawTag(56);
        output.WriteEnum((int) WrapModeU);
      }
      if (WrapModeV != global::CyveZo.Protobuf.TextureWrapMode.Clamp) {
        output.WriteRawTag(64);
        output.WriteEnum((int) WrapModeV);
      }
      if (Usage != global::CyveZo.Protobuf.TextureUsage.Color) {
        output.WriteRawTag(72);
        output.WriteEnum((int) Usage);
      }
      // Writes one tag-82 entry per key; an empty map writes nothing.
      imageIds_.WriteTo(output, _map_imageIds_codec);
      if (EditType != global::CyveZo.Protobuf.TextureEditType.None) {
        output.WriteRawTag(88);
        output.WriteEnum((int) EditType);
      }
      if (mergeKey_ != null) {
        // Only null is skipped, so a merge key of "" is still written, and a reader can tell it
        // apart from an absent one.
        _single_mergeKey_codec.WriteTagAndValue(output, MergeKey);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (assetHeader_ != null) {
        // One tag byte plus the header's length prefix and its encoded size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
      }
      if (ObjectName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
      }
      if (Format != global::CyveZo.Protobuf.TextureFormat.Rgb8) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Format);
      }
      if (ColorSpace != global::CyveZo.Protobuf.TextureColorSpace.Srgb) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ColorSpace);
      }
      if (Mipmap != false) {
        // One tag byte and one byte for the varint encoding of true.
        size += 1 + 1;
      }
      if (FilterMode != global::CyveZo.Protobuf.TextureFilterMode.Nearest) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FilterMode);
      }
      if (WrapModeU != global::CyveZo.Protobuf.TextureWrapMode.Clamp) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) WrapModeU);
      }
      if (WrapModeV != global::CyveZo.Protobuf.TextureWrapMode.Clamp) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) WrapModeV);
      }
      if (Usage != global::CyveZo.Protobuf.TextureUsage.Color) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Usage);
      }
      // Adds every entry's size together with its tag and length prefix, which comes to 0 for an
      // empty map.
      size += imageIds_.CalculateSize(_map_imageIds_codec);
      if (EditType != global::CyveZo.Protobuf.TextureEditType.None) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) EditType);
      }
      if (mergeKey_ != null) {
        size += _single_mergeKey_codec.CalculateSizeWithTag(MergeKey);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Texture other) {
      // A null source is ignored. Otherwise only the source's set fields overwrite this instance,
      // so the source's defaults never clear values held here.
      if (other == null) {
        return;
      }
      if (other.assetHeader_ != null) {
        // The header is merged into the existing one rather than replaced; an empty header is
        // created first when none is held.
        if (assetHeader_ == null) {
          AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      if (other.ObjectName.Length != 0) {
        ObjectName = other.ObjectName;
      }
      if (other.Format != global::CyveZo.Protobuf.TextureFormat.Rgb8) {
        Format = other.Format;
      }
      if (other.ColorSpace != global::CyveZo.Protobuf.TextureColorSpace.Srgb) {
        ColorSpace = other.ColorSpace;
      }
      if (other.Mipmap != false) {
        Mipmap = other.Mipmap;
      }
      if (other.FilterMode != global::CyveZo.Protobuf.TextureFilterMode.Nearest) {
        FilterMode = other.FilterMode;
      }
      if (other.WrapModeU != global::CyveZo.Protobuf.TextureWrapMode.Clamp) {
        WrapModeU = other.WrapModeU;
      }
      if (other.WrapModeV != global::CyveZo.Protobuf.TextureWrapMode.Clamp) {
        WrapModeV = other.WrapModeV;
      }
      if (other.Usage != global::CyveZo.Protobuf.TextureUsage.Color) {
        Usage = other.Usage;
      }
      // Adds the source's entries to this map; a key present in both ends up with the source's
      // value.
      imageIds_.MergeFrom(other.imageIds_);
      if (other.EditType != global::CyveZo.Protobuf.TextureEditType.None) {
        EditType = other.EditType;
      }
      if (other.mergeKey_ != null) {
        // An empty source key replaces only an absent one: if this holds "k" and the source holds
        // "", the key stays "k"; if this holds null and the source holds "", it becomes "".
        if (mergeKey_ == null || other.MergeKey != "") {
          MergeKey = other.MergeKey;
        }
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // A tag of 0 means end of input; a repeated scalar tag overwrites, so its last occurrence
      // wins.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag give its wire type, and 4 marks the end of a group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags that match no case are stored and later written back out by WriteTo, including
            // a known field number that arrives with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (assetHeader_ == null) {
              // A second tag 10 in one input merges into the header read earlier instead of
              // replacing it.
              AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(AssetHeader);
            break;
          }
          case 18: {
            ObjectName = input.ReadString();
            break;
          }
          case 24: {
            // The cast keeps numbers that the enum does not name, so they survive being read and
            // written again.
            Format = (global::CyveZo.Protobuf.TextureFormat) input.ReadEnum();
            break;
          }
          case 32: {
            ColorSpace = (global::CyveZo.Protobuf.TextureColorSpace) input.ReadEnum();
            break;
          }
          case 40: {
            Mipmap = input.ReadBool();
            break;
          }
          case 48: {
            FilterMode = (global::CyveZo.Protobuf.TextureFilterMode) input.ReadEnum();
            break;
          }
          case 56: {
            WrapModeU = (global::CyveZo.Protobuf.TextureWrapMode) input.ReadEnum();
            break;
          }
          case 64: {
            WrapModeV = (global::CyveZo.Protobuf.TextureWrapMode) input.ReadEnum();
            break;
          }
          case 72: {
            Usage = (global::CyveZo.Protobuf.TextureUsage) input.ReadEnum();
            break;
          }
          case 82: {
            // Reads one entry per tag 82; when a key appears in more than one entry, the last
            // entry's value is kept.
            imageIds_.AddEntriesFrom(input, _map_imageIds_codec);
            break;
          }
          case 88: {
            EditType = (global::CyveZo.Protobuf.TextureEditType) input.ReadEnum();
            break;
          }
          case 98: {
            string value = _single_mergeKey_codec.Read(input);
            // Follows the same rule as MergeFrom(Texture): an empty value replaces only an absent
            // one.
            if (mergeKey_ == null || value != "") {
              MergeKey = value;
            }
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
