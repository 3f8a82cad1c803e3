/*
 * Defines a protocol buffer message for a material, made of an id, optional nested info and
 * override messages, three nullable wrapper-typed overrides (object name, render queue, shader id)
 * and five string-keyed override maps. WriteTo and CalculateSize emit and measure the same fields
 * in the same order, so they must stay in step. The two MergeFrom overloads fold a second message
 * or an encoded stream into this instance: present sub-messages merge recursively, wrapper values
 * replace under a shared rule, and map entries are added. Tags the class does not recognise are
 * kept in _unknownFields and written back out, so round-trips keep them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

#region Messages
/// <summary>
/// Sealed message type that implements the protobuf message interface for itself, so it can be
/// parsed, merged, cloned, compared and serialized through Google.Protobuf APIs.
/// </summary>
public sealed class Material : pb::IMessage<Material> {
  /// <summary>
  /// Shared parser whose factory makes an empty Material for each parse; parsing then fills that
  /// instance through MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<Material> _parser = new pb::MessageParser<Material>(() => new Material());
  /// <summary>
  /// Holds fields read from input whose tags match no case in MergeFrom; it stays null until the
  /// first such field arrives.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Material> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Uses the first message type of the file descriptor exposed by MaterialReflection, so it
    // depends on Material being declared first in that file.
    get { return global::CyveZo.Protobuf.Specifics.MaterialReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Material() {
  }

  /// <summary>
  /// Deep copy: nested messages and maps are cloned so that changing the copy leaves other
  /// untouched, while strings and int? are shared or copied as values.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Material(Material other) : this() {
    id_ = other.id_;
    // A null nested message stays null in the copy, so "absent" is kept distinct from "present but
    // empty".
    sharedElementInfo_ = other.sharedElementInfo_ != null ? other.sharedElementInfo_.Clone() : null;
    transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
    // Wrapper values are assigned straight through the properties; string is immutable and int? is
    // a value, so no clone is needed.
    ObjectNameOverride = other.ObjectNameOverride;
    nameOverride_ = other.nameOverride_ != null ? other.nameOverride_.Clone() : null;
    RenderQueueOverride = other.RenderQueueOverride;
    ShaderIdOverride = other.ShaderIdOverride;
    renderModeOverride_ = other.renderModeOverride_ != null ? other.renderModeOverride_.Clone() : null;
    shaderKeywordsOverride_ = other.shaderKeywordsOverride_ != null ? other.shaderKeywordsOverride_.Clone() : null;
    // Map fields are never null, since they are created with the instance, so they are cloned
    // without a null check.
    colorOverrideParameters_ = other.colorOverrideParameters_.Clone();
    floatOverrideParameters_ = other.floatOverrideParameters_.Clone();
    matrixOverrideParameters_ = other.matrixOverrideParameters_.Clone();
    textureOverrideParameters_ = other.textureOverrideParameters_.Clone();
    vectorOverrideParameters_ = other.vectorOverrideParameters_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Material Clone() {
    return new Material(this);
  }

  public const int IdFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string, the proto3 default, so Id is never null.
  /// </summary>
  private string id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Id {
    get { return id_; }
    set {
      // Null is rejected with an exception; use "" to mean "no id".
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int SharedElementInfoFieldNumber = 2;
  private global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo sharedElementInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo SharedElementInfo {
    get { return sharedElementInfo_; }
    set {
      sharedElementInfo_ = value;
    }
  }

  public const int TransferElementInfoFieldNumber = 3;
  private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
    get { return transferElementInfo_; }
    set {
      transferElementInfo_ = value;
    }
  }

  public const int ObjectNameOverrideFieldNumber = 4;
  /// <summary>
  /// Codec for a string carried as a wrapper message; 34 is field 4 with wire type 2 (4 × 8 + 2).
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_objectNameOverride_codec = pb::FieldCodec.ForClassWrapper<string>(34);
  /// <summary>
  /// Null means the override is absent, which differs from an empty string that is present.
  /// </summary>
  private string objectNameOverride_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ObjectNameOverride {
    get { return objectNameOverride_; }
    set {
      objectNameOverride_ = value;
    }
  }

  public const int NameOverrideFieldNumber = 5;
  private global::CyveZo.Protobuf.OptionalLocalizedString nameOverride_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.OptionalLocalizedString NameOverride {
    get { return nameOverride_; }
    set {
      nameOverride_ = value;
    }
  }

  public const int RenderQueueOverrideFieldNumber = 6;
  /// <summary>
  /// Codec for an int carried as a wrapper message, tag 50 = field 6 × 8 + 2; null means absent,
  /// which differs from 0.
  /// </summary>
  private static readonly pb::FieldCodec<int?> _single_renderQueueOverride_codec = pb::FieldCodec.ForStructWrapper<int>(50);
  private int? renderQueueOverride_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int? RenderQueueOverride {
    get { return renderQueueOverride_; }
    set {
      renderQueueOverride_ = value;
    }
  }

  public const int ShaderIdOverrideFieldNumber = 7;
  private static readonly pb::FieldCodec<string> _single_shaderIdOverride_codec = pb::FieldCodec.ForClassWrapper<string>(58);
  private string shaderIdOverride_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ShaderIdOverride {
    get { return shaderIdOverride_; }
    set {
      shaderIdOverride_ = value;
    }
  }

  public const int RenderModeOverrideFieldNumber = 8;
  private global::CyveZo.Protobuf.Specifics.RenderModeOverride renderModeOverride_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.RenderModeOverride RenderModeOverride {
    get { return renderModeOverride_; }
    set {
      renderModeOverride_ = value;
    }
  }

  public const int ShaderKeywordsOverrideFieldNumber = 9;
  private global::CyveZo.Protobuf.Specifics.ShaderKeywordsOverride shaderKeywordsOverride_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Specifics.ShaderKeywordsOverride ShaderKeywordsOverride {
    get { return shaderKeywordsOverride_; }
    set {
      shaderKeywordsOverride_ = value;
    }
  }

  public const int ColorOverrideParametersFieldNumber = 10;
  /// <summary>
  /// Each map entry is encoded as a small message with the key under tag 10 and the value under tag
  /// 18; the entries themselves go under tag 82 (field 10, wire type 2). The other maps differ only
  /// in their outer tag.
  /// </summary>
  private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec _map_colorOverrideParameters_codec
      = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.NonRemovableOverride.Parser), 82);
  /// <summary>
  /// Read-only and exposed without a setter; callers change the contents in place rather than
  /// replacing the map.
  /// </summary>
  private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> colorOverrideParameters_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> ColorOverrideParameters {
    get { return colorOverrideParameters_; }
  }

  public const int FloatOverrideParametersFieldNumber = 11;
  private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec _map_floatOverrideParameters_codec
      = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.NonRemovableOverride.Parser), 90);
  private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> floatOverrideParameters_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> FloatOverrideParameters {
    get { return floatOverrideParameters_; }
  }

  public const int MatrixOverrideParametersFieldNumber = 12;
  private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec _map_matrixOverrideParameters_codec
      = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.NonRemovableOverride.Parser), 98);
  private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> matrixOverrideParameters_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> MatrixOverrideParameters {
    get { return matrixOverrideParameters_; }
  }

  public const int TextureOverrideParametersFieldNumber = 13;
  private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.TextureParameterOverride>.Codec _map_textureOverrideParameters_codec
      = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.TextureParameterOverride>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.TextureParameterOverride.Parser), 106);
  private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.TextureParameterOverride> textureOverrideParameters_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.TextureParameterOverride>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.TextureParameterOverride> TextureOverrideParameters {
    get { return textureOverrideParameters_; }
  }

  public const int VectorOverrideParametersFieldNumber = 14;
  private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec _map_vectorOverrideParameters_codec
      = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.NonRemovableOverride.Parser), 114);
  private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> vectorOverrideParameters_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> VectorOverrideParameters {
    get { return vectorOverrideParameters_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A non-Material argument becomes null through "as", so the typed overload returns false.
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
    // Strings compare by value, so two distinct instances holding "" count as equal.
    if (Id != other.Id) return false;
    if (!object.Equals(SharedElementInfo, other.SharedElementInfo)) return false;
    if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
    if (ObjectNameOverride != other.ObjectNameOverride) return false;
    if (!object.Equals(NameOverride, other.NameOverride)) return false;
    // Lifted comparison on int?: null equals only null, so an absent override differs from a
    // present 0.
    if (RenderQueueOverride != other.RenderQueueOverride) return false;
    if (ShaderIdOverride != other.ShaderIdOverride) return false;
    if (!object.Equals(RenderModeOverride, other.RenderModeOverride)) return false;
    if (!object.Equals(ShaderKeywordsOverride, other.ShaderKeywordsOverride)) return false;
    // Maps compare by their entries, not by reference.
    if (!ColorOverrideParameters.Equals(other.ColorOverrideParameters)) return false;
    if (!FloatOverrideParameters.Equals(other.FloatOverrideParameters)) return false;
    if (!MatrixOverrideParameters.Equals(other.MatrixOverrideParameters)) return false;
    if (!TextureOverrideParameters.Equals(other.TextureOverrideParameters)) return false;
    if (!VectorOverrideParameters.Equals(other.VectorOverrideParameters)) return false;
    // Unknown fields take part in equality, so two messages with the same known fields but
    // different unknown data are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Only present fields are XORed in, so equal messages produce equal hashes; an empty Id and a
    // null wrapper both contribute nothing.
    int hash = 1;
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (sharedElementInfo_ != null) hash ^= SharedElementInfo.GetHashCode();
    if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
    if (objectNameOverride_ != null) hash ^= ObjectNameOverride.GetHashCode();
    if (nameOverride_ != null) hash ^= NameOverride.GetHashCode();
    // A present 0 still passes the null check, so it adds int 0's hash, which is 0 and leaves the
    // value unchanged.
    if (renderQueueOverride_ != null) hash ^= RenderQueueOverride.GetHashCode();
    if (shaderIdOverride_ != null) hash ^= ShaderIdOverride.GetHashCode();
    if (renderModeOverride_ != null) hash ^= RenderModeOverride.GetHashCode();
    if (shaderKeywordsOverride_ != null) hash ^= ShaderKeywordsOverride.GetHashCode();
    hash ^= ColorOverrideParameters.GetHashCode();
    hash ^= FloatOverrideParameters.GetHashCode();
    hash ^= MatrixOverrideParameters.GetHashCode();
    hash ^= TextureOverrideParameters.GetHashCode();
    hash ^= VectorOverrideParameters.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces a JSON-style text meant for debugging and logs.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // An empty Id is skipped, so it reads back as "", the same value.
    if (Id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (sharedElementInfo_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(SharedElementInfo);
    }
    if (transferElementInfo_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(TransferElementInfo);
    }
    if (objectNameOverride_ != null) {
      // The wrapper codec writes its own tag and length plus an inner value, so a present "" is
      // still emitted and survives a round-trip as non-null.
      _single_objectNameOverride_codec.WriteTagAndValue(output, ObjectNameOverride);
    }
    if (nameOverride_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(NameOverride);
    }
    if (renderQueueOverride_ != null) {
      _single_renderQueueOverride_codec.WriteTagAndValue(output, RenderQueueOverride);
    }
    if (shaderIdOverride_ != null) {
      _single_shaderIdOverride_codec.WriteTagAndValue(output, ShaderIdOverride);
    }
    if (renderModeOverride_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(RenderModeOverride);
    }
    if (shaderKeywordsOverride_ != null) {
      output.WriteRawTag(74);
      output.WriteMessage(ShaderKeywordsOverride);
    }
    // Each map entry is written as its own tagged entry message; an empty map writes nothing.
    colorOverrideParameters_.WriteTo(output, _map_colorOverrideParameters_codec);
    floatOverrideParameters_.WriteTo(output, _map_floatOverrideParameters_codec);
    matrixOverrideParameters_.WriteTo(output, _map_matrixOverrideParameters_codec);
    textureOverrideParameters_.WriteTo(output, _map_textureOverrideParameters_codec);
    vectorOverrideParameters_.WriteTo(output, _map_vectorOverrideParameters_codec);
    // Unknown fields go last, after all known fields.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must add up exactly the bytes WriteTo emits, for the same fields under the same conditions.
    int size = 0;
    if (Id.Length != 0) {
      // The 1 is the tag byte: every tag here is below 128, so each fits in one varint byte.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (sharedElementInfo_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(SharedElementInfo);
    }
    if (transferElementInfo_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
    }
    if (objectNameOverride_ != null) {
      // The wrapper codec counts its tag, length and inner value itself, so no 1 is added here.
      size += _single_objectNameOverride_codec.CalculateSizeWithTag(ObjectNameOverride);
    }
    if (nameOverride_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(NameOverride);
    }
    if (renderQueueOverride_ != null) {
      size += _single_renderQueueOverride_codec.CalculateSizeWithTag(RenderQueueOverride);
    }
    if (shaderIdOverride_ != null) {
      size += _single_shaderIdOverride_codec.CalculateSizeWithTag(ShaderIdOverride);
    }
    if (renderModeOverride_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(RenderModeOverride);
    }
    if (shaderKeywordsOverride_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShaderKeywordsOverride);
    }
    size += colorOverrideParameters_.CalculateSize(_map_colorOverrideParameters_codec);
    size += floatOverrideParameters_.CalculateSize(_map_floatOverrideParameters_codec);
    size += matrixOverrideParameters_.CalculateSize(_map_matrixOverrideParameters_codec);
    size += textureOverrideParameters_.CalculateSize(_map_textureOverrideParameters_codec);
    size += vectorOverrideParameters_.CalculateSize(_map_vectorOverrideParameters_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Material other) {
    // Merging from null leaves this instance unchanged.
    if (other == null) {
      return;
    }
    // An empty incoming Id does not overwrite a set one, so merging cannot clear Id.
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.sharedElementInfo_ != null) {
      if (sharedElementInfo_ == null) {
        SharedElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo();
      }
      // A present nested message is merged field by field into the existing one, created first if
      // missing, instead of being replaced.
      SharedElementInfo.MergeFrom(other.SharedElementInfo);
    }
    if (other.transferElementInfo_ != null) {
      if (transferElementInfo_ == null) {
        TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
      }
      TransferElementInfo.MergeFrom(other.TransferElementInfo);
    }
    if (other.objectNameOverride_ != null) {
      // Replaces only when this side is absent or the incoming string is non-empty: merging ""
      // into "a" keeps "a", but merging "" into null gives "".
      if (objectNameOverride_ == null || other.ObjectNameOverride != "") {
        ObjectNameOverride = other.ObjectNameOverride;
      }
    }
    if (other.nameOverride_ != null) {
      if (nameOverride_ == null) {
        NameOverride = new global::CyveZo.Protobuf.OptionalLocalizedString();
      }
      NameOverride.MergeFrom(other.NameOverride);
    }
    if (other.renderQueueOverride_ != null) {
      // Same rule for the int: merging 0 into 5 keeps 5, while merging 0 into null gives 0 and
      // marks the override present.
      if (renderQueueOverride_ == null || other.RenderQueueOverride != 0) {
        RenderQueueOverride = other.RenderQueueOverride;
      }
    }
    if (other.shaderIdOverride_ != null) {
      if (shaderIdOverride_ == null || other.ShaderIdOverride != "") {
        ShaderIdOverride = other.ShaderIdOverride;
      }
    }
    if (other.renderModeOverride_ != null) {
      if (renderModeOverride_ == null) {
        RenderModeOverride = new global::CyveZo.Protobuf.Specifics.RenderModeOverride();
      }
      RenderModeOverride.MergeFrom(other.RenderModeOverride);
    }
    if (other.shaderKeywordsOverride_ != null) {
      if (shaderKeywordsOverride_ == null) {
        ShaderKeywordsOverride = new global::CyveZo.Protobuf.Specifics.ShaderKeywordsOverride();
      }
      ShaderKeywordsOverride.MergeFrom(other.ShaderKeywordsOverride);
    }
    // Incoming map entries are added, and a key already present takes the incoming value.
    colorOverrideParameters_.MergeFrom(other.colorOverrideParameters_);
    floatOverrideParameters_.MergeFrom(other.floatOverrideParameters_);
    matrixOverrideParameters_.MergeFrom(other.matrixOverrideParameters_);
    textureOverrideParameters_.MergeFrom(other.textureOverrideParameters_);
    vectorOverrideParameters_.MergeFrom(other.vectorOverrideParameters_);
    // Unknown fields from both sides are combined, so none are dropped.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not matched below, including a known field sent with an unexpected wire type,
          // is stored as an unknown field rather than rejected.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // If Id appears more than once, the last value read wins.
          Id = input.ReadString();
          break;
        }
        case 18: {
          if (sharedElementInfo_ == null) {
            SharedElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo();
          }
          // A message field that appears more than once is merged into the same instance rather
          // than replaced.
          input.ReadMessage(SharedElementInfo);
          break;
        }
        case 26: {
          if (transferElementInfo_ == null) {
            TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
          }
          input.ReadMessage(TransferElementInfo);
          break;
        }
        case 34: {
          string value = _single_objectNameOverride_codec.Read(input);
          // Same rule as MergeFrom(Material): a later empty value does not overwrite an earlier
          // non-empty one.
          if (objectNameOverride_ == null || value != "") {
            ObjectNameOverride = value;
          }
          break;
        }
        case 42: {
          if (nameOverride_ == null) {
            NameOverride = new global::CyveZo.Protobuf.OptionalLocalizedString();
          }
          input.ReadMessage(NameOverride);
          break;
        }
        case 50: {
          int? value = _single_renderQueueOverride_codec.Read(input);
          // A later 0 keeps an earlier non-zero value, but sets the field when it was still null.
          if (renderQueueOverride_ == null || value != 0) {
            RenderQueueOverride = value;
          }
          break;
        }
        case 58: {
          string value = _single_shaderIdOverride_codec.Read(input);
          if (shaderIdOverride_ == null || value != "") {
            ShaderIdOverride = value;
          }
          break;
        }
        case 66: {
          if (renderModeOverride_ == null) {
            RenderModeOverride = new global::CyveZo.Protobuf.Specifics.RenderModeOverride();
          }
          input.ReadMessage(RenderModeOverride);
          break;
        }
        case 74: {
          if (shaderKeywordsOverride_ == null) {
            ShaderKeywordsOverride = new global::CyveZo.Protobuf.Specifics.ShaderKeywordsOverride();
          }
          input.ReadMessage(ShaderKeywordsOverride);
          break;
        }
        case 82: {
          // Each occurrence of this tag carries a single entry, so the loop sees one per map key;
          // a repeated key takes the later value.
          colorOverrideParameters_.AddEntriesFrom(input, _map_colorOverrideParameters_codec);
          break;
        }
        case 90: {
          floatOverrideParameters_.AddEntriesFrom(input, _map_floatOverrideParameters_codec);
          break;
        }
        case 98: {
          matrixOverrideParameters_.AddEntriesFrom(input, _map_matrixOverrideParameters_codec);
          break;
        }
        case 106: {
          textureOverrideParameters_.AddEntriesFrom(input, _map_textureOverrideParameters_codec);
          break;
        }
        case 114: {
          vectorOverrideParameters_.AddEntriesFrom(input, _map_vectorOverrideParameters_codec);
          break;
        }
      }
    }
  }

}
#endregion

}
#endregion
