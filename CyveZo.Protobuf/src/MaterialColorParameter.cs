/*
 * Pairs a string key with a default Color as a protobuf message, and sets up that message's
 * descriptor. MaterialColorParameterReflection's static constructor builds the file descriptor
 * once from embedded bytes and from the Color descriptor it depends on.
 * MaterialColorParameter.Descriptor then picks the first message type from it. The message reads
 * and writes its two fields, keeps unrecognised ones, and supports cloning, merging and value
 * equality.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/material/material_color_parameter.proto</summary>
  public static class MaterialColorParameterReflection {
    #region Descriptor
    /// <summary>File descriptor for assets/material/material_color_parameter.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Decodes the Base64 text into descriptor bytes. It passes ColorReflection.Descriptor as the
    /// file this one depends on, so that descriptor is initialised first.
    /// </summary>
    static MaterialColorParameterReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci5hc3NldHMvbWF0ZXJpYWwvbWF0ZXJpYWxfY29sb3JfcGFyYW1ldGVyLnBy",
            "b3RvEgp2cm9pZF9jb3JlGhZwcmltaXRpdmVzL2NvbG9yLnByb3RvIk8KFk1h",
            "dGVyaWFsQ29sb3JQYXJhbWV0ZXISCwoDa2V5GAEgASgJEigKDWRlZmF1bHRf",
            "dmFsdWUYAiABKAsyES52cm9pZF9jb3JlLkNvbG9yQhWqAhJWUm9pZENvcmUu",
            "UHJvdG9idWZiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.ColorReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.MaterialColorParameter), global::CyveZo.Protobuf.MaterialColorParameter.Parser, new[]{ "Key", "DefaultValue" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class MaterialColorParameter : pb::IMessage<MaterialColorParameter> {
    private static readonly pb::MessageParser<MaterialColorParameter> _parser = new pb::MessageParser<MaterialColorParameter>(() => new MaterialColorParameter());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MaterialColorParameter> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is used because this message is the first message type in the file descriptor.
      get { return global::CyveZo.Protobuf.MaterialColorParameterReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialColorParameter() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialColorParameter(MaterialColorParameter other) : this() {
      key_ = other.key_;
      // Color is cloned so that the copy owns its instance; null stays null, meaning no default is
      // set.
      defaultValue_ = other.defaultValue_ != null ? other.defaultValue_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialColorParameter Clone() {
      return new MaterialColorParameter(this);
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    private string key_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Key {
      get { return key_; }
      set {
        // Rejects null with ArgumentNullException; the empty string is the unset value and is
        // never serialised.
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "default_value" field.</summary>
    public const int DefaultValueFieldNumber = 2;
    private global::CyveZo.Protobuf.Color defaultValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Color DefaultValue {
      get { return defaultValue_; }
      set {
        defaultValue_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MaterialColorParameter);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MaterialColorParameter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Key != other.Key) return false;
      // object.Equals handles a null Color on either side before it defers to Color's own Equals.
      if (!object.Equals(DefaultValue, other.DefaultValue)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Unset fields add nothing to the hash, which keeps it consistent with Equals.
      int hash = 1;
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
        // 10 is (1 << 3) | 2 for the length-delimited key; 18 below is (2 << 3) | 2 for the Color
        // sub-message.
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
    public void MergeFrom(MaterialColorParameter other) {
      if (other == null) {
        return;
      }
      // An empty key in the source never clears this key.
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      if (other.defaultValue_ != null) {
        // Merges into a fresh Color rather than sharing the source's instance.
        if (defaultValue_ == null) {
          defaultValue_ = new global::CyveZo.Protobuf.Color();
        }
        DefaultValue.MergeFrom(other.DefaultValue);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Consumes tags until ReadTag yields 0 at end of input; unrecognised tags are stored in
      // _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Key = input.ReadString();
            break;
          }
          case 18: {
            // An existing Color is merged into, so repeated occurrences of field 2 combine.
            if (defaultValue_ == null) {
              defaultValue_ = new global::CyveZo.Protobuf.Color();
            }
            input.ReadMessage(defaultValue_);
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
