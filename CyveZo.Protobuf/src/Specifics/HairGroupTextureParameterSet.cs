/*
 * Defines a protobuf message of three float texture parameters and the reflection holder that
 * builds its file descriptor. HairGroupTextureParameterSetReflection decodes the embedded
 * descriptor once and links it to the message class, its Parser and the three property names. The
 * message class then reads and writes the proto3 wire format by hand. MergeFrom(CodedInputStream)
 * fills the fields by tag, and CalculateSize and WriteTo must agree on which fields are emitted.
 * Fields equal to 0F are treated as unset, and unrecognised fields are kept in _unknownFields so
 * they survive a parse-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/texture_parameter_set/hair_group_texture_parameter_set.proto</summary>
  public static partial class HairGroupTextureParameterSetReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/texture_parameter_set/hair_group_texture_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static HairGroupTextureParameterSetReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ClRzcGVjaWZpY3MvYWRkaXRpb24vaGFpci90ZXh0dXJlX3BhcmFtZXRlcl9z",
            "ZXQvaGFpcl9ncm91cF90ZXh0dXJlX3BhcmFtZXRlcl9zZXQucHJvdG8SFHZy",
            "b2lkX2NvcmUuc3BlY2lmaWNzIngKHEhhaXJHcm91cFRleHR1cmVQYXJhbWV0",
            "ZXJTZXQSGwoTdGV4dHVyZV93aWR0aF9zY2FsZRgBIAEoAhIhChl0ZXh0dXJl",
            "X2hlaWdodF9kaXN0b3J0aW9uGAIgASgCEhgKEHRleHR1cmVfb2Zmc2V0X3gY",
            "AyABKAJCHKoCGUN5dmVaby5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      // The array of property names must follow the field order of the descriptor, since
      // reflection pairs each descriptor field with the name at the same index.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet), global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSet.Parser, new[]{ "TextureWidthScale", "TextureHeightDistortion", "TextureOffsetX" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class HairGroupTextureParameterSet : pb::IMessage<HairGroupTextureParameterSet>
  {
    /// <summary>
    /// Shared parser that creates an empty instance through the parameterless constructor and then
    /// merges wire data into it.
    /// </summary>
    private static readonly pb::MessageParser<HairGroupTextureParameterSet> _parser = new pb::MessageParser<HairGroupTextureParameterSet>(() => new HairGroupTextureParameterSet());
    /// <summary>
    /// Stays null until an unknown field is read or merged; every use checks for null or goes
    /// through UnknownFieldSet helpers that accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HairGroupTextureParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the only message type the embedded descriptor declares.
      get { return global::CyveZo.Protobuf.Specifics.HairGroupTextureParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairGroupTextureParameterSet() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairGroupTextureParameterSet(HairGroupTextureParameterSet other) : this() {
      textureWidthScale_ = other.textureWidthScale_;
      textureHeightDistortion_ = other.textureHeightDistortion_;
      textureOffsetX_ = other.textureOffsetX_;
      // Cloned rather than shared, so later merges into either copy don't affect the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HairGroupTextureParameterSet Clone() {
      return new HairGroupTextureParameterSet(this);
    }

    /// <summary>Field number for the "texture_width_scale" field.</summary>
    public const int TextureWidthScaleFieldNumber = 1;
    private float textureWidthScale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float TextureWidthScale {
      get { return textureWidthScale_; }
      set {
        textureWidthScale_ = value;
      }
    }

    /// <summary>Field number for the "texture_height_distortion" field.</summary>
    public const int TextureHeightDistortionFieldNumber = 2;
    private float textureHeightDistortion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float TextureHeightDistortion {
      get { return textureHeightDistortion_; }
      set {
        textureHeightDistortion_ = value;
      }
    }

    /// <summary>Field number for the "texture_offset_x" field.</summary>
    public const int TextureOffsetXFieldNumber = 3;
    private float textureOffsetX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float TextureOffsetX {
      get { return textureOffsetX_; }
      set {
        textureOffsetX_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as HairGroupTextureParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(HairGroupTextureParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Floats are compared by bit pattern, so NaN equals a NaN with the same bits, while 0.0 and
      // -0.0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(TextureWidthScale, other.TextureWidthScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(TextureHeightDistortion, other.TextureHeightDistortion)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(TextureOffsetX, other.TextureOffsetX)) return false;
      // Both sets may be null; object.Equals treats two nulls as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields are left out of the hash, which matches their treatment as unset. Because -0.0
      // == 0F, it is skipped as well; that is harmless since equal objects still hash alike.
      if (TextureWidthScale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(TextureWidthScale);
      if (TextureHeightDistortion != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(TextureHeightDistortion);
      if (TextureOffsetX != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(TextureOffsetX);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Yields a JSON form for debugging, which the DebuggerDisplay attribute shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // The comparison is numeric, so both 0.0 and -0.0 are left unwritten and read back as 0,
      // while NaN is written.
      if (TextureWidthScale != 0F) {
        // Tag 13 is (field 1 << 3) | wire type 5 (fixed32); likewise 21 belongs to field 2 and 29
        // to field 3.
        output.WriteRawTag(13);
        output.WriteFloat(TextureWidthScale);
      }
      if (TextureHeightDistortion != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(TextureHeightDistortion);
      }
      if (TextureOffsetX != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(TextureOffsetX);
      }
      // Unknown fields are written after the known ones so they are not lost when re-serialized.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TextureWidthScale != 0F) {
        // One tag byte plus four bytes for the fixed32 float. This must match the conditions in
        // WriteTo, or a caller that pre-sizes a buffer gets the wrong length.
        size += 1 + 4;
      }
      if (TextureHeightDistortion != 0F) {
        size += 1 + 4;
      }
      if (TextureOffsetX != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HairGroupTextureParameterSet other) {
      // A null source is ignored rather than thrown on.
      if (other == null) {
        return;
      }
      // Only non-zero source values overwrite, so a field that is zero in other never clears a
      // value already set here.
      if (other.TextureWidthScale != 0F) {
        TextureWidthScale = other.TextureWidthScale;
      }
      if (other.TextureHeightDistortion != 0F) {
        TextureHeightDistortion = other.TextureHeightDistortion;
      }
      if (other.TextureOffsetX != 0F) {
        TextureOffsetX = other.TextureOffsetX;
      }
      // The helper returns the combined set, which may be newly created when _unknownFields was
      // null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, which means this message was embedded as a group, so control
      // returns to the caller that reads the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not handled below, including a known field number arriving with an
            // unexpected wire type, is stored as an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // A repeated tag overwrites the earlier value, so the last occurrence in the stream
            // wins.
            TextureWidthScale = input.ReadFloat();
            break;
          }
          case 21: {
            TextureHeightDistortion = input.ReadFloat();
            break;
          }
          case 29: {
            TextureOffsetX = input.ReadFloat();
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
