/*
 * Defines a message of three optional floats carried as FloatValue wrappers, so each can be absent
 * (null) as distinct from zero. Its descriptor is registered once, when the reflection holder type
 * initializes. Each field pairs a nullable backing value with a static codec that writes and reads
 * the wrapper, and WriteTo and CalculateSize emit only non-null fields. Both merge paths apply one
 * rule: a present incoming value replaces an unset field, and replaces a set field only when it is
 * non-zero. Unrecognized input fields are kept and written back.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/texture_parameter_set/hair_texture_parameter_set.proto</summary>
  public static partial class HairTextureParameterSetReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/texture_parameter_set/hair_texture_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor; Descriptor on the message type reads through it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static HairTextureParameterSetReflection() {
      // The pieces are concatenated and Base64-decoded into the serialized file descriptor. Any
      // change to them breaks initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ck5zcGVjaWZpY3MvYWRkaXRpb24vaGFpci90ZXh0dXJlX3BhcmFtZXRlcl9z",
            "ZXQvaGFpcl90ZXh0dXJlX3BhcmFtZXRlcl9zZXQucHJvdG8SFHZyb2lkX2Nv",
            "cmUuc3BlY2lmaWNzGh5nb29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8i",
            "ygEKF0hhaXJUZXh0dXJlUGFyYW1ldGVyU2V0EjgKE3RleHR1cmVfd2lkdGhf",
            "c2NhbGUYASABKAsyGy5nb29nbGUucHJvdG9idWYuRmxvYXRWYWx1ZRI+Chl0",
            "ZXh0dXJlX2hlaWdodF9kaXN0b3J0aW9uGAIgASgLMhsuZ29vZ2xlLnByb3Rv",
            "YnVmLkZsb2F0VmFsdWUSNQoQdGV4dHVyZV9vZmZzZXRfeBgDIAEoCzIbLmdv",
            "b2dsZS5wcm90b2J1Zi5GbG9hdFZhbHVlQhyqAhlDeXZlWm8uUHJvdG9idWYu",
            "U3BlY2lmaWNzYgZwcm90bzM="));
      // The wrappers descriptor is passed as a dependency because all three fields use FloatValue,
      // and the property names follow field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.HairTextureParameterSet), global::CyveZo.Protobuf.Specifics.HairTextureParameterSet.Parser, new[]{ "TextureWidthScale", "TextureHeightDistortion", "TextureOffsetX" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class HairTextureParameterSet : pb::IMessage<HairTextureParameterSet>
  {
    /// <summary>
    /// The factory gives each parse a fresh instance.
    /// </summary>
    private static readonly pb::MessageParser<HairTextureParameterSet> _parser = new pb::MessageParser<HairTextureParameterSet>(() => new HairTextureParameterSet());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HairTextureParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0, because this is the only message in the descriptor.
      get { return global::CyveZo.Protobuf.Specifics.HairTextureParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairTextureParameterSet() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairTextureParameterSet(HairTextureParameterSet other) : this() {
      // float? is a value type, so the copy is independent; unknown fields are cloned for the same
      // reason.
      TextureWidthScale = other.TextureWidthScale;
      TextureHeightDistortion = other.TextureHeightDistortion;
      TextureOffsetX = other.TextureOffsetX;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairTextureParameterSet Clone() {
      return new HairTextureParameterSet(this);
    }

    /// <summary>Field number for the "texture_width_scale" field.</summary>
    public const int TextureWidthScaleFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (1 &lt;&lt; 3) | 2, so the value travels as a length-delimited FloatValue message
    /// rather than a bare float. Tags 18 and 26 follow the same pattern for fields 2 and 3.
    /// </summary>
    private static readonly pb::FieldCodec<float?> _single_textureWidthScale_codec = pb::FieldCodec.ForStructWrapper<float>(10);
    /// <summary>
    /// Null means absent; 0F means present and zero, and WriteTo still emits it.
    /// </summary>
    private float? textureWidthScale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? TextureWidthScale {
      get { return textureWidthScale_; }
      set {
        // No check is made, because null is the valid absent state.
        textureWidthScale_ = value;
      }
    }


    /// <summary>Field number for the "texture_height_distortion" field.</summary>
    public const int TextureHeightDistortionFieldNumber = 2;
    private static readonly pb::FieldCodec<float?> _single_textureHeightDistortion_codec = pb::FieldCodec.ForStructWrapper<float>(18);
    private float? textureHeightDistortion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? TextureHeightDistortion {
      get { return textureHeightDistortion_; }
      set {
        textureHeightDistortion_ = value;
      }
    }


    /// <summary>Field number for the "texture_offset_x" field.</summary>
    public const int TextureOffsetXFieldNumber = 3;
    private static readonly pb::FieldCodec<float?> _single_textureOffsetX_codec = pb::FieldCodec.ForStructWrapper<float>(26);
    private float? textureOffsetX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float? TextureOffsetX {
      get { return textureOffsetX_; }
      set {
        textureOffsetX_ = value;
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as HairTextureParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HairTextureParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The bitwise comparer compares bit patterns, so NaN equals an identical NaN and 0F differs
      // from -0F, unlike the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(TextureWidthScale, other.TextureWidthScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(TextureHeightDistortion, other.TextureHeightDistortion)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(TextureOffsetX, other.TextureOffsetX)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash comes from the same comparer, so it agrees with Equals, and unset fields
      // contribute nothing.
      if (textureWidthScale_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(TextureWidthScale);
      if (textureHeightDistortion_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(TextureHeightDistortion);
      if (textureOffsetX_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(TextureOffsetX);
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
      // Fields are written in number order. WriteTagAndValue outputs the tag and then the wrapper
      // with its length, including when the value is 0F.
      if (textureWidthScale_ != null) {
        _single_textureWidthScale_codec.WriteTagAndValue(output, TextureWidthScale);
      }
      if (textureHeightDistortion_ != null) {
        _single_textureHeightDistortion_codec.WriteTagAndValue(output, TextureHeightDistortion);
      }
      if (textureOffsetX_ != null) {
        _single_textureOffsetX_codec.WriteTagAndValue(output, TextureOffsetX);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (textureWidthScale_ != null) {
        // CalculateSizeWithTag includes the tag byte and the wrapper's length prefix, so no
        // separate 1 is added.
        size += _single_textureWidthScale_codec.CalculateSizeWithTag(TextureWidthScale);
      }
      if (textureHeightDistortion_ != null) {
        size += _single_textureHeightDistortion_codec.CalculateSizeWithTag(TextureHeightDistortion);
      }
      if (textureOffsetX_ != null) {
        size += _single_textureOffsetX_codec.CalculateSizeWithTag(TextureOffsetX);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HairTextureParameterSet other) {
      if (other == null) {
        return;
      }
      if (other.textureWidthScale_ != null) {
        // For example, target 1.5 merged with source 0 keeps 1.5, while a null target with source
        // 0 becomes 0. The test is numeric, so -0F also counts as zero and does not replace a set
        // value.
        if (textureWidthScale_ == null || other.TextureWidthScale != 0F) {
          TextureWidthScale = other.TextureWidthScale;
        }
      }
      if (other.textureHeightDistortion_ != null) {
        if (textureHeightDistortion_ == null || other.TextureHeightDistortion != 0F) {
          TextureHeightDistortion = other.TextureHeightDistortion;
        }
      }
      if (other.textureOffsetX_ != null) {
        if (textureOffsetX_ == null || other.TextureOffsetX != 0F) {
          TextureOffsetX = other.TextureOffsetX;
        }
      }
      // Unknown fields from both sides are combined, so neither side's unrecognized data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is end-group, and reading stops there.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag other than 10, 18 or 26 is stored rather than dropped, including a known
            // field number sent with another wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Read unwraps the FloatValue. The same zero rule as
            // MergeFrom(HairTextureParameterSet) applies, so across repeated occurrences, a later
            // non-zero value wins.
            float? value = _single_textureWidthScale_codec.Read(input);
            if (textureWidthScale_ == null || value != 0F) {
              TextureWidthScale = value;
            }
            break;
          }
          case 18: {
            float? value = _single_textureHeightDistortion_codec.Read(input);
            if (textureHeightDistortion_ == null || value != 0F) {
              TextureHeightDistortion = value;
            }
            break;
          }
          case 26: {
            float? value = _single_textureOffsetX_codec.Read(input);
            if (textureOffsetX_ == null || value != 0F) {
              TextureOffsetX = value;
            }
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
