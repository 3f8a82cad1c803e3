/*
 * Defines the Part message and its file descriptor. PartReflection builds the descriptor once in
 * its static constructor, and Part.Descriptor reads the first message type from it. Part carries
 * header, name, mesh, material, skeleton, attachment and key fields, and implements the protobuf
 * message contract: cloning, value equality, hashing, serialization, size calculation and merging.
 * WriteTo and CalculateSize must check the same fields under the same conditions, because the size
 * is used as the length prefix when a Part is nested. Parsing goes through Parser into
 * MergeFrom(CodedInputStream), which keeps unrecognized fields so that WriteTo can write them out
 * again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {
public static class PartReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, before the first read of Descriptor. Reading each imported file's Descriptor in the
  /// array below builds those files first, and that array must match the files this descriptor
  /// imports.
  /// </summary>
  static PartReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
      "ChZhc3NldHMvcGFydC9wYXJ0LnByb3RvEgp2cm9pZF9jb3JlGh5nb29nbGUv",
      "cHJvdG9idWYvd3JhcHBlcnMucHJvdG8aE2Fzc2V0cy9oZWFkZXIucHJvdG8a",
      "IXByaW1pdGl2ZXMvbG9jYWxpemVkX3N0cmluZy5wcm90bxoccHJpbWl0aXZl",
      "cy9wYXJ0X29yaWdpbi5wcm90byLTBAoEUGFydBItCgxhc3NldF9oZWFkZXIY",
      "ASABKAsyFy52cm9pZF9jb3JlLkFzc2V0SGVhZGVyEikKBG5hbWUYAiABKAsy",
      "Gy52cm9pZF9jb3JlLkxvY2FsaXplZFN0cmluZxIkChxwYXJ0X2dyb3VwX2Nv",
      "bXBhdGliaWxpdHlfaWRzGAMgAygJEhcKD3BhcnRfY2F0ZWdvcmllcxgEIAMo",
      "CRIPCgdtZXNoX2lkGAUgASgJEjcKDG1hdGVyaWFsX2lkcxgGIAMoCzIhLnZy",
      "b2lkX2NvcmUuUGFydC5NYXRlcmlhbElkc0VudHJ5Eh8KF2FkZGl0aW9uYWxf",
      "c2tlbGV0b25faWRzGAcgAygJEhYKDmF0dGFjaG1lbnRfaWRzGAggAygJEiAK",
      "GGJsZW5kX3NoYXBlX3ZhbHVlX3NldF9pZBgJIAEoCRI3ChFtZXNoX292ZXJy",
      "aWRlX2tleRgKIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIv",
      "CgltZXJnZV9rZXkYCyABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFs",
      "dWUSMQoLb2JqZWN0X25hbWUYDCABKAsyHC5nb29nbGUucHJvdG9idWYuU3Ry",
      "aW5nVmFsdWUSPAoUb3JpZ2luYWxfcGFydF9vcmlnaW4YDSABKAsyHi52cm9p",
      "ZF9jb3JlLk9wdGlvbmFsUGFydE9yaWdpbhoyChBNYXRlcmlhbElkc0VudHJ5",
      "EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoCToCOAFCFaoCElZSb2lkQ29y",
      "ZS5Qcm90b2J1ZmIGcHJvdG8z"));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.PartOriginReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Part), global::CyveZo.Protobuf.Part.Parser, new[]{ "AssetHeader", "Name", "PartGroupCompatibilityIds", "PartCategories", "MeshId", "MaterialIds", "AdditionalSkeletonIds", "AttachmentIds", "BlendShapeValueSetId", "MeshOverrideKey", "MergeKey", "ObjectName", "OriginalPartOrigin" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
        }));
  }
  #endregion

}
#region Messages
public sealed class Part : pb::IMessage<Part> {
  /// <summary>
  /// Each parse starts from a fresh, empty Part that the parser fills through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<Part> _parser = new pb::MessageParser<Part>(() => new Part());
  /// <summary>
  /// Holds fields whose tags this class doesn't recognize. It stays null until one is read, and
  /// Equals, GetHashCode, WriteTo and the copy constructor all include it, so such fields survive a
  /// round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Part> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Part is the first message type declared in the file descriptor, so index 0 picks it.
    get { return global::CyveZo.Protobuf.PartReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Part() {
  }

  /// <summary>
  /// Submessages are cloned only when set, so null stays null. Repeated and map fields get their
  /// own cloned collections, so later edits to one Part don't show in the other. Strings are
  /// immutable and are assigned directly.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Part(Part other) : this() {
    AssetHeader = other.assetHeader_ != null ? other.AssetHeader.Clone() : null;
    Name = other.name_ != null ? other.Name.Clone() : null;
    partGroupCompatibilityIds_ = other.partGroupCompatibilityIds_.Clone();
    partCategories_ = other.partCategories_.Clone();
    meshId_ = other.meshId_;
    materialIds_ = other.materialIds_.Clone();
    additionalSkeletonIds_ = other.additionalSkeletonIds_.Clone();
    attachmentIds_ = other.attachmentIds_.Clone();
    blendShapeValueSetId_ = other.blendShapeValueSetId_;
    // Wrapper-typed fields are held as plain strings, with null meaning absent, so direct
    // assignment carries their presence as well.
    MeshOverrideKey = other.MeshOverrideKey;
    MergeKey = other.MergeKey;
    ObjectName = other.ObjectName;
    OriginalPartOrigin = other.originalPartOrigin_ != null ? other.OriginalPartOrigin.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Part Clone() {
    return new Part(this);
  }

  public const int AssetHeaderFieldNumber = 1;
  private global::CyveZo.Protobuf.AssetHeader assetHeader_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.AssetHeader AssetHeader {
    get { return assetHeader_; }
    set {
      assetHeader_ = value;
    }
  }

  public const int NameFieldNumber = 2;
  private global::CyveZo.Protobuf.LocalizedString name_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.LocalizedString Name {
    get { return name_; }
    set {
      name_ = value;
    }
  }

  public const int PartGroupCompatibilityIdsFieldNumber = 3;
  /// <summary>
  /// Tag 26 is (3 &lt;&lt; 3) | 2, which is field 3 with the length-delimited wire type. Every
  /// string, message and map tag in this class follows the same rule: 42 for MeshId is (5 &lt;&lt;
  /// 3) | 2, and 106 for OriginalPartOrigin is (13 &lt;&lt; 3) | 2.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_partGroupCompatibilityIds_codec
      = pb::FieldCodec.ForString(26);
  private readonly pbc::RepeatedField<string> partGroupCompatibilityIds_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> PartGroupCompatibilityIds {
    get { return partGroupCompatibilityIds_; }
  }

  public const int PartCategoriesFieldNumber = 4;
  private static readonly pb::FieldCodec<string> _repeated_partCategories_codec
      = pb::FieldCodec.ForString(34);
  private readonly pbc::RepeatedField<string> partCategories_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> PartCategories {
    get { return partCategories_; }
  }

  public const int MeshIdFieldNumber = 5;
  /// <summary>
  /// Plain proto3 string: the empty string is the default and counts as unset, so WriteTo and
  /// CalculateSize skip it. The setter throws on null instead of storing it.
  /// </summary>
  private string meshId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MeshId {
    get { return meshId_; }
    set {
      meshId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int MaterialIdsFieldNumber = 6;
  /// <summary>
  /// Each map entry is written as its own length-delimited record under tag 50 (field 6), with the
  /// key under tag 10 and the value under tag 18 inside that record.
  /// </summary>
  private static readonly pbc::MapField<string, string>.Codec _map_materialIds_codec
      = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForString(18), 50);
  /// <summary>
  /// When the same key appears more than once during parsing or merging, the later value replaces
  /// the earlier one.
  /// </summary>
  private readonly pbc::MapField<string, string> materialIds_ = new pbc::MapField<string, string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<string, string> MaterialIds {
    get { return materialIds_; }
  }

  public const int AdditionalSkeletonIdsFieldNumber = 7;
  private static readonly pb::FieldCodec<string> _repeated_additionalSkeletonIds_codec
      = pb::FieldCodec.ForString(58);
  private readonly pbc::RepeatedField<string> additionalSkeletonIds_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> AdditionalSkeletonIds {
    get { return additionalSkeletonIds_; }
  }

  public const int AttachmentIdsFieldNumber = 8;
  private static readonly pb::FieldCodec<string> _repeated_attachmentIds_codec
      = pb::FieldCodec.ForString(66);
  private readonly pbc::RepeatedField<string> attachmentIds_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> AttachmentIds {
    get { return attachmentIds_; }
  }

  public const int BlendShapeValueSetIdFieldNumber = 9;
  /// <summary>
  /// Same default rules as MeshId: empty means unset, and null is rejected by the setter.
  /// </summary>
  private string blendShapeValueSetId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BlendShapeValueSetId {
    get { return blendShapeValueSetId_; }
    set {
      blendShapeValueSetId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int MeshOverrideKeyFieldNumber = 10;
  /// <summary>
  /// String carried in a google.protobuf StringValue wrapper. Unlike MeshId, null means absent, and
  /// an empty string is a present value that is still written, so a caller can tell "not set" from
  /// "set to empty".
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_meshOverrideKey_codec = pb::FieldCodec.ForClassWrapper<string>(82);
  private string meshOverrideKey_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MeshOverrideKey {
    get { return meshOverrideKey_; }
    set {
      // Null is accepted here and clears the field back to absent.
      meshOverrideKey_ = value;
    }
  }

  public const int MergeKeyFieldNumber = 11;
  private static readonly pb::FieldCodec<string> _single_mergeKey_codec = pb::FieldCodec.ForClassWrapper<string>(90);
  private string mergeKey_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MergeKey {
    get { return mergeKey_; }
    set {
      mergeKey_ = value;
    }
  }

  public const int ObjectNameFieldNumber = 12;
  private static readonly pb::FieldCodec<string> _single_objectName_codec = pb::FieldCodec.ForClassWrapper<string>(98);
  private string objectName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ObjectName {
    get { return objectName_; }
    set {
      objectName_ = value;
    }
  }

  public const int OriginalPartOriginFieldNumber = 13;
  private global::CyveZo.Protobuf.OptionalPartOrigin originalPartOrigin_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.OptionalPartOrigin OriginalPartOrigin {
    get { return originalPartOrigin_; }
    set {
      originalPartOrigin_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A non-Part argument becomes null through the as cast, so the comparison returns false.
    return Equals(other as Part);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Part other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
    if (!object.Equals(Name, other.Name)) return false;
    if(!partGroupCompatibilityIds_.Equals(other.partGroupCompatibilityIds_)) return false;
    if(!partCategories_.Equals(other.partCategories_)) return false;
    if (MeshId != other.MeshId) return false;
    if (!MaterialIds.Equals(other.MaterialIds)) return false;
    if(!additionalSkeletonIds_.Equals(other.additionalSkeletonIds_)) return false;
    if(!attachmentIds_.Equals(other.attachmentIds_)) return false;
    if (BlendShapeValueSetId != other.BlendShapeValueSetId) return false;
    if (MeshOverrideKey != other.MeshOverrideKey) return false;
    if (MergeKey != other.MergeKey) return false;
    if (ObjectName != other.ObjectName) return false;
    if (!object.Equals(OriginalPartOrigin, other.OriginalPartOrigin)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each field that is set. Null submessages, null wrappers
    // and empty plain strings add nothing, which keeps Parts that are equal under Equals at the
    // same hash.
    int hash = 1;
    if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
    if (name_ != null) hash ^= Name.GetHashCode();
    hash ^= partGroupCompatibilityIds_.GetHashCode();
    hash ^= partCategories_.GetHashCode();
    if (MeshId.Length != 0) hash ^= MeshId.GetHashCode();
    hash ^= MaterialIds.GetHashCode();
    hash ^= additionalSkeletonIds_.GetHashCode();
    hash ^= attachmentIds_.GetHashCode();
    if (BlendShapeValueSetId.Length != 0) hash ^= BlendShapeValueSetId.GetHashCode();
    if (meshOverrideKey_ != null) hash ^= MeshOverrideKey.GetHashCode();
    if (mergeKey_ != null) hash ^= MergeKey.GetHashCode();
    if (objectName_ != null) hash ^= ObjectName.GetHashCode();
    if (originalPartOrigin_ != null) hash ^= OriginalPartOrigin.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Returns JSON-formatted text meant for debugging output.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (assetHeader_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(AssetHeader);
    }
    if (name_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Name);
    }
    partGroupCompatibilityIds_.WriteTo(output, _repeated_partGroupCompatibilityIds_codec);
    partCategories_.WriteTo(output, _repeated_partCategories_codec);
    if (MeshId.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(MeshId);
    }
    materialIds_.WriteTo(output, _map_materialIds_codec);
    additionalSkeletonIds_.WriteTo(output, _repeated_additionalSkeletonIds_codec);
    attachmentIds_.WriteTo(output, _repeated_attachmentIds_codec);
    if (BlendShapeValueSetId.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(BlendShapeValueSetId);
    }
    if (meshOverrideKey_ != null) {
      // The wrapper codec writes tag 82 followed by a nested StringValue message holding the
      // string.
      _single_meshOverrideKey_codec.WriteTagAndValue(output, MeshOverrideKey);
    }
    if (mergeKey_ != null) {
      _single_mergeKey_codec.WriteTagAndValue(output, MergeKey);
    }
    if (objectName_ != null) {
      _single_objectName_codec.WriteTagAndValue(output, ObjectName);
    }
    if (originalPartOrigin_ != null) {
      output.WriteRawTag(106);
      output.WriteMessage(OriginalPartOrigin);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (assetHeader_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
    }
    if (name_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
    }
    size += partGroupCompatibilityIds_.CalculateSize(_repeated_partGroupCompatibilityIds_codec);
    size += partCategories_.CalculateSize(_repeated_partCategories_codec);
    if (MeshId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(MeshId);
    }
    size += materialIds_.CalculateSize(_map_materialIds_codec);
    size += additionalSkeletonIds_.CalculateSize(_repeated_additionalSkeletonIds_codec);
    size += attachmentIds_.CalculateSize(_repeated_attachmentIds_codec);
    if (BlendShapeValueSetId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BlendShapeValueSetId);
    }
    if (meshOverrideKey_ != null) {
      size += _single_meshOverrideKey_codec.CalculateSizeWithTag(MeshOverrideKey);
    }
    if (mergeKey_ != null) {
      size += _single_mergeKey_codec.CalculateSizeWithTag(MergeKey);
    }
    if (objectName_ != null) {
      size += _single_objectName_codec.CalculateSizeWithTag(ObjectName);
    }
    if (originalPartOrigin_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(OriginalPartOrigin);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Part other) {
    if (other == null) {
      return;
    }
    if (other.assetHeader_ != null) {
      if (assetHeader_ == null) {
        AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
      }
      AssetHeader.MergeFrom(other.AssetHeader);
    }
    if (other.name_ != null) {
      if (name_ == null) {
        Name = new global::CyveZo.Protobuf.LocalizedString();
      }
      Name.MergeFrom(other.Name);
    }
    partGroupCompatibilityIds_.Add(other.partGroupCompatibilityIds_);
    partCategories_.Add(other.partCategories_);
    if (other.MeshId.Length != 0) {
      MeshId = other.MeshId;
    }
    materialIds_.MergeFrom(other.materialIds_);
    additionalSkeletonIds_.Add(other.additionalSkeletonIds_);
    attachmentIds_.Add(other.attachmentIds_);
    if (other.BlendShapeValueSetId.Length != 0) {
      BlendShapeValueSetId = other.BlendShapeValueSetId;
    }
    if (other.meshOverrideKey_ != null) {
      // A present value in other replaces ours unless it is empty and ours is already present. So
      // other's "" turns a null key into "" but leaves an existing "x" unchanged.
      if (meshOverrideKey_ == null || other.MeshOverrideKey != "") {
        MeshOverrideKey = other.MeshOverrideKey;
      }
    }
    if (other.mergeKey_ != null) {
      if (mergeKey_ == null || other.MergeKey != "") {
        MergeKey = other.MergeKey;
      }
    }
    if (other.objectName_ != null) {
      if (objectName_ == null || other.ObjectName != "") {
        ObjectName = other.ObjectName;
      }
    }
    if (other.originalPartOrigin_ != null) {
      if (originalPartOrigin_ == null) {
        OriginalPartOrigin = new global::CyveZo.Protobuf.OptionalPartOrigin();
      }
      OriginalPartOrigin.MergeFrom(other.OriginalPartOrigin);
    }
    // Unknown fields from both Parts are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          if (assetHeader_ == null) {
            AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
          }
          // Reads the length-prefixed bytes into the existing AssetHeader, so repeated occurrences
          // merge instead of replacing it.
          input.ReadMessage(AssetHeader);
          break;
        }
        case 18: {
          if (name_ == null) {
            Name = new global::CyveZo.Protobuf.LocalizedString();
          }
          input.ReadMessage(Name);
          break;
        }
        case 26: {
          partGroupCompatibilityIds_.AddEntriesFrom(input, _repeated_partGroupCompatibilityIds_codec);
          break;
        }
        case 34: {
          partCategories_.AddEntriesFrom(input, _repeated_partCategories_codec);
          break;
        }
        case 42: {
          MeshId = input.ReadString();
          break;
        }
        case 50: {
          materialIds_.AddEntriesFrom(input, _map_materialIds_codec);
          break;
        }
        case 58: {
          additionalSkeletonIds_.AddEntriesFrom(input, _repeated_additionalSkeletonIds_codec);
          break;
        }
        case 66: {
          attachmentIds_.AddEntriesFrom(input, _repeated_attachmentIds_codec);
          break;
        }
        case 74: {
          BlendShapeValueSetId = input.ReadString();
          break;
        }
        case 82: {
          string value = _single_meshOverrideKey_codec.Read(input);
          // Same presence rule as MergeFrom(Part): an empty value read from input doesn't
          // overwrite a key that is already present.
          if (meshOverrideKey_ == null || value != "") {
            MeshOverrideKey = value;
          }
          break;
        }
        case 90: {
          string value = _single_mergeKey_codec.Read(input);
          if (mergeKey_ == null || value != "") {
            MergeKey = value;
          }
          break;
        }
        case 98: {
          string value = _single_objectName_codec.Read(input);
          if (objectName_ == null || value != "") {
            ObjectName = value;
          }
          break;
        }
        case 106: {
          if (originalPartOrigin_ == null) {
            OriginalPartOrigin = new global::CyveZo.Protobuf.OptionalPartOrigin();
          }
          input.ReadMessage(OriginalPartOrigin);
          break;
        }
      }
    }
  }

}
#endregion

}

#endregion Designer generated code
