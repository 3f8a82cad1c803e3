/*
 * Describes one submesh as protobuf data: a string key, a MeshTopology enum value and its index
 * data as raw bytes. It reads and writes this data in protobuf binary form. RawSubmeshReflection
 * builds the file descriptor once in its static constructor, from embedded descriptor bytes plus
 * the MeshTopology descriptor it depends on, and RawSubmesh.Descriptor reads the message
 * descriptor from it. For the message itself, Parser creates an empty instance and
 * MergeFrom(CodedInputStream) fills it, while CalculateSize and WriteTo serialize it. Default
 * values are neither written nor merged over, and unrecognized fields are kept and written back
 * unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>
  /// Holder for reflection information generated from assets/mesh/raw_submesh.proto
  /// </summary>
  public static class RawSubmeshReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/mesh/raw_submesh.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor. That constructor runs before the first access to
    /// Descriptor, so callers never see this unset.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static RawSubmeshReflection() {
      // The bytes decoded from this Base64 text are handed to FromGeneratedCode as the file's
      // serialized descriptor. The field names and numbers in it must agree with the constants and
      // tags used in RawSubmesh.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch1hc3NldHMvbWVzaC9yYXdfc3VibWVzaC5wcm90bxIKdnJvaWRfY29yZRof",
            "YXNzZXRzL21lc2gvbWVzaF90b3BvbG9neS5wcm90byJjCgpSYXdTdWJtZXNo",
            "EhMKC3N1Ym1lc2hfa2V5GAEgASgJEi8KDW1lc2hfdG9wb2xvZ3kYAiABKA4y",
            "GC52cm9pZF9jb3JlLk1lc2hUb3BvbG9neRIPCgdpbmRpY2VzGAMgASgMQhWq",
            "AhJWUm9pZENvcmUuUHJvdG9idWZiBnByb3RvMw=="));
      // Reading MeshTopologyReflection.Descriptor here runs that class's static initializer first,
      // so the dependency exists before this descriptor is built. The names array lists the C#
      // properties in field order, and reflection binds to them by these strings, so renaming a
      // property means changing this array as well.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.MeshTopologyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.RawSubmesh), global::CyveZo.Protobuf.RawSubmesh.Parser, new[]{ "SubmeshKey", "MeshTopology", "Indices" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class RawSubmesh : pb::IMessage<RawSubmesh> {
    private static readonly pb::MessageParser<RawSubmesh> _parser = new pb::MessageParser<RawSubmesh>(() => new RawSubmesh());
    private pb::UnknownFieldSet _unknownFields;

    [DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RawSubmesh> Parser { get { return _parser; } }

    [DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is this file's only message type, the single one registered in the static
      // constructor above.
      get { return global::CyveZo.Protobuf.RawSubmeshReflection.Descriptor.MessageTypes[0]; }
    }

    [DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCodeAttribute]
    public RawSubmesh() {
    }

    [DebuggerNonUserCodeAttribute]
    public RawSubmesh(RawSubmesh other) : this() {
      // The string and ByteString values are shared by reference. Both types are immutable, so the
      // result behaves as an independent copy.
      submeshKey_ = other.submeshKey_;
      meshTopology_ = other.meshTopology_;
      indices_ = other.indices_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCodeAttribute]
    public RawSubmesh Clone() {
      return new RawSubmesh(this);
    }

    /// <summary>Field number for the "submesh_key" field.</summary>
    public const int SubmeshKeyFieldNumber = 1;
    private string submeshKey_ = "";
    [DebuggerNonUserCodeAttribute]
    public string SubmeshKey {
      get { return submeshKey_; }
      set {
        // Null is rejected with ArgumentNullException. The empty string is the unset value, and
        // WriteTo skips it.
        submeshKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mesh_topology" field.</summary>
    public const int MeshTopologyFieldNumber = 2;
    /// <summary>
    /// Defaults to the enum's zero value, which WriteTo and MergeFrom treat as unset.
    /// </summary>
    private global::CyveZo.Protobuf.MeshTopology meshTopology_;
    [DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.MeshTopology MeshTopology {
      get { return meshTopology_; }
      set {
        meshTopology_ = value;
      }
    }

    /// <summary>Field number for the "indices" field.</summary>
    public const int IndicesFieldNumber = 3;
    private pb::ByteString indices_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Indices {
      get { return indices_; }
      set {
        indices_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RawSubmesh);
    }

    [DebuggerNonUserCodeAttribute]
    public bool Equals(RawSubmesh other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SubmeshKey != other.SubmeshKey) return false;
      if (MeshTopology != other.MeshTopology) return false;
      if (Indices != other.Indices) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (SubmeshKey.Length != 0) hash ^= SubmeshKey.GetHashCode();
      // The enum counts as set whenever its underlying number is nonzero, including numbers that
      // have no named member.
      if (MeshTopology != 0) hash ^= MeshTopology.GetHashCode();
      if (Indices.Length != 0) hash ^= Indices.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (SubmeshKey.Length != 0) {
        // Tag 10 is field 1, length-prefixed (1 << 3 | 2). Tag 16 is field 2 as a varint (2 << 3 |
        // 0), and tag 26 is field 3, length-prefixed.
        output.WriteRawTag(10);
        output.WriteString(SubmeshKey);
      }
      if (MeshTopology != 0) {
        output.WriteRawTag(16);
        // The enum is written as its int value, so a value with no named member still goes out as
        // its number.
        output.WriteEnum((int) MeshTopology);
      }
      if (Indices.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(Indices);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (SubmeshKey.Length != 0) {
        // Example: a SubmeshKey of "ab" costs 1 tag byte, 1 length byte and 2 UTF-8 bytes, for 4
        // in total.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SubmeshKey);
      }
      if (MeshTopology != 0) {
        // The enum is sized as a varint. A topology value of 1 takes one byte, so with its tag the
        // field adds 2.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MeshTopology);
      }
      if (Indices.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Indices);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(RawSubmesh other) {
      if (other == null) {
        return;
      }
      if (other.SubmeshKey.Length != 0) {
        SubmeshKey = other.SubmeshKey;
      }
      // Copies only fields the source has set. A source with the zero topology leaves this
      // instance's topology as it was.
      if (other.MeshTopology != 0) {
        MeshTopology = other.MeshTopology;
      }
      if (other.Indices.Length != 0) {
        Indices = other.Indices;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input. If a field repeats, the last
      // value read is kept.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            SubmeshKey = input.ReadString();
            break;
          }
          case 16: {
            // ReadEnum returns a plain int, and the cast keeps any number, even one MeshTopology
            // has no member for.
            MeshTopology = (global::CyveZo.Protobuf.MeshTopology) input.ReadEnum();
            break;
          }
          case 26: {
            Indices = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
