/*
 * Models a bone-transform pose set as two protobuf messages and reads and writes them in the
 * protobuf binary wire format. BoneTransformPoseDifference is a string-keyed map of
 * TransformDifference values. BoneTransformPoseSet holds an asset header, an initial pose and a
 * string-keyed map of those differences. The reflection holder builds its descriptor on top of
 * three imported descriptors, which are resolved first by reading their own Descriptor properties.
 * Maps travel as repeated key/value entry records. Nested message fields start as null and are
 * created on demand during merges and reads. Unrecognized tags are kept for round trips.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/bone_transform_pose_set/bone_transform_pose_set.proto</summary>
  public static partial class BoneTransformPoseSetReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/bone_transform_pose_set/bone_transform_pose_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor set once by the static constructor, which always runs before this
      // getter.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only in the static constructor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, on first use; reading the three dependency descriptors inside it also forces
    /// those holders to initialize.
    /// </summary>
    static BoneTransformPoseSetReflection() {
      // The concatenated base64 pieces hold this schema's serialized descriptor, including the
      // names of the schemas it imports.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cjxhc3NldHMvYm9uZV90cmFuc2Zvcm1fcG9zZV9zZXQvYm9uZV90cmFuc2Zv",
            "cm1fcG9zZV9zZXQucHJvdG8SCnZyb2lkX2NvcmUaE2Fzc2V0cy9oZWFkZXIu",
            "cHJvdG8aOGFzc2V0cy9ib25lX3RyYW5zZm9ybV9wb3NlX3NldC9ib25lX3Ry",
            "YW5zZm9ybV9wb3NlLnByb3RvGiVwcmltaXRpdmVzL3RyYW5zZm9ybV9kaWZm",
            "ZXJlbmNlLnByb3RvIuoBChtCb25lVHJhbnNmb3JtUG9zZURpZmZlcmVuY2US",
            "aQoaYm9uZV90cmFuc2Zvcm1fZGlmZmVyZW5jZXMYASADKAsyRS52cm9pZF9j",
            "b3JlLkJvbmVUcmFuc2Zvcm1Qb3NlRGlmZmVyZW5jZS5Cb25lVHJhbnNmb3Jt",
            "RGlmZmVyZW5jZXNFbnRyeRpgCh1Cb25lVHJhbnNmb3JtRGlmZmVyZW5jZXNF",
            "bnRyeRILCgNrZXkYASABKAkSLgoFdmFsdWUYAiABKAsyHy52cm9pZF9jb3Jl",
            "LlRyYW5zZm9ybURpZmZlcmVuY2U6AjgBItUCChRCb25lVHJhbnNmb3JtUG9z",
            "ZVNldBItCgxhc3NldF9oZWFkZXIYASABKAsyFy52cm9pZF9jb3JlLkFzc2V0",
            "SGVhZGVyEjMKDGluaXRpYWxfcG9zZRgCIAEoCzIdLnZyb2lkX2NvcmUuQm9u",
            "ZVRyYW5zZm9ybVBvc2USawofYm9uZV90cmFuc2Zvcm1fcG9zZV9kaWZmZXJl",
            "bmNlcxgDIAMoCzJCLnZyb2lkX2NvcmUuQm9uZVRyYW5zZm9ybVBvc2VTZXQu",
            "Qm9uZVRyYW5zZm9ybVBvc2VEaWZmZXJlbmNlc0VudHJ5GmwKIUJvbmVUcmFu",
            "c2Zvcm1Qb3NlRGlmZmVyZW5jZXNFbnRyeRILCgNrZXkYASABKAkSNgoFdmFs",
            "dWUYAiABKAsyJy52cm9pZF9jb3JlLkJvbmVUcmFuc2Zvcm1Qb3NlRGlmZmVy",
            "ZW5jZToCOAFCEqoCD0N5dmVaby5Qcm90b2J1ZmIGcHJvdG8z"));
      // The dependency array supplies the imported header, bone-transform-pose and
      // transform-difference descriptors. The two type entries must stay in schema order, because
      // the Descriptor properties below use indices 0 and 1. The single null in each nested-type
      // array is the map-entry type, which has no C# class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.BoneTransformPoseReflection.Descriptor, global::CyveZo.Protobuf.TransformDifferenceReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BoneTransformPoseDifference), global::CyveZo.Protobuf.BoneTransformPoseDifference.Parser, new[]{ "BoneTransformDifferences" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BoneTransformPoseSet), global::CyveZo.Protobuf.BoneTransformPoseSet.Parser, new[]{ "AssetHeader", "InitialPose", "BoneTransformPoseDifferences" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BoneTransformPoseDifference : pb::IMessage<BoneTransformPoseDifference>
  {
    /// <summary>
    /// Shared parser whose factory makes empty BoneTransformPoseDifference instances.
    /// </summary>
    private static readonly pb::MessageParser<BoneTransformPoseDifference> _parser = new pb::MessageParser<BoneTransformPoseDifference>(() => new BoneTransformPoseDifference());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BoneTransformPoseDifference> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the first message type in this schema's descriptor.
      get { return global::CyveZo.Protobuf.BoneTransformPoseSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneTransformPoseDifference() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneTransformPoseDifference(BoneTransformPoseDifference other) : this() {
      // The map is cloned so the copy's entries can change without touching the source message's
      // map.
      boneTransformDifferences_ = other.boneTransformDifferences_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneTransformPoseDifference Clone() {
      return new BoneTransformPoseDifference(this);
    }

    /// <summary>Field number for the "bone_transform_differences" field.</summary>
    public const int BoneTransformDifferencesFieldNumber = 1;
    /// <summary>
    /// Each map entry is encoded as a small message with the key as field 1 (tag 10, default "")
    /// and the value as field 2 (tag 18). The final 10 is the outer tag: field 1, length-delimited.
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.TransformDifference>.Codec _map_boneTransformDifferences_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.TransformDifference>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.TransformDifference.Parser), 10);
    /// <summary>
    /// Read-only with no setter; entries are added or removed in place, and it is never null.
    /// </summary>
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.TransformDifference> boneTransformDifferences_ = new pbc::MapField<string, global::CyveZo.Protobuf.TransformDifference>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::CyveZo.Protobuf.TransformDifference> BoneTransformDifferences {
      get { return boneTransformDifferences_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BoneTransformPoseDifference);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BoneTransformPoseDifference other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Map equality compares entries by key, so insertion order does not matter, but every key
      // must be present in both maps with equal values.
      if (!BoneTransformDifferences.Equals(other.BoneTransformDifferences)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Always mixed in, which stays consistent with the order-insensitive map comparison in
      // Equals.
      hash ^= BoneTransformDifferences.GetHashCode();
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
      // Writes every entry as its own field-1 record carrying a nested key and value; an empty map
      // writes nothing.
      boneTransformDifferences_.WriteTo(output, _map_boneTransformDifferences_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Per entry: one outer tag byte, the entry's length prefix, and the encoded key and value
      // inside it.
      size += boneTransformDifferences_.CalculateSize(_map_boneTransformDifferences_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BoneTransformPoseDifference other) {
      if (other == null) {
        return;
      }
      // Entries from the other map are added, and for a key present in both, the other message's
      // value replaces this one's.
      boneTransformDifferences_.MergeFrom(other.boneTransformDifferences_);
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
            // Reads one entry per tag-10 occurrence. When a key repeats in the stream, the later
            // entry replaces the earlier one.
            boneTransformDifferences_.AddEntriesFrom(input, _map_boneTransformDifferences_codec);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BoneTransformPoseSet : pb::IMessage<BoneTransformPoseSet>
  {
    /// <summary>
    /// Shared parser whose factory makes empty BoneTransformPoseSet instances.
    /// </summary>
    private static readonly pb::MessageParser<BoneTransformPoseSet> _parser = new pb::MessageParser<BoneTransformPoseSet>(() => new BoneTransformPoseSet());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BoneTransformPoseSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is the second message type in this schema's descriptor.
      get { return global::CyveZo.Protobuf.BoneTransformPoseSetReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneTransformPoseSet() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneTransformPoseSet(BoneTransformPoseSet other) : this() {
      // Sub-messages are cloned when present and left null when absent, so a copy never shares a
      // mutable sub-message with its source.
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      initialPose_ = other.initialPose_ != null ? other.initialPose_.Clone() : null;
      // The map is cloned so the copy and the source can be edited independently.
      boneTransformPoseDifferences_ = other.boneTransformPoseDifferences_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneTransformPoseSet Clone() {
      return new BoneTransformPoseSet(this);
    }

    /// <summary>Field number for the "asset_header" field.</summary>
    public const int AssetHeaderFieldNumber = 1;
    /// <summary>
    /// Null means the header is absent. Unlike the string fields elsewhere, the setter accepts
    /// null, and assigning null clears the field.
    /// </summary>
    private global::CyveZo.Protobuf.AssetHeader assetHeader_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.AssetHeader AssetHeader {
      get { return assetHeader_; }
      set {
        assetHeader_ = value;
      }
    }

    /// <summary>Field number for the "initial_pose" field.</summary>
    public const int InitialPoseFieldNumber = 2;
    /// <summary>
    /// Null means no initial pose. The setter stores the given instance as is, so later edits to
    /// that instance show up here.
    /// </summary>
    private global::CyveZo.Protobuf.BoneTransformPose initialPose_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.BoneTransformPose InitialPose {
      get { return initialPose_; }
      set {
        initialPose_ = value;
      }
    }

    /// <summary>Field number for the "bone_transform_pose_differences" field.</summary>
    public const int BoneTransformPoseDifferencesFieldNumber = 3;
    /// <summary>
    /// Entries again carry the key under tag 10 and the value under tag 18. The outer tag 26 = (3
    /// &lt;&lt; 3) | 2 marks field 3.
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.BoneTransformPoseDifference>.Codec _map_boneTransformPoseDifferences_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.BoneTransformPoseDifference>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.BoneTransformPoseDifference.Parser), 26);
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.BoneTransformPoseDifference> boneTransformPoseDifferences_ = new pbc::MapField<string, global::CyveZo.Protobuf.BoneTransformPoseDifference>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::CyveZo.Protobuf.BoneTransformPoseDifference> BoneTransformPoseDifferences {
      get { return boneTransformPoseDifferences_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BoneTransformPoseSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BoneTransformPoseSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and a null against a non-null as unequal, before
      // comparing the sub-messages' fields.
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (!object.Equals(InitialPose, other.InitialPose)) return false;
      if (!BoneTransformPoseDifferences.Equals(other.BoneTransformPoseDifferences)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Absent sub-messages add nothing, so a set with a null header hashes differently from one
      // with an empty header. This matches Equals, which also tells them apart.
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      if (initialPose_ != null) hash ^= InitialPose.GetHashCode();
      hash ^= BoneTransformPoseDifferences.GetHashCode();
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
      // The null check, not emptiness, decides presence, so an empty AssetHeader instance is still
      // written as tag 10 with length 0.
      if (assetHeader_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(AssetHeader);
      }
      if (initialPose_ != null) {
        // 18 = (2 << 3) | 2; the pose is written length-prefixed, like the header.
        output.WriteRawTag(18);
        output.WriteMessage(InitialPose);
      }
      boneTransformPoseDifferences_.WriteTo(output, _map_boneTransformPoseDifferences_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (assetHeader_ != null) {
        // Adds one tag byte plus the sub-message's length prefix and body. An empty sub-message
        // still costs 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
      }
      if (initialPose_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(InitialPose);
      }
      size += boneTransformPoseDifferences_.CalculateSize(_map_boneTransformPoseDifferences_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BoneTransformPoseSet other) {
      if (other == null) {
        return;
      }
      if (other.assetHeader_ != null) {
        // Creates the header only when needed and then merges field by field, so fields already
        // set here survive unless the other header sets them.
        if (assetHeader_ == null) {
          AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      if (other.initialPose_ != null) {
        if (initialPose_ == null) {
          InitialPose = new global::CyveZo.Protobuf.BoneTransformPose();
        }
        InitialPose.MergeFrom(other.InitialPose);
      }
      // Keys present in both maps end with the other message's value.
      boneTransformPoseDifferences_.MergeFrom(other.boneTransformPoseDifferences_);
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
            // When field 1 appears more than once, each occurrence merges into the same header
            // instance instead of replacing it.
            if (assetHeader_ == null) {
              AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(AssetHeader);
            break;
          }
          case 18: {
            // Same on-demand creation and merging for the initial pose under tag 18.
            if (initialPose_ == null) {
              InitialPose = new global::CyveZo.Protobuf.BoneTransformPose();
            }
            input.ReadMessage(InitialPose);
            break;
          }
          case 26: {
            // Each tag-26 occurrence adds one entry; a repeated key keeps the last value read.
            boneTransformPoseDifferences_.AddEntriesFrom(input, _map_boneTransformPoseDifferences_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
