/*
 * Holds three string fields (a transfer element id, a resource name and an original specific
 * element id) and builds the reflection descriptor for that message, which imports no other file.
 * An empty string is both the default and the unset value, so hashing, sizing, writing and merging
 * skip empty fields, while Equals compares them directly. Setters reject null, so the fields are
 * never null and the Length checks throughout need no null test.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  public static class TransferElementInfoReflection {

    #region Descriptor
    private static pbr::FileDescriptor descriptor;
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// Runs once, before Descriptor is first read. The base64 text is a serialized file descriptor
    /// with no dependencies. Its single message is bound to TransferElementInfo, its parser and
    /// three property names listed in the order of the fields they map to.
    /// </summary>
    static TransferElementInfoReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjtzcGVjaWZpY3MvdHJhbnNmZXJfZWxlbWVudF9pbmZvL3RyYW5zZmVyX2Vs",
            "ZW1lbnRfaW5mby5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MibwoTVHJh",
            "bnNmZXJFbGVtZW50SW5mbxIbChN0cmFuc2Zlcl9lbGVtZW50X2lkGAEgASgJ",
            "EhUKDXJlc291cmNlX25hbWUYAiABKAkSJAocb3JpZ2luYWxfc3BlY2lmaWNf",
            "ZWxlbWVudF9pZBgDIAEoCUIfqgIcVlJvaWRDb3JlLlByb3RvYnVmLlNwZWNp",
            "Zmljc2IGcHJvdG8z"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.TransferElementInfo), global::CyveZo.Protobuf.Specifics.TransferElementInfo.Parser, new[]{ "TransferElementId", "ResourceName", "OriginalSpecificElementId" }, null, null, null)
          }));
    }
    #endregion

  }
#region Messages

  public sealed class TransferElementInfo : pb::IMessage<TransferElementInfo>
  {
    private static readonly pb::MessageParser<TransferElementInfo> _parser = new pb::MessageParser<TransferElementInfo>(() => new TransferElementInfo());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransferElementInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.TransferElementInfoReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferElementInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferElementInfo(TransferElementInfo other) : this() {
      // Strings are immutable, so copying the references gives an independent copy; only the
      // unknown fields need a Clone call.
      transferElementId_ = other.transferElementId_;
      resourceName_ = other.resourceName_;
      originalSpecificElementId_ = other.originalSpecificElementId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransferElementInfo Clone() {
      return new TransferElementInfo(this);
    }

    /// <summary>Field number for the "transfer_element_id" field.</summary>
    public const int TransferElementIdFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, the default for an unset string field, so the Length tests
    /// below hold from construction.
    /// </summary>
    private string transferElementId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TransferElementId {
      get { return transferElementId_; }
      set {
        // CheckNotNull throws on null instead of storing it, so assign "" to clear the field. The
        // other two setters follow the same rule.
        transferElementId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "resource_name" field.</summary>
    public const int ResourceNameFieldNumber = 2;
    private string resourceName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ResourceName {
      get { return resourceName_; }
      set {
        resourceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "original_specific_element_id" field.</summary>
    public const int OriginalSpecificElementIdFieldNumber = 3;
    private string originalSpecificElementId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OriginalSpecificElementId {
      get { return originalSpecificElementId_; }
      set {
        originalSpecificElementId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TransferElementInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransferElementInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ordinal string comparison via !=. An unset field and an explicit "" are the same value and
      // compare equal.
      if (TransferElementId != other.TransferElementId) return false;
      if (ResourceName != other.ResourceName) return false;
      if (OriginalSpecificElementId != other.OriginalSpecificElementId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are skipped, which agrees with Equals since "" is the unset value. A message
      // with all three empty and no unknown fields hashes to 1.
      if (TransferElementId.Length != 0) hash ^= TransferElementId.GetHashCode();
      if (ResourceName.Length != 0) hash ^= ResourceName.GetHashCode();
      if (OriginalSpecificElementId.Length != 0) hash ^= OriginalSpecificElementId.GetHashCode();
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
      if (TransferElementId.Length != 0) {
        // Tag 10 is field 1 with wire type 2: (1 << 3) | 2, and 18 and 26 follow for fields 2 and
        // 3. Empty strings are not written and read back as the default "".
        output.WriteRawTag(10);
        output.WriteString(TransferElementId);
      }
      if (ResourceName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ResourceName);
      }
      if (OriginalSpecificElementId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(OriginalSpecificElementId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TransferElementId.Length != 0) {
        // Tag byte plus the UTF-8 length prefix and bytes: for "abc", ComputeStringSize gives 1 +
        // 3 = 4, so the field adds 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransferElementId);
      }
      if (ResourceName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResourceName);
      }
      if (OriginalSpecificElementId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OriginalSpecificElementId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TransferElementInfo other) {
      if (other == null) {
        return;
      }
      // Only non-empty strings overwrite, so other cannot clear a value here. With ResourceName
      // "a" here and "" in other, it stays "a".
      if (other.TransferElementId.Length != 0) {
        TransferElementId = other.TransferElementId;
      }
      if (other.ResourceName.Length != 0) {
        ResourceName = other.ResourceName;
      }
      if (other.OriginalSpecificElementId.Length != 0) {
        OriginalSpecificElementId = other.OriginalSpecificElementId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, ending the loop. Unrecognized tags are kept in
      // _unknownFields and written back by WriteTo.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // Each occurrence replaces the previous value, so if the same field appears twice on the
          // wire, the last one wins.
          TransferElementId = input.ReadString();
          break;
        }
        case 18: {
          ResourceName = input.ReadString();
          break;
        }
        case 26: {
          OriginalSpecificElementId = input.ReadString();
          break;
        }
      }
      }
    }

  }

#endregion
}

#endregion Designer generated code
