/*
 * Defines Blob, a message whose only content is a map from string keys to byte strings, together
 * with the reflection holder that registers it. Each map entry is encoded as its own
 * length-delimited record under field 1. For that reason WriteTo, CalculateSize and
 * MergeFrom(CodedInputStream) all delegate to the MapField, passing the shared _map_blobs_codec.
 * Unrecognised fields are kept aside and written after the map.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/blob/blob.proto</summary>
  public static partial class BlobReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/blob/blob.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BlobReflection() {
      // The descriptor is decoded from base64 once, in the static constructor, on first use of
      // BlobReflection.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlzcGVjaWZpY3MvYmxvYi9ibG9iLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNp",
            "ZmljcyJqCgRCbG9iEjQKBWJsb2JzGAEgAygLMiUudnJvaWRfY29yZS5zcGVj",
            "aWZpY3MuQmxvYi5CbG9ic0VudHJ5GiwKCkJsb2JzRW50cnkSCwoDa2V5GAEg",
            "ASgJEg0KBXZhbHVlGAIgASgMOgI4AUIcqgIZQ3l2ZVpvLlByb3RvYnVmLlNw",
            "ZWNpZmljc2IGcHJvdG8z"));
      // The trailing { null } stands for the map-entry type nested in Blob, which has no CLR class
      // of its own. "Blobs" must match the C# property name.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Blob), global::CyveZo.Protobuf.Specifics.Blob.Parser, new[]{ "Blobs" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Blob : pb::IMessage<Blob>
  {
    private static readonly pb::MessageParser<Blob> _parser = new pb::MessageParser<Blob>(() => new Blob());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Blob> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0, because Blob is the only message registered in BlobReflection.
      get { return global::CyveZo.Protobuf.Specifics.BlobReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Blob() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Blob(Blob other) : this() {
      // The copy gets its own MapField, so adding or removing keys in one message does not change
      // the other.
      blobs_ = other.blobs_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Blob Clone() {
      return new Blob(this);
    }

    /// <summary>Field number for the "blobs" field.</summary>
    public const int BlobsFieldNumber = 1;
    /// <summary>
    /// Keys are written under tag 10 (field 1 of the entry) and values under tag 18 (field 2,
    /// length-delimited). The last argument, 10, is the tag each whole entry is written under. The
    /// "" and ByteString.Empty defaults are used when an entry omits its key or value.
    /// </summary>
    private static readonly pbc::MapField<string, pb::ByteString>.Codec _map_blobs_codec
        = new pbc::MapField<string, pb::ByteString>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForBytes(18, pb::ByteString.Empty), 10);
    /// <summary>
    /// The field is readonly and has no setter, so the map instance lives as long as the message.
    /// Callers edit its entries in place.
    /// </summary>
    private readonly pbc::MapField<string, pb::ByteString> blobs_ = new pbc::MapField<string, pb::ByteString>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, pb::ByteString> Blobs {
      get { return blobs_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Blob);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Blob other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // MapField equality compares the entries, by key and value, not the map references.
      if (!Blobs.Equals(other.Blobs)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The map's hash is always mixed in, even when the map is empty.
      hash ^= Blobs.GetHashCode();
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
      // Writes every entry as a separate record tagged 10. An empty map writes nothing.
      blobs_.WriteTo(output, _map_blobs_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Uses the same codec as WriteTo, so the size counts each entry's tag, length prefix, key
      // and value exactly as they are written.
      size += blobs_.CalculateSize(_map_blobs_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Blob other) {
      if (other == null) {
        return;
      }
      // Keys that exist only here stay. Keys that also appear in other take other's value.
      blobs_.MergeFrom(other.blobs_);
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
            // Each tag-10 record carries one entry, so the loop reaches this once per entry. A key
            // that appears again replaces its earlier value.
            blobs_.AddEntriesFrom(input, _map_blobs_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
