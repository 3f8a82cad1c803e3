/*
 * Defines the BoneTransformPose protocol buffer message, whose only known field is a map from
 * string keys to Transform messages, field 1. Parser creates an empty instance and
 * MergeFrom(CodedInputStream) adds map entries to it, keeping unrecognised input in
 * _unknownFields. WriteTo and CalculateSize walk the same map with the same codec, so the computed
 * size matches the bytes written. The message descriptor is entry 0 of
 * BoneTransformPoseReflection.Descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BoneTransformPose : pb::IMessage<BoneTransformPose>
  {
    private static readonly pb::MessageParser<BoneTransformPose> _parser = new pb::MessageParser<BoneTransformPose>(() => new BoneTransformPose());
    /// <summary>
    /// Stays null for messages built in code; it is set only when unrecognised input is read or
    /// merged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BoneTransformPose> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 must match this message's position in its file descriptor, since reflection-based
      // code such as JsonFormatter uses it to find field names.
      get { return global::CyveZo.Protobuf.BoneTransformPoseReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneTransformPose() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneTransformPose(BoneTransformPose other) : this() {
      // Clones other's map, so adding or removing entries in the copy leaves other unchanged.
      boneTransforms_ = other.boneTransforms_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BoneTransformPose Clone() {
      return new BoneTransformPose(this);
    }

    /// <summary>Field number for the "bone_transforms" field.</summary>
    public const int BoneTransformsFieldNumber = 1;
    /// <summary>
    /// Inside each entry the key uses tag 10 and the value tag 18. The outer tag is also 10,
    /// because the map is field 1 with wire type 2 (1 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Transform>.Codec _map_boneTransforms_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.Transform>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Transform.Parser), 10);
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.Transform> boneTransforms_ = new pbc::MapField<string, global::CyveZo.Protobuf.Transform>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::CyveZo.Protobuf.Transform> BoneTransforms {
      get { return boneTransforms_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BoneTransformPose);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BoneTransformPose other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Map equality ignores insertion order, so two poses holding the same bones added in
      // different orders are equal.
      if (!BoneTransforms.Equals(other.BoneTransforms)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= BoneTransforms.GetHashCode();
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
      // An empty map writes nothing, so a pose with no bones and no unknown fields serialises to
      // zero bytes.
      boneTransforms_.WriteTo(output, _map_boneTransforms_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += boneTransforms_.CalculateSize(_map_boneTransforms_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BoneTransformPose other) {
      if (other == null) {
        return;
      }
      // Entries with matching keys take other's Transform, and keys present only here are kept.
      boneTransforms_.MergeFrom(other.boneTransforms_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks an end group; parsing stops without reading further.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Tag 10 is the only known tag. Each occurrence carries one entry, and a repeated key
          // keeps the last value read.
          case 10: {
            boneTransforms_.AddEntriesFrom(input, _map_boneTransforms_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
