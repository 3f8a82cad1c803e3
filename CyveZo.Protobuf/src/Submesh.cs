/*
 * Holds one submesh as a protobuf message and converts it to and from the protobuf binary wire
 * format; the fields are a string key, a MeshTopology enum value and a list of int indices.
 * Parsing goes through Parser or MergeFrom(CodedInputStream), which switches on each tag read.
 * Writing pairs CalculateSize with WriteTo, and both skip the same default-valued fields, so the
 * computed length matches the bytes written. Tags the switch doesn't recognise are kept in
 * _unknownFields and written back after the known fields, so a parse-and-write round trip keeps
 * them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

#region Messages
public sealed class Submesh : pb::IMessage<Submesh> {
  private static readonly pb::MessageParser<Submesh> _parser = new pb::MessageParser<Submesh>(() => new Submesh());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Submesh> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 binds this class to the first message type in SubmeshReflection's file descriptor,
    // so that position must stay in step with this class.
    get { return global::CyveZo.Protobuf.SubmeshReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Submesh() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Submesh(Submesh other) : this() {
    // The scalars are assigned directly, while the indices list is cloned, so the copy and the
    // original don't share one list.
    submeshKey_ = other.submeshKey_;
    meshTopology_ = other.meshTopology_;
    indices_ = other.indices_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Submesh Clone() {
    return new Submesh(this);
  }

  /// <summary>Field number for the "submeshKey" field.</summary>
  public const int SubmeshKeyFieldNumber = 1;
  /// <summary>
  /// The empty string is the default and counts as unset: it is never written, and MergeFrom never
  /// copies it over a non-empty key. The setter rejects null through CheckNotNull.
  /// </summary>
  private string submeshKey_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string SubmeshKey {
    get { return submeshKey_; }
    set {
      submeshKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "meshTopology" field.</summary>
  public const int MeshTopologyFieldNumber = 2;
  /// <summary>
  /// Zero is the enum default; like the empty key, it is never written and never merged over a
  /// non-zero value.
  /// </summary>
  private global::CyveZo.Protobuf.MeshTopology meshTopology_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.MeshTopology MeshTopology {
    get { return meshTopology_; }
    set {
      meshTopology_ = value;
    }
  }

  /// <summary>Field number for the "Indices" field.</summary>
  public const int IndicesFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 shifted left by 3 with wire type 2, so this codec writes the indices packed:
  /// one tag, one length, then the varints. For [1, 300] that is tag, length 3, then 1 byte and 2
  /// bytes, 5 bytes in all.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_indices_codec
      = pb::FieldCodec.ForInt32(26);
  /// <summary>
  /// There is no setter, so callers change the list in place through Indices and can't swap it for
  /// null or another list.
  /// </summary>
  private readonly pbc::RepeatedField<int> indices_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> Indices {
    get { return indices_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as Submesh);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Submesh other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (SubmeshKey != other.SubmeshKey) return false;
    if (MeshTopology != other.MeshTopology) return false;
    // The lists are equal only with the same count and equal elements in the same order.
    if(!indices_.Equals(other.indices_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // The field hashes are combined with XOR. A key or topology at its default is left out, as it
    // is left out of the wire.
    int hash = 1;
    if (SubmeshKey.Length != 0) hash ^= SubmeshKey.GetHashCode();
    if (MeshTopology != 0) hash ^= MeshTopology.GetHashCode();
    hash ^= indices_.GetHashCode();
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
    if (SubmeshKey.Length != 0) {
      // Tag 10 is field 1 with wire type 2 (length-delimited).
      output.WriteRawTag(10);
      output.WriteString(SubmeshKey);
    }
    if (MeshTopology != 0) {
      // Tag 16 is field 2 with wire type 0 (varint).
      output.WriteRawTag(16);
      output.WriteEnum((int) MeshTopology);
    }
    // An empty list writes nothing.
    indices_.WriteTo(output, _repeated_indices_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (SubmeshKey.Length != 0) {
      // The 1 is the tag byte, because field numbers below 16 fit in one tag byte. For the key
      // "ab" the size is 1 + (1 length byte + 2) = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SubmeshKey);
    }
    if (MeshTopology != 0) {
      // A topology value of 3 costs 1 tag byte + 1 varint byte = 2.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MeshTopology);
    }
    size += indices_.CalculateSize(_repeated_indices_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Submesh other) {
    if (other == null) {
      return;
    }
    // Only non-default scalars overwrite this message's values. Indices are appended, so merging
    // [4, 5] into [1, 2] gives [1, 2, 4, 5].
    if (other.SubmeshKey.Length != 0) {
      SubmeshKey = other.SubmeshKey;
    }
    if (other.MeshTopology != 0) {
      MeshTopology = other.MeshTopology;
    }
    indices_.Add(other.indices_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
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
          // The cast accepts any int, including values that aren't named members of MeshTopology.
          // The read value is stored in the field directly.
          meshTopology_ = (global::CyveZo.Protobuf.MeshTopology) input.ReadEnum();
          break;
        }
        // Both the packed form (26) and single unpacked varints (24) are accepted. Every
        // occurrence appends to the list, so split runs add up.
        case 26:
        case 24: {
          indices_.AddEntriesFrom(input, _repeated_indices_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
