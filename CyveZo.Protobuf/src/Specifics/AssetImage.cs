/*
 * Defines three image message types, AssetImage, EmbeddedImage and EditableImage, and the
 * reflection holder for the file that also registers a fourth type, Image, which is declared in a
 * separate partial part of the code. In the registration, Image has a oneof named Body over its
 * AssetImage, EmbeddedImage and EditableImage fields. AssetImage wraps one nested
 * SharedElementInfo message. EmbeddedImage holds a map from int keys to string values.
 * EditableImage stores its width, height, edited flag and a root LayerGroup. Every class follows
 * the same cycle: WriteTo and CalculateSize emit only non-default fields, MergeFrom(other)
 * combines instances, MergeFrom(input) parses tags, and unrecognized fields are preserved.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/image/image.proto</summary>
  public static partial class ImageReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/common/image/image.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor and read through the Descriptor getter.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static ImageReflection() {
      // The joined pieces decode to the serialized descriptor for this file.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJzcGVjaWZpY3MvY29tbW9uL2ltYWdlL2ltYWdlLnByb3RvEhR2cm9pZF9j",
            "b3JlLnNwZWNpZmljcxohcHJpbWl0aXZlcy9sb2NhbGl6ZWRfc3RyaW5nLnBy",
            "b3RvGjdzcGVjaWZpY3Mvc2hhcmVkX2VsZW1lbnRfaW5mby9zaGFyZWRfZWxl",
            "bWVudF9pbmZvLnByb3RvGkRzcGVjaWZpY3MvdHJhbnNmZXJfZWxlbWVudF9p",
            "bmZvL29wdGlvbmFsX3RyYW5zZmVyX2VsZW1lbnRfaW5mby5wcm90bxonc3Bl",
            "Y2lmaWNzL2NvbW1vbi9pbWFnZS9sYXllcl90cmVlLnByb3RvIuACCgVJbWFn",
            "ZRIKCgJpZBgBIAEoCRJQChV0cmFuc2Zlcl9lbGVtZW50X2luZm8YAiABKAsy",
            "MS52cm9pZF9jb3JlLnNwZWNpZmljcy5PcHRpb25hbFRyYW5zZmVyRWxlbWVu",
            "dEluZm8SOgoNbmFtZV9vdmVycmlkZRgDIAEoCzIjLnZyb2lkX2NvcmUuT3B0",
            "aW9uYWxMb2NhbGl6ZWRTdHJpbmcSNwoLYXNzZXRfaW1hZ2UYBCABKAsyIC52",
            "cm9pZF9jb3JlLnNwZWNpZmljcy5Bc3NldEltYWdlSAASPQoOZW1iZWRkZWRf",
            "aW1hZ2UYBSABKAsyIy52cm9pZF9jb3JlLnNwZWNpZmljcy5FbWJlZGRlZElt",
            "YWdlSAASPQoOZWRpdGFibGVfaW1hZ2UYBiABKAsyIy52cm9pZF9jb3JlLnNw",
            "ZWNpZmljcy5FZGl0YWJsZUltYWdlSABCBgoEYm9keSJSCgpBc3NldEltYWdl",
            "EkQKE3NoYXJlZF9lbGVtZW50X2luZm8YASABKAsyJy52cm9pZF9jb3JlLnNw",
            "ZWNpZmljcy5TaGFyZWRFbGVtZW50SW5mbyKDAQoNRW1iZWRkZWRJbWFnZRJC",
            "CghibG9iX2lkcxgBIAMoCzIwLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkVtYmVk",
            "ZGVkSW1hZ2UuQmxvYklkc0VudHJ5Gi4KDEJsb2JJZHNFbnRyeRILCgNrZXkY",
            "ASABKAUSDQoFdmFsdWUYAiABKAk6AjgBIn0KDUVkaXRhYmxlSW1hZ2USDQoF",
            "d2lkdGgYASABKA0SDgoGaGVpZ2h0GAIgASgNEjoKEHJvb3RfbGF5ZXJfZ3Jv",
            "dXAYAyABKAsyIC52cm9pZF9jb3JlLnNwZWNpZmljcy5MYXllckdyb3VwEhEK",
            "CWlzX2VkaXRlZBgEIAEoCEIcqgIZQ3l2ZVpvLlByb3RvYnVmLlNwZWNpZmlj",
            "c2IGcHJvdG8z"));
      // The four dependencies must be listed in the order the file imports them. The type-info
      // entries are positional: Image, AssetImage, EmbeddedImage, EditableImage, which is why
      // those classes read MessageTypes[1], [2] and [3]. EmbeddedImage's single null nested entry
      // stands for its map-entry type, which has no CLR class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.Specifics.SharedElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.LayerTreeReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Image), global::CyveZo.Protobuf.Specifics.Image.Parser, new[]{ "Id", "TransferElementInfo", "NameOverride", "AssetImage", "EmbeddedImage", "EditableImage" }, new[]{ "Body" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.AssetImage), global::CyveZo.Protobuf.Specifics.AssetImage.Parser, new[]{ "SharedElementInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.EmbeddedImage), global::CyveZo.Protobuf.Specifics.EmbeddedImage.Parser, new[]{ "BlobIds" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.EditableImage), global::CyveZo.Protobuf.Specifics.EditableImage.Parser, new[]{ "Width", "Height", "RootLayerGroup", "IsEdited" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class AssetImage : pb::IMessage<AssetImage>
  {
    private static readonly pb::MessageParser<AssetImage> _parser = new pb::MessageParser<AssetImage>(() => new AssetImage());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AssetImage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Slot 1, because Image occupies slot 0 in this file's message list.
      get { return global::CyveZo.Protobuf.Specifics.ImageReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AssetImage() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AssetImage(AssetImage other) : this() {
      // The nested message is cloned so that the copy and the source never share mutable state.
      sharedElementInfo_ = other.sharedElementInfo_ != null ? other.sharedElementInfo_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AssetImage Clone() {
      return new AssetImage(this);
    }

    /// <summary>Field number for the "shared_element_info" field.</summary>
    public const int SharedElementInfoFieldNumber = 1;
    private global::CyveZo.Protobuf.Specifics.SharedElementInfo sharedElementInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.SharedElementInfo SharedElementInfo {
      get { return sharedElementInfo_; }
      set {
        // Setting null clears the field; a non-null value is stored by reference without a copy.
        sharedElementInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AssetImage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AssetImage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals covers the case where either side is null before it compares the nested
      // messages.
      if (!object.Equals(SharedElementInfo, other.SharedElementInfo)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (sharedElementInfo_ != null) hash ^= SharedElementInfo.GetHashCode();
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
      if (sharedElementInfo_ != null) {
        // 10 is field 1 with wire type 2: (1 << 3) | 2. The nested message is written with a
        // length prefix.
        output.WriteRawTag(10);
        output.WriteMessage(SharedElementInfo);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (sharedElementInfo_ != null) {
        // One tag byte plus the nested message's length prefix and body, as computed by
        // ComputeMessageSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SharedElementInfo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AssetImage other) {
      if (other == null) {
        return;
      }
      if (other.sharedElementInfo_ != null) {
        if (sharedElementInfo_ == null) {
          // An empty instance is created first so that the other message's SharedElementInfo is
          // merged into it field by field.
          SharedElementInfo = new global::CyveZo.Protobuf.Specifics.SharedElementInfo();
        }
        SharedElementInfo.MergeFrom(other.SharedElementInfo);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, so parsing stops and control returns to the group's reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Repeated occurrences of field 1 are merged into the same nested instance.
            if (sharedElementInfo_ == null) {
              SharedElementInfo = new global::CyveZo.Protobuf.Specifics.SharedElementInfo();
            }
            input.ReadMessage(SharedElementInfo);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class EmbeddedImage : pb::IMessage<EmbeddedImage>
  {
    private static readonly pb::MessageParser<EmbeddedImage> _parser = new pb::MessageParser<EmbeddedImage>(() => new EmbeddedImage());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EmbeddedImage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Slot 2 in the file's message list.
      get { return global::CyveZo.Protobuf.Specifics.ImageReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EmbeddedImage() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EmbeddedImage(EmbeddedImage other) : this() {
      // The map is cloned rather than shared; the field is readonly, so the constructor must
      // assign it here.
      blobIds_ = other.blobIds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EmbeddedImage Clone() {
      return new EmbeddedImage(this);
    }

    /// <summary>Field number for the "blob_ids" field.</summary>
    public const int BlobIdsFieldNumber = 1;
    /// <summary>
    /// Each map entry is encoded as a small message under tag 10. Inside an entry, the key uses tag
    /// 8 (field 1, varint) with default 0, and the value uses tag 18 (field 2, length-delimited)
    /// with default "".
    /// </summary>
    private static readonly pbc::MapField<int, string>.Codec _map_blobIds_codec
        = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForString(18, ""), 10);
    /// <summary>
    /// Readonly and never null: callers change the contents through BlobIds but cannot replace the
    /// map.
    /// </summary>
    private readonly pbc::MapField<int, string> blobIds_ = new pbc::MapField<int, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, string> BlobIds {
      get { return blobIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EmbeddedImage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EmbeddedImage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // MapField equality compares the entries themselves, so two maps with the same pairs count
      // as equal regardless of insertion order.
      if (!BlobIds.Equals(other.BlobIds)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The map is always hashed, even when empty, because it has no null state to skip.
      hash ^= BlobIds.GetHashCode();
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
      // The map writes one tagged entry per key-value pair. An empty map writes nothing.
      blobIds_.WriteTo(output, _map_blobIds_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += blobIds_.CalculateSize(_map_blobIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EmbeddedImage other) {
      if (other == null) {
        return;
      }
      // Entries from the other map are added to this one, and a key present in both ends up with
      // the other map's value.
      blobIds_.MergeFrom(other.blobIds_);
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
            // Each tag-10 occurrence carries one entry, so the map fills up one entry per loop
            // pass. A key that appears again overwrites the earlier value.
            blobIds_.AddEntriesFrom(input, _map_blobIds_codec);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class EditableImage : pb::IMessage<EditableImage>
  {
    private static readonly pb::MessageParser<EditableImage> _parser = new pb::MessageParser<EditableImage>(() => new EditableImage());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EditableImage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Slot 3 in the file's message list.
      get { return global::CyveZo.Protobuf.Specifics.ImageReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EditableImage() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EditableImage(EditableImage other) : this() {
      width_ = other.width_;
      height_ = other.height_;
      // Width, height and the flag are value types copied directly; only the LayerGroup needs a
      // deep clone.
      rootLayerGroup_ = other.rootLayerGroup_ != null ? other.rootLayerGroup_.Clone() : null;
      isEdited_ = other.isEdited_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EditableImage Clone() {
      return new EditableImage(this);
    }

    /// <summary>Field number for the "width" field.</summary>
    public const int WidthFieldNumber = 1;
    private uint width_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Width {
      get { return width_; }
      set {
        width_ = value;
      }
    }

    /// <summary>Field number for the "height" field.</summary>
    public const int HeightFieldNumber = 2;
    private uint height_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Height {
      get { return height_; }
      set {
        height_ = value;
      }
    }

    /// <summary>Field number for the "root_layer_group" field.</summary>
    public const int RootLayerGroupFieldNumber = 3;
    private global::CyveZo.Protobuf.Specifics.LayerGroup rootLayerGroup_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.LayerGroup RootLayerGroup {
      get { return rootLayerGroup_; }
      set {
        // Null is accepted and clears the group; a non-null value is stored by reference.
        rootLayerGroup_ = value;
      }
    }

    /// <summary>Field number for the "is_edited" field.</summary>
    public const int IsEditedFieldNumber = 4;
    private bool isEdited_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsEdited {
      get { return isEdited_; }
      set {
        isEdited_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EditableImage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EditableImage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Width != other.Width) return false;
      if (Height != other.Height) return false;
      if (!object.Equals(RootLayerGroup, other.RootLayerGroup)) return false;
      if (IsEdited != other.IsEdited) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default fields feed the hash, which keeps it consistent with Equals for instances
      // that differ only by unset fields.
      if (Width != 0) hash ^= Width.GetHashCode();
      if (Height != 0) hash ^= Height.GetHashCode();
      if (rootLayerGroup_ != null) hash ^= RootLayerGroup.GetHashCode();
      if (IsEdited != false) hash ^= IsEdited.GetHashCode();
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
      if (Width != 0) {
        // 8 is field 1 as a varint: (1 << 3) | 0. Width 0 is the default and is not written.
        output.WriteRawTag(8);
        output.WriteUInt32(Width);
      }
      if (Height != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Height);
      }
      if (rootLayerGroup_ != null) {
        // 26 is field 3 with wire type 2: (3 << 3) | 2.
        output.WriteRawTag(26);
        output.WriteMessage(RootLayerGroup);
      }
      if (IsEdited != false) {
        // 32 is field 4 as a varint: (4 << 3) | 0. Only true is written, since false is the
        // default.
        output.WriteRawTag(32);
        output.WriteBool(IsEdited);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Width != 0) {
        // The varint length grows with the value. For example, a width of 100 takes 1 + 1 = 2
        // bytes, and a width of 1000 takes 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Width);
      }
      if (Height != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Height);
      }
      if (rootLayerGroup_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RootLayerGroup);
      }
      if (IsEdited != false) {
        // One tag byte plus a one-byte varint for true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EditableImage other) {
      if (other == null) {
        return;
      }
      // Zero widths and heights, and a false flag, never overwrite values already set, so a merge
      // cannot clear them.
      if (other.Width != 0) {
        Width = other.Width;
      }
      if (other.Height != 0) {
        Height = other.Height;
      }
      if (other.rootLayerGroup_ != null) {
        // An empty LayerGroup is created first so that the other image's layer tree is merged into
        // it rather than replacing it.
        if (rootLayerGroup_ == null) {
          RootLayerGroup = new global::CyveZo.Protobuf.Specifics.LayerGroup();
        }
        RootLayerGroup.MergeFrom(other.RootLayerGroup);
      }
      if (other.IsEdited != false) {
        IsEdited = other.IsEdited;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group, so parsing returns to the group's reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            Width = input.ReadUInt32();
            break;
          }
          case 16: {
            Height = input.ReadUInt32();
            break;
          }
          case 26: {
            if (rootLayerGroup_ == null) {
              // Repeated root-layer-group fields are merged into one instance, while repeated
              // scalars keep the last value read.
              RootLayerGroup = new global::CyveZo.Protobuf.Specifics.LayerGroup();
            }
            input.ReadMessage(RootLayerGroup);
            break;
          }
          case 32: {
            IsEdited = input.ReadBool();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
