/*
 * Defines a protobuf message that groups six optional nested messages, fields 1 to 6, along with
 * the reflection holder that builds its file descriptor. The descriptor is built once, in a static
 * constructor, from embedded serialized data and the descriptors of the files it imports. An
 * instance is filled either by MergeFrom(CodedInputStream), which reads tags from a stream, or by
 * MergeFrom of another instance. WriteTo and CalculateSize walk the same fields in the same order
 * to produce and measure the wire form. Unknown fields met while parsing are kept and written back
 * out after the known ones.
 */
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

    /// <summary>
    /// Runs once, on first use of the class. Reading each import's Descriptor in the array below
    /// runs that import's own static initializer first, so the dependencies exist before this
    /// descriptor is built from them.
    /// </summary>
    static SpecificCollectionReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci5zcGVjaWZpY3MvY29sbGVjdGlvbi9zcGVjaWZpY19jb2xsZWN0aW9uLnBy",
            "b3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxpEc3BlY2lmaWNzL3RyYW5zZmVy",
            "X2VsZW1lbnRfaW5mby9vcHRpb25hbF90cmFuc2Zlcl9lbGVtZW50X2luZm8u",
            "cHJvdG8aHXNwZWNpZmljcy9jb21tb24vY29tbW9uLnByb3RvGhlzcGVjaWZp",
            "Y3MvYmFzZS9iYXNlLnByb3RvGiFzcGVjaWZpY3MvYWRkaXRpb24vYWRkaXRp",
            "b24ucHJvdG8aHXNwZWNpZmljcy9nbG9iYWwvZ2xvYmFsLnByb3RvGhlzcGVj",
            "aWZpY3MvYmxvYi9ibG9iLnByb3RvIsgCChJTcGVjaWZpY0NvbGxlY3Rpb24S",
            "UAoVdHJhbnNmZXJfZWxlbWVudF9pbmZvGAEgASgLMjEudnJvaWRfY29yZS5z",
            "cGVjaWZpY3MuT3B0aW9uYWxUcmFuc2ZlckVsZW1lbnRJbmZvEiwKBmNvbW1v",
            "bhgCIAEoCzIcLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkNvbW1vbhIoCgRiYXNl",
            "GAMgASgLMhoudnJvaWRfY29yZS5zcGVjaWZpY3MuQmFzZRIwCghhZGRpdGlv",
            "bhgEIAEoCzIeLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkFkZGl0aW9uEiwKBmds",
            "b2JhbBgFIAEoCzIcLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkdsb2JhbBIoCgRi",
            "bG9iGAYgASgLMhoudnJvaWRfY29yZS5zcGVjaWZpY3MuQmxvYkIcqgIZQ3l2",
            "ZVpvLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // The six names must match the message's property names, in field order, because reflection
      // finds the accessors by these names.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.CommonReflection.Descriptor, global::CyveZo.Protobuf.Specifics.BaseReflection.Descriptor, global::CyveZo.Protobuf.Specifics.AdditionReflection.Descriptor, global::CyveZo.Protobuf.Specifics.GlobalReflection.Descriptor, global::CyveZo.Protobuf.Specifics.BlobReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.SpecificCollection), global::CyveZo.Protobuf.Specifics.SpecificCollection.Parser, new[]{ "TransferElementInfo", "Common", "Base", "Addition", "Global", "Blob" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SpecificCollection : pb::IMessage<SpecificCollection>
  {
    /// <summary>
    /// One shared parser; each parse starts from a fresh instance made by the factory lambda, so
    /// parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<SpecificCollection> _parser = new pb::MessageParser<SpecificCollection>(() => new SpecificCollection());
    /// <summary>
    /// Stays null until parsing meets an unrecognised tag; every method below checks it for null
    /// before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SpecificCollection> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes index 0 because this is the first message type declared in the file descriptor.
      // Reading it runs the reflection holder's static constructor if that has not run yet.
      get { return global::CyveZo.Protobuf.Specifics.SpecificCollectionReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpecificCollection() {
      // Partial method hook. If no other part of the partial class implements it, the call does
      // nothing.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SpecificCollection(SpecificCollection other) : this() {
      transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
      common_ = other.common_ != null ? other.common_.Clone() : null;
      base_ = other.base_ != null ? other.base_.Clone() : null;
      addition_ = other.addition_ != null ? other.addition_.Clone() : null;
      global_ = other.global_ != null ? other.global_.Clone() : null;
      blob_ = other.blob_ != null ? other.blob_.Clone() : null;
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
      // The setter has no null check; null is how the field is marked absent, and then WriteTo and
      // CalculateSize skip it.
      set {
        transferElementInfo_ = value;
      }
    }

    /// <summary>Field number for the "common" field.</summary>
    public const int CommonFieldNumber = 2;
    private global::CyveZo.Protobuf.Specifics.Common common_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Common Common {
      get { return common_; }
      set {
        common_ = value;
      }
    }

    /// <summary>Field number for the "base" field.</summary>
    public const int BaseFieldNumber = 3;
    private global::CyveZo.Protobuf.Specifics.Base base_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Base Base {
      get { return base_; }
      set {
        base_ = value;
      }
    }

    /// <summary>Field number for the "addition" field.</summary>
    public const int AdditionFieldNumber = 4;
    private global::CyveZo.Protobuf.Specifics.Addition addition_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Addition Addition {
      get { return addition_; }
      set {
        addition_ = value;
      }
    }

    /// <summary>Field number for the "global" field.</summary>
    public const int GlobalFieldNumber = 5;
    private global::CyveZo.Protobuf.Specifics.Global global_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Global Global {
      get { return global_; }
      set {
        global_ = value;
      }
    }

    /// <summary>Field number for the "blob" field.</summary>
    public const int BlobFieldNumber = 6;
    private global::CyveZo.Protobuf.Specifics.Blob blob_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Blob Blob {
      get { return blob_; }
      set {
        blob_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SpecificCollection);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SpecificCollection other) {
      // A null argument, which is also what Equals(object) passes for a non-SpecificCollection,
      // compares unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats a null field and an empty nested instance as different. This matches
      // the wire, since an empty instance is still written as a zero-length entry.
      if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
      if (!object.Equals(Common, other.Common)) return false;
      if (!object.Equals(Base, other.Base)) return false;
      if (!object.Equals(Addition, other.Addition)) return false;
      if (!object.Equals(Global, other.Global)) return false;
      if (!object.Equals(Blob, other.Blob)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XOR of the hashes of the fields that are set, starting from 1, so an empty message hashes
      // to 1. Null fields add nothing, and equal messages give equal hashes.
      int hash = 1;
      if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
      if (common_ != null) hash ^= Common.GetHashCode();
      if (base_ != null) hash ^= Base.GetHashCode();
      if (addition_ != null) hash ^= Addition.GetHashCode();
      if (global_ != null) hash ^= Global.GetHashCode();
      if (blob_ != null) hash ^= Blob.GetHashCode();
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
      // Fields go out in field-number order. Each tag is the field number shifted left by three,
      // ORed with wire type 2 for length-delimited; for example field 3 gives 3 << 3 | 2 = 26.
      if (transferElementInfo_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(TransferElementInfo);
      }
      if (common_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Common);
      }
      if (base_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Base);
      }
      if (addition_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Addition);
      }
      if (global_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Global);
      }
      if (blob_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Blob);
      }
      // Unknown fields kept from parsing are appended after the known ones, so data this schema
      // does not know about still round-trips.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must stay in step with WriteTo. Each field costs one tag byte, since every tag here is
      // below 128, plus ComputeMessageSize, which counts the length prefix and the body; for
      // example, a 5-byte Common adds 1 + 1 + 5 = 7.
      int size = 0;
      if (transferElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
      }
      if (common_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Common);
      }
      if (base_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Base);
      }
      if (addition_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Addition);
      }
      if (global_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Global);
      }
      if (blob_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Blob);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SpecificCollection other) {
      // Merging null is a no-op and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A set source field is merged into this side, first creating an empty instance when this
      // side is unset. A null source field never clears a set value here, so a merge cannot remove
      // a field.
      if (other.transferElementInfo_ != null) {
        if (transferElementInfo_ == null) {
          TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
        }
        TransferElementInfo.MergeFrom(other.TransferElementInfo);
      }
      if (other.common_ != null) {
        if (common_ == null) {
          Common = new global::CyveZo.Protobuf.Specifics.Common();
        }
        Common.MergeFrom(other.Common);
      }
      if (other.base_ != null) {
        if (base_ == null) {
          Base = new global::CyveZo.Protobuf.Specifics.Base();
        }
        Base.MergeFrom(other.Base);
      }
      if (other.addition_ != null) {
        if (addition_ == null) {
          Addition = new global::CyveZo.Protobuf.Specifics.Addition();
        }
        Addition.MergeFrom(other.Addition);
      }
      if (other.global_ != null) {
        if (global_ == null) {
          Global = new global::CyveZo.Protobuf.Specifics.Global();
        }
        Global.MergeFrom(other.Global);
      }
      if (other.blob_ != null) {
        if (blob_ == null) {
          Blob = new global::CyveZo.Protobuf.Specifics.Blob();
        }
        Blob.MergeFrom(other.Blob);
      }
      // Combines both unknown-field sets; the result is null only when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // Tags are matched as whole values, field number and wire type together, so a known field
      // number that arrives with a different wire type falls to default and is kept as unknown.
      switch(tag) {
          default:
            // Unrecognised tags are kept, not dropped, so WriteTo can write them back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A message that repeats in the input is merged into the instance already read rather
            // than replacing it.
            if (transferElementInfo_ == null) {
              TransferElementInfo = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
            }
            input.ReadMessage(TransferElementInfo);
            break;
          }
          case 18: {
            if (common_ == null) {
              Common = new global::CyveZo.Protobuf.Specifics.Common();
            }
            input.ReadMessage(Common);
            break;
          }
          case 26: {
            if (base_ == null) {
              Base = new global::CyveZo.Protobuf.Specifics.Base();
            }
            input.ReadMessage(Base);
            break;
          }
          case 34: {
            if (addition_ == null) {
              Addition = new global::CyveZo.Protobuf.Specifics.Addition();
            }
            input.ReadMessage(Addition);
            break;
          }
          case 42: {
            if (global_ == null) {
              Global = new global::CyveZo.Protobuf.Specifics.Global();
            }
            input.ReadMessage(Global);
            break;
          }
          case 50: {
            if (blob_ == null) {
              Blob = new global::CyveZo.Protobuf.Specifics.Blob();
            }
            input.ReadMessage(Blob);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
