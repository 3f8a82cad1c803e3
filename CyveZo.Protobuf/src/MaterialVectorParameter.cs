/*
 * Defines a message that pairs a string Key with an optional Vector4 DefaultValue, plus the static
 * holder that builds its file descriptor. The holder's static constructor decodes the embedded
 * descriptor bytes once, links them to the Vector4 descriptor, and registers the message's parser
 * and property names. The message's Descriptor property reads the first message type from that
 * result. Instances are measured by CalculateSize, written by WriteTo, rebuilt by the parser
 * through MergeFrom(CodedInputStream) and combined by MergeFrom(MaterialVectorParameter). Fields
 * the reader does not recognize are kept in _unknownFields, so they survive a read-then-write
 * round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/material/material_vector_parameter.proto</summary>
  public static partial class MaterialVectorParameterReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/material/material_vector_parameter.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, on first use of the class, so Descriptor is set before any caller can read it.
    /// Vector4Reflection.Descriptor is read as a dependency, which forces that descriptor to be
    /// built before this one refers to Vector4.
    /// </summary>
    static MaterialVectorParameterReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci9hc3NldHMvbWF0ZXJpYWwvbWF0ZXJpYWxfdmVjdG9yX3BhcmFtZXRlci5w",
            "cm90bxIKdnJvaWRfY29yZRoYcHJpbWl0aXZlcy92ZWN0b3I0LnByb3RvIlIK",
            "F01hdGVyaWFsVmVjdG9yUGFyYW1ldGVyEgsKA2tleRgBIAEoCRIqCg1kZWZh",
            "dWx0X3ZhbHVlGAIgASgLMhMudnJvaWRfY29yZS5WZWN0b3I0QhKqAg9DeXZl",
            "Wm8uUHJvdG9idWZiBnByb3RvMw=="));
      // The property names Key and DefaultValue are listed in field-number order. They must match
      // the public properties so that reflection-based access, such as the JSON formatting used by
      // ToString, can reach each field.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector4Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.MaterialVectorParameter), global::CyveZo.Protobuf.MaterialVectorParameter.Parser, new[]{ "Key", "DefaultValue" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MaterialVectorParameter : pb::IMessage<MaterialVectorParameter>
  {
    /// <summary>
    /// The parser creates an empty instance through the parameterless constructor and then fills it
    /// via MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<MaterialVectorParameter> _parser = new pb::MessageParser<MaterialVectorParameter>(() => new MaterialVectorParameter());
    /// <summary>
    /// Holds fields read from input that have no case in the switch below. It stays null until one
    /// is seen, which is why every use below checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MaterialVectorParameter> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.MaterialVectorParameterReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialVectorParameter() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialVectorParameter(MaterialVectorParameter other) : this() {
      key_ = other.key_;
      // DefaultValue is deep-copied so that changing the clone's vector does not change the
      // source. The string is immutable and needs no copy.
      defaultValue_ = other.defaultValue_ != null ? other.defaultValue_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialVectorParameter Clone() {
      return new MaterialVectorParameter(this);
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null, and the empty string is what WriteTo,
    /// CalculateSize and MergeFrom treat as absent.
    /// </summary>
    private string key_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Key {
      get { return key_; }
      set {
        // Null is rejected with an exception, so Key is never null and Key.Length is always safe
        // to read elsewhere in the class.
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "default_value" field.</summary>
    public const int DefaultValueFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent. Unlike Key, the setter accepts null, which clears the field.
    /// </summary>
    private global::CyveZo.Protobuf.Vector4 defaultValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector4 DefaultValue {
      get { return defaultValue_; }
      set {
        defaultValue_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MaterialVectorParameter);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MaterialVectorParameter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Key != other.Key) return false;
      // object.Equals counts two nulls as equal and one null as unequal before it calls Vector4's
      // own Equals.
      if (!object.Equals(DefaultValue, other.DefaultValue)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default are skipped, so an instance with an empty Key, a null DefaultValue
      // and no unknown fields hashes to 1.
      if (Key.Length != 0) hash ^= Key.GetHashCode();
      if (defaultValue_ != null) hash ^= DefaultValue.GetHashCode();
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
      if (Key.Length != 0) {
        // Tag 10 is the field number shifted left three bits, combined with wire type 2
        // (length-delimited): (1 << 3) | 2 = 10. Likewise 18 = (2 << 3) | 2 for the nested
        // message.
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      if (defaultValue_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(DefaultValue);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Key.Length != 0) {
        // This adds one byte for the tag, then the length prefix and the UTF-8 bytes. For example,
        // Key "ab" gives 1 + (1 + 2) = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
      }
      if (defaultValue_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DefaultValue);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MaterialVectorParameter other) {
      if (other == null) {
        return;
      }
      // An empty Key in other counts as unset and does not overwrite this Key.
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      // A present DefaultValue is merged field by field into the existing vector instead of
      // replacing it. Values already set here that other leaves at default are kept.
      if (other.defaultValue_ != null) {
        if (defaultValue_ == null) {
          DefaultValue = new global::CyveZo.Protobuf.Vector4();
        }
        DefaultValue.MergeFrom(other.DefaultValue);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognized tags are stored rather than dropped, and this includes a known field
            // number that arrives with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Key = input.ReadString();
            break;
          }
          case 18: {
            // If tag 18 appears more than once, later occurrences merge into the same Vector4
            // instead of replacing it.
            if (defaultValue_ == null) {
              DefaultValue = new global::CyveZo.Protobuf.Vector4();
            }
            input.ReadMessage(DefaultValue);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
