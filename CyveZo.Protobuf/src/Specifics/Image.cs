/*
 * An image record stored as a protobuf message: a string id, two optional submessages (transfer
 * info and a name override), and a "body" oneof that holds at most one of three image kinds. The
 * fields body_ and bodyCase_ are shared state: each body setter writes both together, and each
 * body getter returns its object only when bodyCase_ names it. WriteTo and CalculateSize must
 * agree byte for byte, because each present field costs a one-byte tag plus a length-prefixed
 * payload. MergeFrom(CodedInputStream) reads those tags back and keeps any unrecognised ones in
 * _unknownFields, so they are written out again unchanged.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace CyveZo.Protobuf.Specifics {

#region Messages
/// <summary>
/// テクスチャに関するデータを格納するデータ
/// 
/// SafeGuard:
///   プロパティ(プロジェクトファイルや外出しファイルなど)で個別のファイルとして扱われるものを除く
///   プロパティ外の配列(TextureBindings)などに直接格納可能。
/// </summary>
public sealed class Image : pb::IMessage<Image> {
  /// <summary>
  /// Shared parser whose factory makes an empty Image, which parsing then fills through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<Image> _parser = new pb::MessageParser<Image>(() => new Image());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged. WriteTo emits these fields after the
  /// known ones, so they survive a read and write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>Field number for the "transfer_element_info" field.</summary>
  public const int TransferElementInfoFieldNumber = 2;
  /// <summary>
  /// Null means the field is absent: WriteTo and CalculateSize skip it, and both MergeFrom
  /// overloads create it on first use.
  /// </summary>
  private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;
  /// <summary>Field number for the "name_override" field.</summary>
  public const int NameOverrideFieldNumber = 3;
  private global::CyveZo.Protobuf.OptionalLocalizedString nameOverride_;
  /// <summary>Field number for the "asset_image" field.</summary>
  public const int AssetImageFieldNumber = 4;
  /// <summary>Field number for the "embedded_image" field.</summary>
  public const int EmbeddedImageFieldNumber = 5;
  /// <summary>Field number for the "editable_image" field.</summary>
  public const int EditableImageFieldNumber = 6;

  /// <summary>
  /// Holds the active body object, whose type is recorded by bodyCase_. The body setters and
  /// ClearBody are the only writers and always update both fields.
  /// </summary>
  private object body_;
  /// <summary>Enum of possible cases for the "body" oneof.</summary>
  public enum BodyOneofCase {
    /// <summary>
    /// None means no body is set. Each other value equals the field number of its member (4, 5, 6),
    /// so (int)bodyCase_ is that field number.
    /// </summary>
    None = 0,
    AssetImage = 4,
    EmbeddedImage = 5,
    EditableImage = 6,
  }
  private BodyOneofCase bodyCase_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Image> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 is this message's position among the message types in the file descriptor held by
    // ImageReflection.
    get { return global::CyveZo.Protobuf.Specifics.ImageReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Image() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Image(Image other) : this() {
    id_ = other.id_;
    // Submessages are cloned rather than shared, so later edits to the copy do not reach the
    // original.
    TransferElementInfo = other.transferElementInfo_ != null ? other.TransferElementInfo.Clone() : null;
    NameOverride = other.nameOverride_ != null ? other.NameOverride.Clone() : null;
    // Only the active body member is deep-copied. Assigning it through its property also sets
    // bodyCase_, and with None nothing is copied.
    switch (other.BodyCase) {
      case BodyOneofCase.AssetImage:
        AssetImage = other.AssetImage.Clone();
        break;
      case BodyOneofCase.EmbeddedImage:
        EmbeddedImage = other.EmbeddedImage.Clone();
        break;
      case BodyOneofCase.EditableImage:
        EditableImage = other.EditableImage.Clone();
        break;
    }

    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Image Clone() {
    return new Image(this);
  }

  /// <summary>"id" field.</summary>
  private string id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Id {
    get { return id_; }
    set {
      // Null is rejected. The empty string is the unset value, and WriteTo, CalculateSize and
      // MergeFrom all treat it as absent.
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  ///Material と共通
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
    get { return transferElementInfo_; }
    set {
      transferElementInfo_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.OptionalLocalizedString NameOverride {
    get { return nameOverride_; }
    set {
      nameOverride_ = value;
    }
  }

  /// <summary>関連データへの参照: プロジェクト内のアセット画像のパス</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.AssetImage AssetImage {
    // Returns null whenever another member is active or none is, even though body_ may still hold
    // an object.
    get { return bodyCase_ == BodyOneofCase.AssetImage ? (global::CyveZo.Protobuf.Specifics.AssetImage) body_ : null; }
    set {
      // Assigning replaces whichever body member was active. Assigning null sets the case to None,
      // so for example AssetImage = null also clears an active EmbeddedImage.
      body_ = value;
      bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.AssetImage;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.EmbeddedImage EmbeddedImage {
    get { return bodyCase_ == BodyOneofCase.EmbeddedImage ? (global::CyveZo.Protobuf.Specifics.EmbeddedImage) body_ : null; }
    set {
      body_ = value;
      bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.EmbeddedImage;
    }
  }

  /// <summary>モデルの一部の情報として編集可能</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.EditableImage EditableImage {
    get { return bodyCase_ == BodyOneofCase.EditableImage ? (global::CyveZo.Protobuf.Specifics.EditableImage) body_ : null; }
    set {
      body_ = value;
      bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.EditableImage;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BodyOneofCase BodyCase {
    get { return bodyCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void ClearBody() {
    // Resets both halves of the oneof together, so no getter can return a stale object afterwards.
    bodyCase_ = BodyOneofCase.None;
    body_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as Image);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Image other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Ordinal string comparison. The submessage and body comparisons below go through each type's
    // own value Equals, and null equals null.
    if (Id != other.Id) return false;
    if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
    if (!object.Equals(NameOverride, other.NameOverride)) return false;
    if (!object.Equals(AssetImage, other.AssetImage)) return false;
    if (!object.Equals(EmbeddedImage, other.EmbeddedImage)) return false;
    if (!object.Equals(EditableImage, other.EditableImage)) return false;
    if (BodyCase != other.BodyCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Empty or null fields add nothing, matching the unset rule used for serialisation. XOR makes
    // the result independent of the order of these steps.
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
    if (nameOverride_ != null) hash ^= NameOverride.GetHashCode();
    if (bodyCase_ == BodyOneofCase.AssetImage) hash ^= AssetImage.GetHashCode();
    if (bodyCase_ == BodyOneofCase.EmbeddedImage) hash ^= EmbeddedImage.GetHashCode();
    if (bodyCase_ == BodyOneofCase.EditableImage) hash ^= EditableImage.GetHashCode();
    // Folding in the case number lets two images with different active members hash differently
    // even when their payload hashes match.
    hash ^= (int) bodyCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Gives a JSON rendering for debugging output, not a wire format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Id.Length != 0) {
      // A tag is (field number << 3) | wire type, and wire type 2 means length-delimited. Field 1
      // gives 1*8+2 = 10, and fields 2 to 6 give 18, 26, 34, 42 and 50.
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (transferElementInfo_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(TransferElementInfo);
    }
    if (nameOverride_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(NameOverride);
    }
    // Only the active body member is written, so at most one of tags 34, 42 or 50 appears in the
    // output.
    if (bodyCase_ == BodyOneofCase.AssetImage) {
      output.WriteRawTag(34);
      output.WriteMessage(AssetImage);
    }
    if (bodyCase_ == BodyOneofCase.EmbeddedImage) {
      output.WriteRawTag(42);
      output.WriteMessage(EmbeddedImage);
    }
    if (bodyCase_ == BodyOneofCase.EditableImage) {
      output.WriteRawTag(50);
      output.WriteMessage(EditableImage);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Id.Length != 0) {
      // The 1 is the tag byte: every field number here is below 16, so each tag fits in one varint
      // byte. For Id "abc" this adds 1 + (1 length byte + 3 UTF-8 bytes) = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (transferElementInfo_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
    }
    if (nameOverride_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(NameOverride);
    }
    // Mirrors the checks in WriteTo. If the two methods ever disagree, length prefixes written by
    // an enclosing message would be wrong.
    if (bodyCase_ == BodyOneofCase.AssetImage) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetImage);
    }
    if (bodyCase_ == BodyOneofCase.EmbeddedImage) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(EmbeddedImage);
    }
    if (bodyCase_ == BodyOneofCase.EditableImage) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(EditableImage);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Image other) {
    // A null source is a no-op.
    if (other == null) {
      return;
    }
    // An empty Id in the source leaves this Id unchanged, because empty means unset.
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.transferElementInfo_ != null) {
      // A present submessage is merged field by field into any existing one rather than replacing
      // it.
      if (transferElementInfo_ == null) {
        transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
      }
      TransferElementInfo.MergeFrom(other.TransferElementInfo);
    }
    if (other.nameOverride_ != null) {
      if (nameOverride_ == null) {
        nameOverride_ = new global::CyveZo.Protobuf.OptionalLocalizedString();
      }
      NameOverride.MergeFrom(other.NameOverride);
    }
    // When the source's case differs from this one, the getter here returns null, so a fresh
    // member is created and set, which replaces the old body. When the cases match, the source
    // merges into the existing object.
    switch (other.BodyCase) {
      case BodyOneofCase.AssetImage:
        if (AssetImage == null) {
          AssetImage = new global::CyveZo.Protobuf.Specifics.AssetImage();
        }
        AssetImage.MergeFrom(other.AssetImage);
        break;
      case BodyOneofCase.EmbeddedImage:
        if (EmbeddedImage == null) {
          EmbeddedImage = new global::CyveZo.Protobuf.Specifics.EmbeddedImage();
        }
        EmbeddedImage.MergeFrom(other.EmbeddedImage);
        break;
      case BodyOneofCase.EditableImage:
        if (EditableImage == null) {
          EditableImage = new global::CyveZo.Protobuf.Specifics.EditableImage();
        }
        EditableImage.MergeFrom(other.EditableImage);
        break;
    }

    // Unknown fields from the source are combined with this object's own unknown fields.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any other tag is kept as-is, including a known field number sent with a different wire
          // type (field 1 as a varint has tag 8, not 10).
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // If field 1 appears more than once, the last value wins.
          Id = input.ReadString();
          break;
        }
        case 18: {
          if (transferElementInfo_ == null) {
            transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
          }
          // Repeated occurrences of field 2 merge into the same object instead of replacing it.
          input.ReadMessage(transferElementInfo_);
          break;
        }
        case 26: {
          if (nameOverride_ == null) {
            nameOverride_ = new global::CyveZo.Protobuf.OptionalLocalizedString();
          }
          input.ReadMessage(nameOverride_);
          break;
        }
        case 34: {
          // The new object is seeded from the current body only when AssetImage is already active,
          // so repeated field-4 data merges. A different body member read earlier is discarded
          // when the property assignment switches bodyCase_.
          global::CyveZo.Protobuf.Specifics.AssetImage subBuilder = new global::CyveZo.Protobuf.Specifics.AssetImage();
          if (bodyCase_ == BodyOneofCase.AssetImage) {
            subBuilder.MergeFrom(AssetImage);
          }
          input.ReadMessage(subBuilder);
          AssetImage = subBuilder;
          break;
        }
        case 42: {
          // Same rule as field 4: merge only if EmbeddedImage is already the active case,
          // otherwise replace the body.
          global::CyveZo.Protobuf.Specifics.EmbeddedImage subBuilder = new global::CyveZo.Protobuf.Specifics.EmbeddedImage();
          if (bodyCase_ == BodyOneofCase.EmbeddedImage) {
            subBuilder.MergeFrom(EmbeddedImage);
          }
          input.ReadMessage(subBuilder);
          EmbeddedImage = subBuilder;
          break;
        }
        case 50: {
          // Same rule for field 6. Whichever body tag comes last in the input decides the final
          // case.
          global::CyveZo.Protobuf.Specifics.EditableImage subBuilder = new global::CyveZo.Protobuf.Specifics.EditableImage();
          if (bodyCase_ == BodyOneofCase.EditableImage) {
            subBuilder.MergeFrom(EditableImage);
          }
          input.ReadMessage(subBuilder);
          EditableImage = subBuilder;
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
