#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>A definition of the human VRM model.</summary>
  public sealed class BaseModelDefinition : pb::IMessage<BaseModelDefinition> {
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BaseModelDefinition> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.BaseModelDefinitionReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Field number for the "asset_header" field.</summary>
    public const int AssetHeaderFieldNumber = 1;
    private global::CyveZo.Protobuf.AssetHeader assetHeader_;

    /// <summary>Field number for the "skeleton_id" field.</summary>
    public const int SkeletonIdFieldNumber = 2;
    private string skeletonId_ = "";

    /// <summary>Field number for the "bone_transform_pose_set_id" field.</summary>
    public const int BoneTransformPoseSetIdFieldNumber = 3;
    private string boneTransformPoseSetId_ = "";

    /// <summary>Field number for the "avatar_id" field.</summary>
    public const int AvatarIdFieldNumber = 4;
    private string avatarId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BaseModelDefinition() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BaseModelDefinition(BaseModelDefinition other) : this() {
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      skeletonId_ = other.skeletonId_;
      boneTransformPoseSetId_ = other.boneTransformPoseSetId_;
      avatarId_ = other.avatarId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BaseModelDefinition Clone() {
      return new BaseModelDefinition(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.AssetHeader AssetHeader {
      get { return assetHeader_; }
      set {
        assetHeader_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SkeletonId {
      get { return skeletonId_; }
      set {
        skeletonId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BoneTransformPoseSetId {
      get { return boneTransformPoseSetId_; }
      set {
        boneTransformPoseSetId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AvatarId {
      get { return avatarId_; }
      set {
        avatarId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BaseModelDefinition);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BaseModelDefinition other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (SkeletonId != other.SkeletonId) return false;
      if (BoneTransformPoseSetId != other.BoneTransformPoseSetId) return false;
      if (AvatarId != other.AvatarId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      if (SkeletonId.Length != 0) hash ^= SkeletonId.GetHashCode();
      if (BoneTransformPoseSetId.Length != 0) hash ^= BoneTransformPoseSetId.GetHashCode();
      if (AvatarId.Length != 0) hash ^= AvatarId.GetHashCode();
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
      if (assetHeader_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(AssetHeader);
      }
      if (SkeletonId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(SkeletonId);
      }
      if (BoneTransformPoseSetId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(BoneTransformPoseSetId);
      }
      if (AvatarId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(AvatarId);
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
      if (SkeletonId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SkeletonId);
      }
      if (BoneTransformPoseSetId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BoneTransformPoseSetId);
      }
      if (AvatarId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AvatarId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BaseModelDefinition other) {
      if (other == null) {
        return;
      }
      if (other.assetHeader_ != null) {
        if (assetHeader_ == null) {
          assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      if (other.SkeletonId.Length != 0) {
        SkeletonId = other.SkeletonId;
      }
      if (other.BoneTransformPoseSetId.Length != 0) {
        BoneTransformPoseSetId = other.BoneTransformPoseSetId;
      }
      if (other.AvatarId.Length != 0) {
        AvatarId = other.AvatarId;
      }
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
              assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(assetHeader_);
            break;
          }
          case 18: {
            SkeletonId = input.ReadString();
            break;
          }
          case 26: {
            BoneTransformPoseSetId = input.ReadString();
            break;
          }
          case 34: {
            AvatarId = input.ReadString();
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<BaseModelDefinition> _parser = new pb::MessageParser<BaseModelDefinition>(() => new BaseModelDefinition());
  }

}

#endregion Designer generated code
