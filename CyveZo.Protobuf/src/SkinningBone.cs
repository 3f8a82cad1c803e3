/*
 * Registers the descriptor for the skinning-bone schema and defines SkinningBone, a message
 * pairing a bone name string with an optional Matrix4x4 bindpose. SkinningBoneReflection builds
 * the file descriptor once, resolving Matrix4X4Reflection.Descriptor as its dependency, and
 * SkinningBone.Descriptor reads message type 0 from it. Unlike the string, the bindpose is a
 * nested mutable message: cloning copies it deeply, merging recurses into it, and null rather than
 * an empty value marks it absent.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

/// <summary>Holder for reflection information generated from assets/mesh/skinning_bone.proto</summary>
public static class SkinningBoneReflection {

  #region Descriptor
  /// <summary>File descriptor for assets/mesh/skinning_bone.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, before the first access to Descriptor. The decoded bytes are a serialized file
  /// descriptor, which FromGeneratedCode links to its Matrix4x4 dependency. It also binds the
  /// message to the SkinningBone type, whose property names BoneName and Bindpose are paired with
  /// fields by position.
  /// </summary>
  static SkinningBoneReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ch9hc3NldHMvbWVzaC9za2lubmluZ19ib25lLnByb3RvEgp2cm9pZF9jb3Jl",
          "GhpwcmltaXRpdmVzL21hdHJpeDR4NC5wcm90byJKCgxTa2lubmluZ0JvbmUS",
          "EQoJYm9uZV9uYW1lGAEgASgJEicKCGJpbmRwb3NlGAIgASgLMhUudnJvaWRf",
          "Y29yZS5NYXRyaXg0eDRCFaoCElZSb2lkQ29yZS5Qcm90b2J1ZmIGcHJvdG8z"));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Matrix4X4Reflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.SkinningBone), global::CyveZo.Protobuf.SkinningBone.Parser, new[]{ "BoneName", "Bindpose" }, null, null, null)
        }));
  }
  #endregion

}
#region Messages
public sealed class SkinningBone : pb::IMessage<SkinningBone>
{
  private static readonly pb::MessageParser<SkinningBone> _parser = new pb::MessageParser<SkinningBone>(() => new SkinningBone());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SkinningBone> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::CyveZo.Protobuf.SkinningBoneReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinningBone() {
  }


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinningBone(SkinningBone other) : this() {
    boneName_ = other.boneName_;
    // The bindpose is cloned rather than shared because a nested message is mutable, whereas the
    // string can be shared since strings are immutable.
    bindpose_ = other.bindpose_ != null ? other.bindpose_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SkinningBone Clone() {
    return new SkinningBone(this);
  }

  /// <summary>Field number for the "bone_name" field.</summary>
  public const int BoneNameFieldNumber = 1;
  private string boneName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BoneName {
    get { return boneName_; }
    set {
      boneName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "bindpose" field.</summary>
  public const int BindposeFieldNumber = 2;
  private global::CyveZo.Protobuf.Matrix4x4 bindpose_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.Matrix4x4 Bindpose {
    get { return bindpose_; }
    // Accepts null, which clears the field. WriteTo, CalculateSize, GetHashCode and both MergeFrom
    // methods test bindpose_ for null to decide whether it is present.
    set {
      bindpose_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SkinningBone);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SkinningBone other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (BoneName != other.BoneName) return false;
    // object.Equals handles null on either side: two null bindposes are equal, and one null
    // against one set is not.
    if (!object.Equals(Bindpose, other.Bindpose)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (BoneName.Length != 0) hash ^= BoneName.GetHashCode();
    if (bindpose_ != null) hash ^= Bindpose.GetHashCode();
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
    if (BoneName.Length != 0) {
      // Tag 10 is field 1 with the length-delimited wire type (1<<3|2). WriteString emits the
      // UTF-8 byte length followed by the bytes.
      output.WriteRawTag(10);
      output.WriteString(BoneName);
    }
    // Presence is tested by reference, so an empty Matrix4x4 instance is still written, as tag 18
    // followed by a zero length, whereas an empty BoneName is skipped.
    if (bindpose_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Bindpose);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (BoneName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BoneName);
    }
    if (bindpose_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Bindpose);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SkinningBone other) {
    if (other == null) {
      return;
    }
    if (other.BoneName.Length != 0) {
      BoneName = other.BoneName;
    }
    // Merges into the existing matrix instead of replacing it, creating one first when absent.
    // Values set on this bindpose but left at default in the source survive the merge.
    if (other.bindpose_ != null) {
      if (bindpose_ == null) {
        Bindpose = new global::CyveZo.Protobuf.Matrix4x4();
      }
      Bindpose.MergeFrom(other.Bindpose);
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
          BoneName = input.ReadString();
          break;
        }
        case 18: {
          // A second bindpose on the wire merges into the first one read rather than replacing it,
          // following protobuf rules for embedded messages.
          if (bindpose_ == null) {
            Bindpose = new global::CyveZo.Protobuf.Matrix4x4();
          }
          input.ReadMessage(Bindpose);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
