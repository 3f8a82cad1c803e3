/*
 * Defines the TextureMatcapWarpModifier protobuf message and the reflection holder that builds its
 * file descriptor from embedded bytes and the Color descriptor. The message holds an optional
 * Color, three float settings and a boolean flag. The floats and the bool have no presence
 * tracking: zero and false are defaults that are neither written nor merged from another message,
 * so after a round trip they look the same as unset. Parsing, writing, sizing, copying, equality
 * and hashing all walk these five fields plus any unknown fields kept from input.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/texture/texture_matcap_warp_modifier.proto</summary>
  public static class TextureMatcapWarpModifierReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/common/texture/texture_matcap_warp_modifier.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Filled by the static constructor below before any other member of the class can read it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TextureMatcapWarpModifierReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjtzcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvdGV4dHVyZV9tYXRjYXBfd2Fy",
            "cF9tb2RpZmllci5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaFnByaW1p",
            "dGl2ZXMvY29sb3IucHJvdG8iiQEKGVRleHR1cmVNYXRjYXBXYXJwTW9kaWZp",
            "ZXISJQoKYmFzZV9jb2xvchgBIAEoCzIRLnZyb2lkX2NvcmUuQ29sb3ISEAoI",
            "c3RyZW5ndGgYAiABKAISEwoLY29tcHJlc3Npb24YAyABKAISEAoIcm90YXRp",
            "b24YBCABKAISDAoEZmxpcBgFIAEoCEIfqgIcVlJvaWRDb3JlLlByb3RvYnVm",
            "LlNwZWNpZmljc2IGcHJvdG8z"));
      // The Color descriptor is passed in so the base_color field can resolve its type. The five
      // property names bind reflection to the properties in field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.ColorReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.TextureMatcapWarpModifier), global::CyveZo.Protobuf.Specifics.TextureMatcapWarpModifier.Parser, new[]{ "BaseColor", "Strength", "Compression", "Rotation", "Flip" }, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  public sealed class TextureMatcapWarpModifier : pb::IMessage<TextureMatcapWarpModifier> {
    /// <summary>
    /// Parser whose factory gives a fresh empty modifier for each parse.
    /// </summary>
    private static readonly pb::MessageParser<TextureMatcapWarpModifier> _parser = new pb::MessageParser<TextureMatcapWarpModifier>(() => new TextureMatcapWarpModifier());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TextureMatcapWarpModifier> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the single message type listed for this file.
      get { return global::CyveZo.Protobuf.Specifics.TextureMatcapWarpModifierReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureMatcapWarpModifier() {
    }

    /// <summary>
    /// Makes a deep copy in which only the Color needs cloning, since the floats and the bool are
    /// values. A null Color stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureMatcapWarpModifier(TextureMatcapWarpModifier other) : this() {
      baseColor_ = other.baseColor_ != null ? other.baseColor_.Clone() : null;
      strength_ = other.strength_;
      compression_ = other.compression_;
      rotation_ = other.rotation_;
      flip_ = other.flip_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TextureMatcapWarpModifier Clone() {
      return new TextureMatcapWarpModifier(this);
    }

    /// <summary>Field number for the "base_color" field.</summary>
    public const int BaseColorFieldNumber = 1;
    /// <summary>
    /// Null means no base color; this is the only field here whose absence is tracked.
    /// </summary>
    private global::CyveZo.Protobuf.Color baseColor_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Color BaseColor {
      get { return baseColor_; }
      set {
        baseColor_ = value;
      }
    }

    /// <summary>Field number for the "strength" field.</summary>
    public const int StrengthFieldNumber = 2;
    /// <summary>
    /// The default of 0 is not stored on the wire, so a sent 0 and an unset value read back the
    /// same.
    /// </summary>
    private float strength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Strength {
      get { return strength_; }
      set {
        strength_ = value;
      }
    }

    /// <summary>Field number for the "compression" field.</summary>
    public const int CompressionFieldNumber = 3;
    private float compression_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Compression {
      get { return compression_; }
      set {
        compression_ = value;
      }
    }

    /// <summary>Field number for the "rotation" field.</summary>
    public const int RotationFieldNumber = 4;
    private float rotation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Rotation {
      get { return rotation_; }
      set {
        rotation_ = value;
      }
    }

    /// <summary>Field number for the "flip" field.</summary>
    public const int FlipFieldNumber = 5;
    private bool flip_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Flip {
      get { return flip_; }
      set {
        flip_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TextureMatcapWarpModifier);
    }

    /// <summary>
    /// Floats compare through a bitwise comparer, so a NaN equals an identical NaN and 0.0 differs
    /// from -0.0, unlike with the == operator. The Color goes through object.Equals, so two nulls
    /// match.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TextureMatcapWarpModifier other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(BaseColor, other.BaseColor)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Strength, other.Strength)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Compression, other.Compression)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Rotation, other.Rotation)) return false;
      if (Flip != other.Flip) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Hashes floats with the same bitwise comparer that Equals uses, so equal messages get equal
    /// hashes. Zero floats, false and a null Color are skipped, leaving 1 for an all-default
    /// message with no unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (baseColor_ != null) hash ^= BaseColor.GetHashCode();
      if (Strength != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Strength);
      if (Compression != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Compression);
      if (Rotation != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Rotation);
      if (Flip != false) hash ^= Flip.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// The tags encode field number and wire type. 21 = 2 &lt;&lt; 3 | 5 marks a fixed 32-bit value
    /// for strength, 29 and 37 do the same for fields 3 and 4, and 40 = 5 &lt;&lt; 3 | 0 marks a
    /// varint for flip. Because -0.0f == 0F is true, a negative zero is skipped just like zero.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (baseColor_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(BaseColor);
      }
      if (Strength != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Strength);
      }
      if (Compression != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(Compression);
      }
      if (Rotation != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(Rotation);
      }
      if (Flip != false) {
        output.WriteRawTag(40);
        output.WriteBool(Flip);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Each float costs one tag byte plus four fixed bytes, and the bool costs one tag byte plus
    /// one value byte. A message with only Strength and Flip set therefore measures 5 + 2 = 7.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (baseColor_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseColor);
      }
      if (Strength != 0F) {
        size += 1 + 4;
      }
      if (Compression != 0F) {
        size += 1 + 4;
      }
      if (Rotation != 0F) {
        size += 1 + 4;
      }
      if (Flip != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies only non-default values from other, so a zero float or a false flag leaves the
    /// current value unchanged; merging can never reset a setting to zero or clear the flag. The
    /// Color is merged field by field into the existing instance, which is created first if absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TextureMatcapWarpModifier other) {
      if (other == null) {
        return;
      }
      if (other.baseColor_ != null) {
        if (baseColor_ == null) {
          baseColor_ = new global::CyveZo.Protobuf.Color();
        }
        BaseColor.MergeFrom(other.BaseColor);
      }
      if (other.Strength != 0F) {
        Strength = other.Strength;
      }
      if (other.Compression != 0F) {
        Compression = other.Compression;
      }
      if (other.Rotation != 0F) {
        Rotation = other.Rotation;
      }
      if (other.Flip != false) {
        Flip = other.Flip;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// A float read here is assigned even when it is zero, so an explicit zero on the wire
    /// overwrites an earlier value, and the last occurrence of a tag wins.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Keeps unrecognised tags, including a known field sent with another wire type, so
            // WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Repeated base_color entries merge into one Color rather than replacing it.
            if (baseColor_ == null) {
              baseColor_ = new global::CyveZo.Protobuf.Color();
            }
            input.ReadMessage(baseColor_);
            break;
          }
          case 21: {
            Strength = input.ReadFloat();
            break;
          }
          case 29: {
            Compression = input.ReadFloat();
            break;
          }
          case 37: {
            Rotation = input.ReadFloat();
            break;
          }
          case 40: {
            Flip = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
