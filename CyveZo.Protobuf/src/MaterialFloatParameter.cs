/*
 * Defines MaterialFloatParameter, a protobuf message pairing a string Key with a float
 * DefaultValue. Both fields use default presence: an empty key or a zero value counts as unset.
 * WriteTo, CalculateSize, GetHashCode and MergeFrom therefore all skip such fields. WriteTo and
 * CalculateSize must agree on the bytes produced. The stream MergeFrom reads exactly the tags
 * WriteTo writes and keeps anything else as unknown fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class MaterialFloatParameter : pb::IMessage<MaterialFloatParameter>
  {
    private static readonly pb::MessageParser<MaterialFloatParameter> _parser = new pb::MessageParser<MaterialFloatParameter>(() => new MaterialFloatParameter());
    /// <summary>
    /// Holds fields read from the wire that match no known tag; it stays null until one is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MaterialFloatParameter> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 of the descriptor held by MaterialFloatParameterReflection gives this message
      // type.
      get { return global::CyveZo.Protobuf.MaterialFloatParameterReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialFloatParameter() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialFloatParameter(MaterialFloatParameter other) : this() {
      // Strings are immutable, so sharing the reference is enough; the float is copied by value.
      key_ = other.key_;
      defaultValue_ = other.defaultValue_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MaterialFloatParameter Clone() {
      return new MaterialFloatParameter(this);
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    private string key_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Key {
      get { return key_; }
      set {
        // Null is rejected here, so Key is never null and the Length checks elsewhere cannot
        // throw.
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "default_value" field.</summary>
    public const int DefaultValueFieldNumber = 2;
    private float defaultValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float DefaultValue {
      get { return defaultValue_; }
      set {
        defaultValue_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MaterialFloatParameter);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MaterialFloatParameter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Key != other.Key) return false;
      // Compares the floats by their bits, so NaN equals NaN and 0 differs from -0, unlike the ==
      // operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(DefaultValue, other.DefaultValue)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Key.Length != 0) hash ^= Key.GetHashCode();
      // Zero is skipped to match WriteTo. Because -0f == 0F is true, a negative zero is also
      // skipped and hashes like an unset value.
      if (DefaultValue != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(DefaultValue);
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
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      // Because -0f == 0F, a negative zero is not written and reads back as 0. NaN is not equal to
      // 0F, so it is written.
      if (DefaultValue != 0F) {
        // Tag 21 is field 2 with wire type 5 (2 << 3 | 5), a fixed 32-bit value.
        output.WriteRawTag(21);
        output.WriteFloat(DefaultValue);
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
      if (DefaultValue != 0F) {
        // One tag byte plus the four bytes of a fixed32 float, so a set value always costs 5
        // bytes.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MaterialFloatParameter other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite ours, so merging can never reset Key to empty or
      // DefaultValue to zero.
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      if (other.DefaultValue != 0F) {
        DefaultValue = other.DefaultValue;
      }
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
      switch(tag) {
          default:
            // Unrecognised tags are kept so that WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Key = input.ReadString();
            break;
          }
          case 21: {
            // A later occurrence of the same tag overwrites the earlier value.
            DefaultValue = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
