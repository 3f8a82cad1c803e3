/*
 * Pairs an asset header with a skeleton as one protobuf message, and registers the schema for it.
 * SkeletonAssetReflection's static constructor builds the file descriptor from embedded serialized
 * bytes. It links that descriptor to the header and skeleton descriptors, to SkeletonAsset and to
 * its Parser. SkeletonAsset.Descriptor then reads message type 0 from the result. The message
 * class parses, writes, sizes, merges, clones and compares its two nested fields, writes each one
 * only when it is non-null, and keeps unrecognised tags in _unknownFields so they survive a round
 * trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/skeleton/skeleton_asset.proto</summary>
  public static class SkeletonAssetReflection {

    #region Descriptor
    /// <summary>
    /// The first access runs the static constructor, so the descriptor is built once and only when
    /// first needed.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static SkeletonAssetReflection() {
      // The Base64 text decodes to the serialized descriptor bytes; string.Concat only rejoins the
      // pieces.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiRhc3NldHMvc2tlbGV0b24vc2tlbGV0b25fYXNzZXQucHJvdG8SCnZyb2lk",
            "X2NvcmUaE2Fzc2V0cy9oZWFkZXIucHJvdG8aGXByaW1pdGl2ZXMvc2tlbGV0",
            "b24ucHJvdG8iZgoNU2tlbGV0b25Bc3NldBItCgxhc3NldF9oZWFkZXIYASAB",
            "KAsyFy52cm9pZF9jb3JlLkFzc2V0SGVhZGVyEiYKCHNrZWxldG9uGAIgASgL",
            "MhQudnJvaWRfY29yZS5Ta2VsZXRvbkIVqgISVlJvaWRDb3JlLlByb3RvYnVm",
            "YgZwcm90bzM="));
      // Reading the imported files' Descriptor properties builds those descriptors before this
      // one; the type info binds the message to SkeletonAsset, its Parser and the property names
      // AssetHeader and Skeleton.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.SkeletonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.SkeletonAsset), global::CyveZo.Protobuf.SkeletonAsset.Parser, new[]{ "AssetHeader", "Skeleton" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class SkeletonAsset : pb::IMessage<SkeletonAsset> {
    /// <summary>
    /// Each parse starts from a fresh, empty SkeletonAsset built by this factory.
    /// </summary>
    private static readonly pb::MessageParser<SkeletonAsset> _parser = new pb::MessageParser<SkeletonAsset>(() => new SkeletonAsset());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SkeletonAsset> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the only message type registered in SkeletonAssetReflection above.
      get { return global::CyveZo.Protobuf.SkeletonAssetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SkeletonAsset() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SkeletonAsset(SkeletonAsset other) : this() {
      // Both nested messages are cloned, so the copy can be edited without affecting the source; a
      // null field stays null.
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      skeleton_ = other.skeleton_ != null ? other.skeleton_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SkeletonAsset Clone() {
      return new SkeletonAsset(this);
    }

    /// <summary>Field number for the "asset_header" field.</summary>
    public const int AssetHeaderFieldNumber = 1;
    private global::CyveZo.Protobuf.AssetHeader assetHeader_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.AssetHeader AssetHeader {
      get { return assetHeader_; }
      set {
        assetHeader_ = value;
      }
    }

    /// <summary>Field number for the "skeleton" field.</summary>
    public const int SkeletonFieldNumber = 2;
    private global::CyveZo.Protobuf.Skeleton skeleton_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Skeleton Skeleton {
      get { return skeleton_; }
      set {
        skeleton_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SkeletonAsset);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SkeletonAsset other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two null fields compare equal, and a null field against a set one compares unequal.
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (!object.Equals(Skeleton, other.Skeleton)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are set, so an empty message with no unknown
      // fields hashes to 1.
      int hash = 1;
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      if (skeleton_ != null) hash ^= Skeleton.GetHashCode();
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
        // Tag 10 is 1 << 3 | 2 and tag 18 is 2 << 3 | 2: both fields are length-delimited nested
        // messages.
        output.WriteRawTag(10);
        output.WriteMessage(AssetHeader);
      }
      if (skeleton_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Skeleton);
      }
      // Unrecognised data read earlier is written back after the known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each set field costs one tag byte plus its length prefix and body; the total must equal
      // what WriteTo emits.
      int size = 0;
      if (assetHeader_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
      }
      if (skeleton_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Skeleton);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SkeletonAsset other) {
      if (other == null) {
        return;
      }
      // Nested fields are merged recursively into the existing instances, which are created first
      // if absent, and are never replaced.
      if (other.assetHeader_ != null) {
        if (assetHeader_ == null) {
          assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      if (other.skeleton_ != null) {
        if (skeleton_ == null) {
          skeleton_ = new global::CyveZo.Protobuf.Skeleton();
        }
        Skeleton.MergeFrom(other.Skeleton);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reading stops when ReadTag returns 0 at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag is kept in _unknownFields instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated field-1 entry merges into the header already read.
            if (assetHeader_ == null) {
              assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(assetHeader_);
            break;
          }
          case 18: {
            if (skeleton_ == null) {
              skeleton_ = new global::CyveZo.Protobuf.Skeleton();
            }
            input.ReadMessage(skeleton_);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
