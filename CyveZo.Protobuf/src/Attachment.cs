/*
 * Defines the Attachment protocol buffer message and the reflection holder that builds its file
 * descriptor. The message carries an optional asset header and a one-of named Body whose only case
 * is a VRM spring bone attachment; body_ and bodyCase_ together record which case is set. Parsing
 * reads tagged fields through MergeFrom(CodedInputStream), and serialization writes them in field
 * order through WriteTo. CalculateSize must count exactly the bytes WriteTo emits. Fields with
 * unrecognized tags are kept in _unknownFields so they survive a parse-and-write round trip, and
 * Clone, Equals and MergeFrom all carry them along.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/attachment/attachment.proto</summary>
  public static partial class AttachmentReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/attachment/attachment.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Built once by the static constructor and shared by every Attachment; MessageTypes[0] in it
    /// is the Attachment message.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static AttachmentReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJhc3NldHMvYXR0YWNobWVudC9hdHRhY2htZW50LnByb3RvEgp2cm9pZF9j",
            "b3JlGhNhc3NldHMvaGVhZGVyLnByb3RvGjJhc3NldHMvYXR0YWNobWVudC92",
            "cm1fc3ByaW5nX2JvbmVfYXR0YWNobWVudC5wcm90byKOAQoKQXR0YWNobWVu",
            "dBItCgxhc3NldF9oZWFkZXIYASABKAsyFy52cm9pZF9jb3JlLkFzc2V0SGVh",
            "ZGVyEkkKGnZybV9zcHJpbmdfYm9uZV9hdHRhY2htZW50GAIgASgLMiMudnJv",
            "aWRfY29yZS5WUk1TcHJpbmdCb25lQXR0YWNobWVudEgAQgYKBGJvZHlCEqoC",
            "D0N5dmVaby5Qcm90b2J1ZmIGcHJvdG8z"));
      // The descriptors of the two imported files are read first, which runs their own static
      // initialization, because this descriptor cannot be built without them. The type info lists
      // the message's property names in field order and "Body" as its single one-of.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.VrmSpringBoneAttachmentReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Attachment), global::CyveZo.Protobuf.Attachment.Parser, new[]{ "AssetHeader", "VrmSpringBoneAttachment" }, new[]{ "Body" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Attachment : pb::IMessage<Attachment>
  {
    /// <summary>
    /// Every parse through Parser starts from a fresh, empty Attachment made by this factory.
    /// </summary>
    private static readonly pb::MessageParser<Attachment> _parser = new pb::MessageParser<Attachment>(() => new Attachment());
    /// <summary>
    /// Stays null until a field with an unrecognized tag is read or merged in; every method below
    /// treats null as "no unknown fields".
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Attachment> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.AttachmentReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Attachment() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Attachment(Attachment other) : this() {
      // Produces a deep copy: the header and any set body are cloned rather than shared, and no
      // body is copied when the source case is None.
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      switch (other.BodyCase) {
        case BodyOneofCase.VrmSpringBoneAttachment:
          VrmSpringBoneAttachment = other.VrmSpringBoneAttachment.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Attachment Clone() {
      return new Attachment(this);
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

    /// <summary>Field number for the "vrm_spring_bone_attachment" field.</summary>
    public const int VrmSpringBoneAttachmentFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.VRMSpringBoneAttachment VrmSpringBoneAttachment {
      // Reading the property while the one-of is empty returns null rather than throwing.
      get { return bodyCase_ == BodyOneofCase.VrmSpringBoneAttachment ? (global::CyveZo.Protobuf.VRMSpringBoneAttachment) body_ : null; }
      set {
        body_ = value;
        // Assigning null resets the case to None, so the same property both sets and clears the
        // body.
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.VrmSpringBoneAttachment;
      }
    }

    /// <summary>
    /// Holds the value of whichever Body case is set; bodyCase_ tells how to cast it, and the two
    /// always change together.
    /// </summary>
    private object body_;
    /// <summary>Enum of possible cases for the "body" oneof.</summary>
    public enum BodyOneofCase {
      None = 0,
      /// <summary>
      /// The case value equals the number of the field it stands for, 2.
      /// </summary>
      VrmSpringBoneAttachment = 2,
    }
    private BodyOneofCase bodyCase_ = BodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BodyOneofCase BodyCase {
      get { return bodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearBody() {
      // Resets the case and drops the stored value together, so the getter returns null
      // afterwards.
      bodyCase_ = BodyOneofCase.None;
      body_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Attachment);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Attachment other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Sub-messages are compared by value through their own Equals; after that, the one-of case
      // and the unknown fields must also match.
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (!object.Equals(VrmSpringBoneAttachment, other.VrmSpringBoneAttachment)) return false;
      if (BodyCase != other.BodyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Field hashes are combined with XOR, starting from 1. Unset fields are skipped and the case
      // number is mixed in, so equal messages always get equal hashes.
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      if (bodyCase_ == BodyOneofCase.VrmSpringBoneAttachment) hash ^= VrmSpringBoneAttachment.GetHashCode();
      hash ^= (int) bodyCase_;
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
        // Tag 10 is field 1 shifted left three bits, combined with wire type 2 (length-delimited):
        // 1 << 3 | 2 = 10.
        output.WriteRawTag(10);
        output.WriteMessage(AssetHeader);
      }
      if (bodyCase_ == BodyOneofCase.VrmSpringBoneAttachment) {
        // Tag 18 is field 2 with wire type 2: 2 << 3 | 2 = 18.
        output.WriteRawTag(18);
        output.WriteMessage(VrmSpringBoneAttachment);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (assetHeader_ != null) {
        // Each tag fits in one byte, and ComputeMessageSize counts the nested message's length
        // prefix plus its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
      }
      if (bodyCase_ == BodyOneofCase.VrmSpringBoneAttachment) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VrmSpringBoneAttachment);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Attachment other) {
      if (other == null) {
        return;
      }
      // A set header in other is merged field by field into this one rather than replacing it; an
      // empty local header is created first when none exists.
      if (other.assetHeader_ != null) {
        if (assetHeader_ == null) {
          AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      switch (other.BodyCase) {
        case BodyOneofCase.VrmSpringBoneAttachment:
          // The body follows the same rule: an existing spring bone attachment is merged into, not
          // replaced.
          if (VrmSpringBoneAttachment == null) {
            VrmSpringBoneAttachment = new global::CyveZo.Protobuf.VRMSpringBoneAttachment();
          }
          VrmSpringBoneAttachment.MergeFrom(other.VrmSpringBoneAttachment);
          break;
      }

      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group, so reading stops there and control returns to the
      // enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not handled below is stored as an unknown field rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Repeated occurrences of field 1 in the input merge into the same header.
            if (assetHeader_ == null) {
              AssetHeader = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(AssetHeader);
            break;
          }
          case 18: {
            // The body is read into a fresh message seeded with any body already set, then
            // assigned. Repeated occurrences therefore merge, and the assignment also sets
            // bodyCase_.
            global::CyveZo.Protobuf.VRMSpringBoneAttachment subBuilder = new global::CyveZo.Protobuf.VRMSpringBoneAttachment();
            if (bodyCase_ == BodyOneofCase.VrmSpringBoneAttachment) {
              subBuilder.MergeFrom(VrmSpringBoneAttachment);
            }
            input.ReadMessage(subBuilder);
            VrmSpringBoneAttachment = subBuilder;
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
