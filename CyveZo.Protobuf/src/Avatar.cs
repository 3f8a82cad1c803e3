/*
 * Defines the Avatar protocol buffer message and the static class that builds its file descriptor
 * from embedded bytes, linked to the header and transform descriptors. Avatar holds an optional
 * AssetHeader, a string-to-string map, a string-to-Transform map and a list of strings.
 * MergeFrom(CodedInputStream) fills them from the wire, and WriteTo emits them in field-number
 * order. CalculateSize must return exactly the number of bytes WriteTo produces, because the
 * library uses it for length prefixes. Input with unrecognised tags is kept in _unknownFields and
 * written back out, so it survives a round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/avatar/avatar.proto</summary>
  public static partial class AvatarReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/avatar/avatar.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set once by the static constructor, which C# runs before any static member is first used, so
    /// the Descriptor getter never sees it unset.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static AvatarReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chphc3NldHMvYXZhdGFyL2F2YXRhci5wcm90bxIKdnJvaWRfY29yZRoTYXNz",
            "ZXRzL2hlYWRlci5wcm90bxoacHJpbWl0aXZlcy90cmFuc2Zvcm0ucHJvdG8i",
            "4wIKBkF2YXRhchItCgxhc3NldF9oZWFkZXIYASABKAsyFy52cm9pZF9jb3Jl",
            "LkFzc2V0SGVhZGVyEjwKDmh1bWFuX2JvbmVfbWFwGAIgAygLMiQudnJvaWRf",
            "Y29yZS5BdmF0YXIuSHVtYW5Cb25lTWFwRW50cnkSQgoRc2tlbGV0b25fYm9u",
            "ZV9tYXAYAyADKAsyJy52cm9pZF9jb3JlLkF2YXRhci5Ta2VsZXRvbkJvbmVN",
            "YXBFbnRyeRIkChxodW1hbl9ib25lX3RfcG9zZV9yZXNldF9tYXNrGAQgAygJ",
            "GjMKEUh1bWFuQm9uZU1hcEVudHJ5EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgC",
            "IAEoCToCOAEaTQoUU2tlbGV0b25Cb25lTWFwRW50cnkSCwoDa2V5GAEgASgJ",
            "EiQKBXZhbHVlGAIgASgLMhUudnJvaWRfY29yZS5UcmFuc2Zvcm06AjgBQhKq",
            "Ag9DeXZlWm8uUHJvdG9idWZiBnByb3RvMw=="));
      // The property names must follow the fields' declaration order. The two null nested entries
      // bind no class to the nested message types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.TransformReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Avatar), global::CyveZo.Protobuf.Avatar.Parser, new[]{ "AssetHeader", "HumanBoneMap", "SkeletonBoneMap", "HumanBoneTPoseResetMask" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, })
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Avatar : pb::IMessage<Avatar>
  {
    private static readonly pb::MessageParser<Avatar> _parser = new pb::MessageParser<Avatar>(() => new Avatar());
    /// <summary>
    /// Stays null until input with an unrecognised tag is read or merged. Each method below checks
    /// for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Avatar> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.AvatarReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Avatar() {
      // OnConstruction is a partial method; with no implementation the call is dropped, so every
      // field keeps its initializer.
      OnConstruction();
    }

    partial void OnConstruction();

    /// <summary>
    /// Calls this() first, then replaces each collection with a Clone, so adding or removing
    /// entries in the copy leaves other's collections unchanged. A null header stays null instead
    /// of becoming an empty message that WriteTo would emit as present.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Avatar(Avatar other) : this() {
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      humanBoneMap_ = other.humanBoneMap_.Clone();
      skeletonBoneMap_ = other.skeletonBoneMap_.Clone();
      humanBoneTPoseResetMask_ = other.humanBoneTPoseResetMask_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Avatar Clone() {
      return new Avatar(this);
    }

    /// <summary>Field number for the "asset_header" field.</summary>
    public const int AssetHeaderFieldNumber = 1;
    /// <summary>
    /// Null means field 1 is absent. The methods below test this field rather than the property.
    /// </summary>
    private global::CyveZo.Protobuf.AssetHeader assetHeader_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.AssetHeader AssetHeader {
      get { return assetHeader_; }
      set {
        assetHeader_ = value;
      }
    }

    /// <summary>Field number for the "human_bone_map" field.</summary>
    public const int HumanBoneMapFieldNumber = 2;
    /// <summary>
    /// Each map entry is a length-delimited submessage with its key under tag 10 and its value
    /// under tag 18. The whole entry goes under outer tag 18, which is field 2 with wire type 2 (2
    /// &lt;&lt; 3 | 2). A key or value missing from an entry reads as the empty string.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_humanBoneMap_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForString(18, ""), 18);
    private readonly pbc::MapField<string, string> humanBoneMap_ = new pbc::MapField<string, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, string> HumanBoneMap {
      get { return humanBoneMap_; }
    }

    /// <summary>Field number for the "skeleton_bone_map" field.</summary>
    public const int SkeletonBoneMapFieldNumber = 3;
    /// <summary>
    /// Same entry layout as the human bone map, but values are parsed with Transform.Parser and
    /// each entry goes under outer tag 26 (3 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Transform>.Codec _map_skeletonBoneMap_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.Transform>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Transform.Parser), 26);
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.Transform> skeletonBoneMap_ = new pbc::MapField<string, global::CyveZo.Protobuf.Transform>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::CyveZo.Protobuf.Transform> SkeletonBoneMap {
      get { return skeletonBoneMap_; }
    }

    /// <summary>Field number for the "human_bone_t_pose_reset_mask" field.</summary>
    public const int HumanBoneTPoseResetMaskFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2 (4 &lt;&lt; 3 | 2). Each string is written as its own
    /// tagged, length-prefixed element.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_humanBoneTPoseResetMask_codec
        = pb::FieldCodec.ForString(34);
    private readonly pbc::RepeatedField<string> humanBoneTPoseResetMask_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> HumanBoneTPoseResetMask {
      get { return humanBoneTPoseResetMask_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Avatar);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Avatar other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles a null header on either side. The maps compare entry by entry
      // regardless of order, and the list compares element by element in order.
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (!HumanBoneMap.Equals(other.HumanBoneMap)) return false;
      if (!SkeletonBoneMap.Equals(other.SkeletonBoneMap)) return false;
      if(!humanBoneTPoseResetMask_.Equals(other.humanBoneTPoseResetMask_)) return false;
      // Unknown fields count too, so two messages with equal known fields still differ if only one
      // carried unrecognised data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Parts are folded in with XOR, so field order does not matter. A null header or null
      // unknown set adds nothing.
      int hash = 1;
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      hash ^= HumanBoneMap.GetHashCode();
      hash ^= SkeletonBoneMap.GetHashCode();
      hash ^= humanBoneTPoseResetMask_.GetHashCode();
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
      // The header is written only when set: raw tag 10 (field 1, wire type 2), then WriteMessage
      // adds the length prefix and body.
      if (assetHeader_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(AssetHeader);
      }
      // Empty maps and lists write nothing, so a default Avatar serialises to zero bytes.
      humanBoneMap_.WriteTo(output, _map_humanBoneMap_codec);
      skeletonBoneMap_.WriteTo(output, _map_skeletonBoneMap_codec);
      humanBoneTPoseResetMask_.WriteTo(output, _repeated_humanBoneTPoseResetMask_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (assetHeader_ != null) {
        // The 1 is the single byte of tag 10, and ComputeMessageSize adds the length prefix and
        // body. Example: a header with a 5-byte body adds 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
      }
      size += humanBoneMap_.CalculateSize(_map_humanBoneMap_codec);
      size += skeletonBoneMap_.CalculateSize(_map_skeletonBoneMap_codec);
      size += humanBoneTPoseResetMask_.CalculateSize(_repeated_humanBoneTPoseResetMask_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Avatar other) {
      if (other == null) {
        return;
      }
      // The header is merged into the existing one rather than replaced. A fresh one is created
      // only when this side has none, so other's header object is never stored here.
      if (other.assetHeader_ != null) {
        if (assetHeader_ == null) {
          AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      // Map entries from other overwrite entries with the same key, and keys found only here stay.
      // The list instead appends other's strings, keeping duplicates.
      humanBoneMap_.MergeFrom(other.humanBoneMap_);
      skeletonBoneMap_.MergeFrom(other.skeletonBoneMap_);
      humanBoneTPoseResetMask_.Add(other.humanBoneTPoseResetMask_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input. A tag whose low three bits are 4 closes a group, so
      // parsing stops and leaves that tag to the enclosing reader.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // Tags are matched whole, field and wire type together. A known field number sent with
      // another wire type falls to default and is kept as unknown.
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Repeated occurrences of field 1 merge into the same header.
          case 10: {
            if (assetHeader_ == null) {
              AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(AssetHeader);
            break;
          }
          case 18: {
            // Each tag carries one entry; a later entry with an existing key replaces the earlier
            // value.
            humanBoneMap_.AddEntriesFrom(input, _map_humanBoneMap_codec);
            break;
          }
          case 26: {
            skeletonBoneMap_.AddEntriesFrom(input, _map_skeletonBoneMap_codec);
            break;
          }
          case 34: {
            humanBoneTPoseResetMask_.AddEntriesFrom(input, _repeated_humanBoneTPoseResetMask_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
