/*
 * Defines GenericAsset, a protobuf message holding one optional AssetHeader, together with the
 * reflection holder that builds its file descriptor against the header file's descriptor.
 * GenericAsset.Descriptor reads the first message type from that file descriptor. The class stores
 * the header reference plus any unrecognised fields. WriteTo and CalculateSize must agree byte for
 * byte, and both MergeFrom overloads fill the same state, one from another instance and one from
 * the wire. Unknown fields are carried through copying, equality, hashing and output, so nothing
 * read is lost when the message is written again.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/generic_asset.proto</summary>
  public static partial class GenericAssetReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/generic_asset.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, on first use of the class. Reading HeaderReflection.Descriptor first makes sure
    /// the dependency is built before this file is linked to it.
    /// </summary>
    static GenericAssetReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chphc3NldHMvZ2VuZXJpY19hc3NldC5wcm90bxIKdnJvaWRfY29yZRoTYXNz",
            "ZXRzL2hlYWRlci5wcm90byI3CgxHZW5lcmljQXNzZXQSJwoGaGVhZGVyGAEg",
            "ASgLMhcudnJvaWRfY29yZS5Bc3NldEhlYWRlckISqgIPQ3l2ZVpvLlByb3Rv",
            "YnVmYgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.GenericAsset), global::CyveZo.Protobuf.GenericAsset.Parser, new[]{ "Header" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GenericAsset : pb::IMessage<GenericAsset>
  {
    /// <summary>
    /// Shared parser whose factory creates an empty GenericAsset for each parse.
    /// </summary>
    private static readonly pb::MessageParser<GenericAsset> _parser = new pb::MessageParser<GenericAsset>(() => new GenericAsset());
    /// <summary>
    /// Holds fields read from the wire that match no known tag; it stays null until the first such
    /// field appears.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GenericAsset> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because this file's descriptor declares only GenericAsset.
      get { return global::CyveZo.Protobuf.GenericAssetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GenericAsset() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GenericAsset(GenericAsset other) : this() {
      // The header is copied through its own Clone, so the copy does not share the source's
      // instance; a null header stays null.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GenericAsset Clone() {
      return new GenericAsset(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    private global::CyveZo.Protobuf.AssetHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.AssetHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GenericAsset);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GenericAsset other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null headers as equal and otherwise defers to AssetHeader's
      // Equals.
      if (!object.Equals(Header, other.Header)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starting at 1 and XOR-ing only the parts that are present means an instance with no header
      // and no unknown fields hashes to 1.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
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
      // An absent header writes nothing. Tag 10 is field 1 with wire type 2 (1 << 3 | 2), a
      // length-delimited nested message.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (header_ != null) {
        // One byte for tag 10 plus the length-prefixed size of the header; this must match what
        // WriteTo emits.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GenericAsset other) {
      if (other == null) {
        return;
      }
      // A present header is merged field by field into ours, which is created empty first if
      // needed, rather than replacing ours.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::CyveZo.Protobuf.AssetHeader();
        }
        Header.MergeFrom(other.Header);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 in the low three bits marks the end of an enclosing group, so control goes
      // back to the caller that is reading that group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored rather than skipped, so WriteTo can reproduce them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated header field on the wire merges into the header already read instead of
            // replacing it.
            if (header_ == null) {
              Header = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(Header);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
