#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {
#region Messages

public static class BlendShapeValueSetReflection {

  #region Descriptor
  private static pbr::FileDescriptor descriptor;
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  static BlendShapeValueSetReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Cjhhc3NldHMvYmxlbmRfc2hhcGVfdmFsdWVfc2V0L2JsZW5kX3NoYXBlX3Zh",
          "bHVlX3NldC5wcm90bxIKdnJvaWRfY29yZRoTYXNzZXRzL2hlYWRlci5wcm90",
          "bxohcHJpbWl0aXZlcy9sb2NhbGl6ZWRfc3RyaW5nLnByb3RvImwKEkJsZW5k",
          "U2hhcGVWYWx1ZVNldBItCgxhc3NldF9oZWFkZXIYASABKAsyFy52cm9pZF9j",
          "b3JlLkFzc2V0SGVhZGVyEicKBGtleXMYAiADKAsyGS52cm9pZF9jb3JlLkJs",
          "ZW5kU2hhcGVLZXkiswEKDUJsZW5kU2hhcGVLZXkSEgoKY29tcGF0X2tleRgB",
          "IAEoCRIpCgRuYW1lGAIgASgLMhsudnJvaWRfY29yZS5Mb2NhbGl6ZWRTdHJp",
          "bmcSFgoOc2hvd25faW52ZXJ0ZWQYAyABKAgSDQoFdmFsdWUYBCABKAISEAoI",
          "aXNfYmFrZWQYBSABKAgSEgoKaXNfZHluYW1pYxgGIAEoCBIWCg5pc19zdWJv",
          "cmRpbmF0ZRgHIAEoCEIVqgISVlJvaWRDb3JlLlByb3RvYnVmYgZwcm90bzM="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BlendShapeValueSet), global::CyveZo.Protobuf.BlendShapeValueSet.Parser, new[]{ "AssetHeader", "Keys" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BlendShapeKey), global::CyveZo.Protobuf.BlendShapeKey.Parser, new[]{ "CompatKey", "Name", "ShownInverted", "Value", "IsBaked", "IsDynamic", "IsSubordinate" }, null, null, null)
        }));
  }
  #endregion
}
#endregion

#region Messages
/// <summary>A blend shape value for a key (eg. Joy).</summary>
public sealed class BlendShapeValueSet : pb::IMessage<BlendShapeValueSet> {
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<BlendShapeValueSet> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::CyveZo.Protobuf.BlendShapeValueSetReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Field number for the "asset_header" field.</summary>
  public const int AssetHeaderFieldNumber = 1;
  private global::CyveZo.Protobuf.AssetHeader assetHeader_;

  /// <summary>Field number for the "keys" field.</summary>
  public const int KeysFieldNumber = 2;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.BlendShapeKey> _repeated_keys_codec
      = pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.BlendShapeKey.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeKey> keys_ = new pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeKey>();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BlendShapeValueSet() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BlendShapeValueSet(BlendShapeValueSet other) : this() {
    assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
    keys_ = other.keys_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BlendShapeValueSet Clone() {
    return new BlendShapeValueSet(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.AssetHeader AssetHeader {
    get { return assetHeader_; }
    set {
      assetHeader_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeKey> Keys {
    get { return keys_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as BlendShapeValueSet);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(BlendShapeValueSet other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
    if(!keys_.Equals(other.keys_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
    hash ^= keys_.GetHashCode();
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
      output.WriteRawTag(10);
      output.WriteMessage(AssetHeader);
    }
    keys_.WriteTo(output, _repeated_keys_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (assetHeader_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
    }
    size += keys_.CalculateSize(_repeated_keys_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(BlendShapeValueSet other) {
    if (other == null) {
      return;
    }
    if (other.assetHeader_ != null) {
      if (assetHeader_ == null) {
        assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
      }
      AssetHeader.MergeFrom(other.AssetHeader);
    }
    keys_.Add(other.keys_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          if (assetHeader_ == null) {
            assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
          }
          input.ReadMessage(assetHeader_);
          break;
        }
        case 18: {
          keys_.AddEntriesFrom(input, _repeated_keys_codec);
          break;
        }
      }
    }
  }

  private static readonly pb::MessageParser<BlendShapeValueSet> _parser = new pb::MessageParser<BlendShapeValueSet>(() => new BlendShapeValueSet());
}

/// <summary>Information on a Blend Shape key.</summary>
public sealed class BlendShapeKey : pb::IMessage<BlendShapeKey> {
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<BlendShapeKey> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::CyveZo.Protobuf.BlendShapeValueSetReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Field number for the "compat_key" field.</summary>
  public const int CompatKeyFieldNumber = 1;
  private string compatKey_ = "";

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 2;
  private global::CyveZo.Protobuf.LocalizedString name_;

  /// <summary>Field number for the "shown_inverted" field.</summary>
  public const int ShownInvertedFieldNumber = 3;
  private bool shownInverted_;

  /// <summary>Field number for the "value" field.</summary>
  public const int ValueFieldNumber = 4;
  private float value_;

  /// <summary>Field number for the "is_baked" field.</summary>
  public const int IsBakedFieldNumber = 5;
  private bool isBaked_;

  /// <summary>Field number for the "is_dynamic" field.</summary>
  public const int IsDynamicFieldNumber = 6;
  private bool isDynamic_;

  /// <summary>Field number for the "is_subordinate" field.</summary>
  public const int IsSubordinateFieldNumber = 7;
  private bool isSubordinate_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BlendShapeKey() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BlendShapeKey(BlendShapeKey other) : this() {
    compatKey_ = other.compatKey_;
    name_ = other.name_ != null ? other.name_.Clone() : null;
    shownInverted_ = other.shownInverted_;
    value_ = other.value_;
    isBaked_ = other.isBaked_;
    isDynamic_ = other.isDynamic_;
    isSubordinate_ = other.isSubordinate_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BlendShapeKey Clone() {
    return new BlendShapeKey(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CompatKey {
    get { return compatKey_; }
    set {
      compatKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::CyveZo.Protobuf.LocalizedString Name {
    get { return name_; }
    set {
      name_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ShownInverted {
    get { return shownInverted_; }
    set {
      shownInverted_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Value {
    get { return value_; }
    set {
      value_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsBaked {
    get { return isBaked_; }
    set {
      isBaked_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsDynamic {
    get { return isDynamic_; }
    set {
      isDynamic_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsSubordinate {
    get { return isSubordinate_; }
    set {
      isSubordinate_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as BlendShapeKey);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(BlendShapeKey other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (CompatKey != other.CompatKey) return false;
    if (!object.Equals(Name, other.Name)) return false;
    if (ShownInverted != other.ShownInverted) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Value, other.Value)) return false;
    if (IsBaked != other.IsBaked) return false;
    if (IsDynamic != other.IsDynamic) return false;
    if (IsSubordinate != other.IsSubordinate) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (CompatKey.Length != 0) hash ^= CompatKey.GetHashCode();
    if (name_ != null) hash ^= Name.GetHashCode();
    if (ShownInverted != false) hash ^= ShownInverted.GetHashCode();
    if (Value != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Value);
    if (IsBaked != false) hash ^= IsBaked.GetHashCode();
    if (IsDynamic != false) hash ^= IsDynamic.GetHashCode();
    if (IsSubordinate != false) hash ^= IsSubordinate.GetHashCode();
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
    if (CompatKey.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(CompatKey);
    }
    if (name_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Name);
    }
    if (ShownInverted != false) {
      output.WriteRawTag(24);
      output.WriteBool(ShownInverted);
    }
    if (Value != 0F) {
      output.WriteRawTag(37);
      output.WriteFloat(Value);
    }
    if (IsBaked != false) {
      output.WriteRawTag(40);
      output.WriteBool(IsBaked);
    }
    if (IsDynamic != false) {
      output.WriteRawTag(48);
      output.WriteBool(IsDynamic);
    }
    if (IsSubordinate != false) {
      output.WriteRawTag(56);
      output.WriteBool(IsSubordinate);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (CompatKey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CompatKey);
    }
    if (name_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
    }
    if (ShownInverted != false) {
      size += 1 + 1;
    }
    if (Value != 0F) {
      size += 1 + 4;
    }
    if (IsBaked != false) {
      size += 1 + 1;
    }
    if (IsDynamic != false) {
      size += 1 + 1;
    }
    if (IsSubordinate != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(BlendShapeKey other) {
    if (other == null) {
      return;
    }
    if (other.CompatKey.Length != 0) {
      CompatKey = other.CompatKey;
    }
    if (other.name_ != null) {
      if (name_ == null) {
        name_ = new global::CyveZo.Protobuf.LocalizedString();
      }
      Name.MergeFrom(other.Name);
    }
    if (other.ShownInverted != false) {
      ShownInverted = other.ShownInverted;
    }
    if (other.Value != 0F) {
      Value = other.Value;
    }
    if (other.IsBaked != false) {
      IsBaked = other.IsBaked;
    }
    if (other.IsDynamic != false) {
      IsDynamic = other.IsDynamic;
    }
    if (other.IsSubordinate != false) {
      IsSubordinate = other.IsSubordinate;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          CompatKey = input.ReadString();
          break;
        }
        case 18: {
          if (name_ == null) {
            name_ = new global::CyveZo.Protobuf.LocalizedString();
          }
          input.ReadMessage(name_);
          break;
        }
        case 24: {
          ShownInverted = input.ReadBool();
          break;
        }
        case 37: {
          Value = input.ReadFloat();
          break;
        }
        case 40: {
          IsBaked = input.ReadBool();
          break;
        }
        case 48: {
          IsDynamic = input.ReadBool();
          break;
        }
        case 56: {
          IsSubordinate = input.ReadBool();
          break;
        }
      }
    }
  }

  private static readonly pb::MessageParser<BlendShapeKey> _parser = new pb::MessageParser<BlendShapeKey>(() => new BlendShapeKey());
}

#endregion

}

#endregion Designer generated code
