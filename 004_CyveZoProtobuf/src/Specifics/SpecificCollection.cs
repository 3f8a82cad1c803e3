#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/collection/specific_collection.proto</summary>
  public static partial class SpecificCollectionReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/collection/specific_collection.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static SpecificCollectionReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci5zcGVjaWZpY3MvY29sbGVjdGlvbi9zcGVjaWZpY19jb2xsZWN0aW9uLnBy",
            "b3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxpEc3BlY2lmaWNzL3RyYW5zZmVy",
            "X2VsZW1lbnRfaW5mby9vcHRpb25hbF90cmFuc2Zlcl9lbGVtZW50X2luZm8u",
            "cHJvdG8iZgoSU3BlY2lmaWNDb2xsZWN0aW9uElAKFXRyYW5zZmVyX2VsZW1l",
            "bnRfaW5mbxgBIAEoCzIxLnZyb2lkX2NvcmUuc3BlY2lmaWNzLk9wdGlvbmFs",
            "VHJhbnNmZXJFbGVtZW50SW5mb0IcqgIZQ3l2ZVpvLlByb3RvYnVmLlNwZWNp",
            "Zmljc2IGcHJvdG8z"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.SpecificCollection), global::CyveZo.Protobuf.Specifics.SpecificCollection.Parser, new[]{ "TransferElementInfo" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SpecificCollection : pb::IMessage<SpecificCollection>
  {
    private static readonly pb::MessageParser<SpecificCollection> _parser = new pb::MessageParser<SpecificCollection>(() => new SpecificCollection());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SpecificCollection> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.SpecificCollectionReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpecificCollection() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpecificCollection(SpecificCollection other) : this() {
      transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpecificCollection Clone() {
      return new SpecificCollection(this);
    }

    /// <summary>Field number for the "transfer_element_info" field.</summary>
    public const int TransferElementInfoFieldNumber = 1;
    private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
      get { return transferElementInfo_; }
      set {
        transferElementInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SpecificCollection);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SpecificCollection other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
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
      if (transferElementInfo_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(TransferElementInfo);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (transferElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SpecificCollection other) {
      if (other == null) {
        return;
      }
      if (other.transferElementInfo_ != null) {
        if (transferElementInfo_ == null) {
          TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
        }
        TransferElementInfo.MergeFrom(other.TransferElementInfo);
      }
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
            if (transferElementInfo_ == null) {
              TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
            }
            input.ReadMessage(TransferElementInfo);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
