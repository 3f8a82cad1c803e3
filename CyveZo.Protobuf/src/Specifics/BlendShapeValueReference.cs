/*
 * Defines the reflection holder for four blend-shape reference messages and the
 * BlendShapeValueReference message, which carries a single string field. The static constructor
 * decodes the embedded descriptor once and links each message type to its CLR class, parser and
 * property names. BlendShapeValueReference.Descriptor then reads entry 0 of that file descriptor.
 * The message works the usual Google.Protobuf way: CalculateSize and WriteTo skip FloatId while it
 * is empty, and MergeFrom(CodedInputStream) dispatches on wire tags. Tags it does not recognise go
 * into _unknownFields, so they are written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/base/blend_shape_reference.proto</summary>
  public static partial class BlendShapeReferenceReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/base/blend_shape_reference.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BlendShapeReferenceReflection() {
      // The descriptor is stored as base64 text and turned back into bytes here, once, when the
      // class is first touched. FromGeneratedCode then parses those bytes, so they must describe
      // exactly the types listed below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CipzcGVjaWZpY3MvYmFzZS9ibGVuZF9zaGFwZV9yZWZlcmVuY2UucHJvdG8S",
            "FHZyb2lkX2NvcmUuc3BlY2lmaWNzIiwKGEJsZW5kU2hhcGVWYWx1ZVJlZmVy",
            "ZW5jZRIQCghmbG9hdF9pZBgBIAEoCSJkCidCbGVuZFNoYXBlQm9uZVRyYW5z",
            "Zm9ybVJlZmVyZW5jZUVsZW1lbnQSJQodYm9uZV90cmFuc2Zvcm1fcGFyYW1l",
            "dGVyX25hbWUYASABKAkSEgoKbXVsdGlwbGllchgCIAEoAiJzCiBCbGVuZFNo",
            "YXBlQm9uZVRyYW5zZm9ybVJlZmVyZW5jZRJPCghlbGVtZW50cxgBIAMoCzI9",
            "LnZyb2lkX2NvcmUuc3BlY2lmaWNzLkJsZW5kU2hhcGVCb25lVHJhbnNmb3Jt",
            "UmVmZXJlbmNlRWxlbWVudCLkAQoTQmxlbmRTaGFwZVJlZmVyZW5jZRIeChZi",
            "bGVuZF9zaGFwZV9jb21wYXRfa2V5GAEgASgJEkkKD3ZhbHVlX3JlZmVyZW5j",
            "ZRgCIAEoCzIuLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkJsZW5kU2hhcGVWYWx1",
            "ZVJlZmVyZW5jZUgAEloKGGJvbmVfdHJhbnNmb3JtX3JlZmVyZW5jZRgDIAEo",
            "CzI2LnZyb2lkX2NvcmUuc3BlY2lmaWNzLkJsZW5kU2hhcGVCb25lVHJhbnNm",
            "b3JtUmVmZXJlbmNlSABCBgoEYm9keUIcqgIZQ3l2ZVpvLlByb3RvYnVmLlNw",
            "ZWNpZmljc2IGcHJvdG8z"));
      // There are no dependencies, so the dependency array is empty. The four GeneratedClrTypeInfo
      // entries must follow the descriptor's message order, because each class looks up its
      // descriptor by index. The property-name arrays must match the C# property names.
      // BlendShapeReference also names "Body" as its oneof.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BlendShapeValueReference), global::CyveZo.Protobuf.Specifics.BlendShapeValueReference.Parser, new[]{ "FloatId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReferenceElement), global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReferenceElement.Parser, new[]{ "BoneTransformParameterName", "Multiplier" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReference), global::CyveZo.Protobuf.Specifics.BlendShapeBoneTransformReference.Parser, new[]{ "Elements" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BlendShapeReference), global::CyveZo.Protobuf.Specifics.BlendShapeReference.Parser, new[]{ "BlendShapeCompatKey", "ValueReference", "BoneTransformReference" }, new[]{ "Body" }, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlendShapeValueReference : pb::IMessage<BlendShapeValueReference>
  {
    /// <summary>
    /// One parser is shared by all callers. Its factory returns an empty instance, which parsing
    /// then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<BlendShapeValueReference> _parser = new pb::MessageParser<BlendShapeValueReference>(() => new BlendShapeValueReference());
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read or merged in, so ordinary messages
    /// allocate nothing here.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BlendShapeValueReference> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches BlendShapeValueReference's position in the GeneratedClrTypeInfo list built
      // by the static constructor.
      get { return global::CyveZo.Protobuf.Specifics.BlendShapeReferenceReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeValueReference() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeValueReference(BlendShapeValueReference other) : this() {
      floatId_ = other.floatId_;
      // Strings are immutable in .NET, so sharing the reference gives an independent copy. Only
      // the unknown-field set is cloned.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeValueReference Clone() {
      return new BlendShapeValueReference(this);
    }

    /// <summary>Field number for the "float_id" field.</summary>
    public const int FloatIdFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string. The setter rejects null, so the Length checks in the methods
    /// below never meet a null.
    /// </summary>
    private string floatId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FloatId {
      get { return floatId_; }
      set {
        floatId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeValueReference);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BlendShapeValueReference other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // C# == on strings compares their characters, not their references.
      if (FloatId != other.FloatId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1, and an empty FloatId adds nothing. An empty message therefore hashes
      // to 1, matching what Equals treats as equal.
      if (FloatId.Length != 0) hash ^= FloatId.GetHashCode();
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
      if (FloatId.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (length-delimited), that is (1 << 3) | 2. WriteString
        // then writes the length and the UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(FloatId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (FloatId.Length != 0) {
        // One tag byte plus ComputeStringSize, which counts the length prefix and the UTF-8 bytes.
        // Example: "abc" gives 1 + 1 + 3 = 5 bytes. This must agree with what WriteTo emits.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FloatId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BlendShapeValueReference other) {
      if (other == null) {
        return;
      }
      // An empty FloatId in other counts as unset, so merging can never clear a non-empty value
      // here.
      if (other.FloatId.Length != 0) {
        FloatId = other.FloatId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type, and 4 means end-group. Returning lets the
      // reader of the enclosing group match it.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Covers any other tag, including field 1 arriving with a different wire type. The
            // field is kept so WriteTo can emit it again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If tag 10 appears more than once, the last string read wins.
            FloatId = input.ReadString();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
