/*
 * Defines a header message holding a schema version, an id, a list of dependency strings and a
 * resource name, and registers it with the protobuf runtime. HeaderReflection decodes an embedded
 * descriptor once in its static constructor and binds it to AssetHeader, whose Descriptor property
 * reads it back. WriteTo and CalculateSize must agree on which fields are emitted. The two
 * MergeFrom overloads fill a message from another instance or from a stream read through Parser.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

public static class HeaderReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once before Descriptor is first read. The property names passed below must follow field
  /// order 1 to 4 so reflection maps SchemaVersion, Id, Dependency and ResourceName to the right
  /// fields.
  /// </summary>
  static HeaderReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChNhc3NldHMvaGVhZGVyLnByb3RvEgp2cm9pZF9jb3JlIm4KC0Fzc2V0SGVh",
          "ZGVyEhYKDnNjaGVtYV92ZXJzaW9uGAEgASgFEgoKAmlkGAIgASgJEhIKCmRl",
          "cGVuZGVuY3kYAyADKAkSFQoNcmVzb3VyY2VfbmFtZRgEIAEoCUoECAUQBkoE",
          "CAYQB0oECAcQCEIVqgISVlJvaWRDb3JlLlByb3RvYnVmYgZwcm90bzM="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.AssetHeader), global::CyveZo.Protobuf.AssetHeader.Parser, new[]{ "SchemaVersion", "Id", "Dependency", "ResourceName" }, null, null, null)
        }));
  }
  #endregion

}
#region Messages
/// <summary>
/// アセットファイルの最初に書き込まれるヘッダ
/// </summary>
public sealed class AssetHeader : pb::IMessage<AssetHeader> {
  /// <summary>
  /// One shared parser builds a fresh AssetHeader for each parse, so parsing never merges into an
  /// earlier instance.
  /// </summary>
  private static readonly pb::MessageParser<AssetHeader> _parser = new pb::MessageParser<AssetHeader>(() => new AssetHeader());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AssetHeader> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor registers a single message type, so AssetHeader sits at index zero.
    get { return global::CyveZo.Protobuf.HeaderReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AssetHeader() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AssetHeader(AssetHeader other) : this() {
    schemaVersion_ = other.schemaVersion_;
    id_ = other.id_;
    // The dependency list is cloned so that adding to the copy leaves the source list unchanged;
    // strings are shared because they are immutable.
    dependency_ = other.dependency_.Clone();
    resourceName_ = other.resourceName_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AssetHeader Clone() {
    return new AssetHeader(this);
  }

  /// <summary>Field number for the "schema_version" field.</summary>
  public const int SchemaVersionFieldNumber = 1;
  private int schemaVersion_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int SchemaVersion {
    get { return schemaVersion_; }
    set {
      schemaVersion_ = value;
    }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 2;
  private string id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Id {
    get { return id_; }
    set {
      // Null throws here; an empty string means unset and is never written.
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "dependency" field.</summary>
  public const int DependencyFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 with wire type 2 (3 * 8 + 2); each dependency string goes out under its own
  /// tag.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_dependency_codec
      = pb::FieldCodec.ForString(26);
  private readonly pbc::RepeatedField<string> dependency_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> Dependency {
    get { return dependency_; }
  }

  /// <summary>Field number for the "resource_name" field.</summary>
  public const int ResourceNameFieldNumber = 4;
  private string resourceName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ResourceName {
    get { return resourceName_; }
    set {
      resourceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AssetHeader);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AssetHeader other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (SchemaVersion != other.SchemaVersion) return false;
    if (Id != other.Id) return false;
    // Dependencies compare element by element in order, so the same ids in a different order make
    // two headers unequal; unknown fields kept from parsing also count.
    if(!dependency_.Equals(other.dependency_)) return false;
    if (ResourceName != other.ResourceName) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Fields at their default are skipped, so a field set to 0 or "" hashes the same as one never
    // set, as Equals treats them.
    int hash = 1;
    if (SchemaVersion != 0) hash ^= SchemaVersion.GetHashCode();
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    hash ^= dependency_.GetHashCode();
    if (ResourceName.Length != 0) hash ^= ResourceName.GetHashCode();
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
    // Tag 8 is field 1 with wire type 0 (1 * 8), a varint; a zero version is omitted and reads
    // back as the default.
    if (SchemaVersion != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(SchemaVersion);
    }
    if (Id.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Id);
    }
    // Each entry is written as tag 26 plus a length-prefixed string; an empty list writes nothing.
    dependency_.WriteTo(output, _repeated_dependency_codec);
    if (ResourceName.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(ResourceName);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (SchemaVersion != 0) {
      // Each single field costs one tag byte plus its payload: SchemaVersion 3 costs 1 + 1 = 2
      // bytes, Id "ab" costs 1 + 1 length byte + 2 = 4, and a negative version takes ten payload
      // bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(SchemaVersion);
    }
    if (Id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    size += dependency_.CalculateSize(_repeated_dependency_codec);
    if (ResourceName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ResourceName);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AssetHeader other) {
    // A null source is ignored instead of throwing.
    if (other == null) {
      return;
    }
    // Only nonzero or nonempty values from other override, so 0 or "" there never clears a value
    // here.
    if (other.SchemaVersion != 0) {
      SchemaVersion = other.SchemaVersion;
    }
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    // Dependencies are appended, not replaced: merging [a, b] into [a] gives [a, a, b].
    dependency_.Add(other.dependency_);
    if (other.ResourceName.Length != 0) {
      ResourceName = other.ResourceName;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // A tag of zero marks the end of input or of the enclosing message; for a scalar field that
    // appears twice, the last value read wins.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Tags this schema does not know are kept and are written back by WriteTo after the
          // known fields.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          SchemaVersion = input.ReadInt32();
          break;
        }
        case 18: {
          Id = input.ReadString();
          break;
        }
        case 26: {
          // Each occurrence of tag 26 appends to the list, so entries spread across the stream
          // accumulate in order.
          dependency_.AddEntriesFrom(input, _repeated_dependency_codec);
          break;
        }
        case 34: {
          ResourceName = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
