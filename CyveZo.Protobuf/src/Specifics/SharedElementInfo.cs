/*
 * Declares one protobuf message with two string fields, shared_element_id and resource_name, plus
 * the reflection holder that builds its file descriptor once on first use. Both strings start
 * empty rather than null, and every method treats empty as unset: an empty string is not written,
 * not hashed and not copied by a message merge. Parsing runs through the shared Parser into
 * MergeFrom(CodedInputStream). WriteTo and CalculateSize skip the same empty fields, so the size
 * always matches the output.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/shared_element_info/shared_element_info.proto</summary>
  public static partial class SharedElementInfoReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/shared_element_info/shared_element_info.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static SharedElementInfoReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjdzcGVjaWZpY3Mvc2hhcmVkX2VsZW1lbnRfaW5mby9zaGFyZWRfZWxlbWVu",
            "dF9pbmZvLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcyJFChFTaGFyZWRF",
            "bGVtZW50SW5mbxIZChFzaGFyZWRfZWxlbWVudF9pZBgBIAEoCRIVCg1yZXNv",
            "dXJjZV9uYW1lGAIgASgJQhyqAhlDeXZlWm8uUHJvdG9idWYuU3BlY2lmaWNz",
            "YgZwcm90bzM="));
      // Registers the single message type with its two property names in field order; the empty
      // array means no other descriptors are imported.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.SharedElementInfo), global::CyveZo.Protobuf.Specifics.SharedElementInfo.Parser, new[]{ "SharedElementId", "ResourceName" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SharedElementInfo : pb::IMessage<SharedElementInfo>
  {
    private static readonly pb::MessageParser<SharedElementInfo> _parser = new pb::MessageParser<SharedElementInfo>(() => new SharedElementInfo());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SharedElementInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the only message type registered above.
      get { return global::CyveZo.Protobuf.Specifics.SharedElementInfoReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SharedElementInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SharedElementInfo(SharedElementInfo other) : this() {
      // Strings are copied by reference, which is enough because they are immutable.
      sharedElementId_ = other.sharedElementId_;
      resourceName_ = other.resourceName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SharedElementInfo Clone() {
      return new SharedElementInfo(this);
    }

    /// <summary>Field number for the "shared_element_id" field.</summary>
    public const int SharedElementIdFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string so the property never returns null.
    /// </summary>
    private string sharedElementId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SharedElementId {
      get { return sharedElementId_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the never-null invariant.
        // To clear the field, assign the empty string.
        sharedElementId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SharedElementInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SharedElementInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares ordinally, so case and culture are not folded.
      if (SharedElementId != other.SharedElementId) return false;
      if (ResourceName != other.ResourceName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are skipped, so an unset field adds nothing to the hash.
      if (SharedElementId.Length != 0) hash ^= SharedElementId.GetHashCode();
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
      if (SharedElementId.Length != 0) {
        // Tag 10 is field 1, wire type 2 (length-delimited).
        output.WriteRawTag(10);
        output.WriteString(SharedElementId);
      }
      if (ResourceName.Length != 0) {
        // Tag 18 is field 2: (2 << 3) | 2.
        output.WriteRawTag(18);
        output.WriteString(ResourceName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (SharedElementId.Length != 0) {
        // For "abc" this adds 1 tag byte + 1 length byte + 3 bytes = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SharedElementId);
      }
      if (ResourceName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResourceName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SharedElementInfo other) {
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so a source with an empty SharedElementId cannot clear
      // the target's value.
      if (other.SharedElementId.Length != 0) {
        SharedElementId = other.SharedElementId;
      }
      if (other.ResourceName.Length != 0) {
        ResourceName = other.ResourceName;
      }
      // Unknown fields from both sides are combined rather than one replacing the other.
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
            // A later tag-10 record replaces any earlier value, so for this string field the last
            // occurrence wins.
            SharedElementId = input.ReadString();
            break;
          }
          case 18: {
            ResourceName = input.ReadString();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
