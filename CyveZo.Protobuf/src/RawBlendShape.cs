/*
 * Defines the RawBlendShape message, which pairs two string keys with an ordered list of
 * RawBlendShapeFrame messages, and the reflection class that registers its schema. The reflection
 * class's static constructor needs the frame file's descriptor first, and reading
 * RawBlendShapeFrameReflection.Descriptor triggers its construction. Instances are filled by
 * MergeFrom, from a stream or from another message, and written by WriteTo, with CalculateSize
 * predicting the written length. Equals, GetHashCode and Clone cover the same three fields plus
 * any unrecognized ones.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

public static class RawBlendShapeReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Decodes the embedded schema bytes and links them to the frame descriptor listed as a
  /// dependency. The property names must follow the schema's field order, so reflection maps
  /// CompatKey, PhysicalKey and Frames to fields 1, 2 and 3.
  /// </summary>
  static RawBlendShapeReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CiFhc3NldHMvbWVzaC9yYXdfYmxlbmRfc2hhcGUucHJvdG8SCnZyb2lkX2Nv",
          "cmUaJ2Fzc2V0cy9tZXNoL3Jhd19ibGVuZF9zaGFwZV9mcmFtZS5wcm90byJp",
          "Cg1SYXdCbGVuZFNoYXBlEhIKCmNvbXBhdF9rZXkYASABKAkSFAoMcGh5c2lj",
          "YWxfa2V5GAIgASgJEi4KBmZyYW1lcxgDIAMoCzIeLnZyb2lkX2NvcmUuUmF3",
          "QmxlbmRTaGFwZUZyYW1lQhWqAhJWUm9pZENvcmUuUHJvdG9idWZiBnByb3Rv",
          "Mw=="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.RawBlendShapeFrameReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.RawBlendShape), global::CyveZo.Protobuf.RawBlendShape.Parser, new[]{ "CompatKey", "PhysicalKey", "Frames" }, null, null, null)
        }));
  }
  #endregion

}
#region Messages
public sealed class RawBlendShape : pb::IMessage<RawBlendShape> {
  /// <summary>
  /// Shared parser whose factory creates an empty message for the library to fill.
  /// </summary>
  private static readonly pb::MessageParser<RawBlendShape> _parser = new pb::MessageParser<RawBlendShape>(() => new RawBlendShape());
  /// <summary>
  /// Null until an unrecognized tag is read; kept so such fields are written back out by WriteTo.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<RawBlendShape> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 is the only message type this file registers, as the single entry in the reflection
    // info shows.
    get { return global::CyveZo.Protobuf.RawBlendShapeReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RawBlendShape() {
  }

  /// <summary>
  /// Shares both key strings, which is harmless since strings are immutable, and clones the frame
  /// list so the copy's frames are independent of the source.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RawBlendShape(RawBlendShape other) : this() {
    compatKey_ = other.compatKey_;
    physicalKey_ = other.physicalKey_;
    frames_ = other.frames_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RawBlendShape Clone() {
    return new RawBlendShape(this);
  }

  /// <summary>Field number for the "compat_key" field.</summary>
  public const int CompatKeyFieldNumber = 1;
  /// <summary>
  /// The empty string is the unset default; the setter refuses null, so Length tests elsewhere
  /// never meet a null.
  /// </summary>
  private string compatKey_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CompatKey {
    get { return compatKey_; }
    set {
      compatKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "physical_key" field.</summary>
  public const int PhysicalKeyFieldNumber = 2;
  private string physicalKey_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PhysicalKey {
    get { return physicalKey_; }
    set {
      physicalKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "frames" field.</summary>
  public const int FramesFieldNumber = 3;
  /// <summary>
  /// Tag 26 is (3 &lt;&lt; 3) | 2: field 3, length-delimited, with one entry written per frame.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.RawBlendShapeFrame> _repeated_frames_codec
      = pb::FieldCodec.ForMessage(26, global::CyveZo.Protobuf.RawBlendShapeFrame.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.RawBlendShapeFrame> frames_ = new pbc::RepeatedField<global::CyveZo.Protobuf.RawBlendShapeFrame>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.RawBlendShapeFrame> Frames {
    get { return frames_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as RawBlendShape);
  }

  /// <summary>
  /// Keys compare by exact string equality and frames element by element in order; unknown fields
  /// must also match for the messages to be equal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(RawBlendShape other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (CompatKey != other.CompatKey) return false;
    if (PhysicalKey != other.PhysicalKey) return false;
    if(!frames_.Equals(other.frames_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Seeds with 1 and XORs in only non-empty keys, the frame list and any unknown fields, so an
  /// empty key leaves the hash unchanged.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (CompatKey.Length != 0) hash ^= CompatKey.GetHashCode();
    if (PhysicalKey.Length != 0) hash ^= PhysicalKey.GetHashCode();
    hash ^= frames_.GetHashCode();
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
  /// Writes the compat key with tag 10, (1 &lt;&lt; 3) | 2, then the physical key with tag 18, (2
  /// &lt;&lt; 3) | 2, skipping empty strings. Then it writes one tagged entry per frame and finally
  /// the unknown fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (CompatKey.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(CompatKey);
    }
    if (PhysicalKey.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(PhysicalKey);
    }
    frames_.WriteTo(output, _repeated_frames_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// Mirrors WriteTo: 1 byte per tag plus the length-prefixed string size. For example, a
  /// 5-character ASCII key adds 1 + 1 + 5 = 7 bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (CompatKey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CompatKey);
    }
    if (PhysicalKey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PhysicalKey);
    }
    size += frames_.CalculateSize(_repeated_frames_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Non-empty keys overwrite and frames are appended. An empty key in the other message leaves
  /// this one unchanged, and a null argument does nothing.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(RawBlendShape other) {
    if (other == null) {
      return;
    }
    if (other.CompatKey.Length != 0) {
      CompatKey = other.CompatKey;
    }
    if (other.PhysicalKey.Length != 0) {
      PhysicalKey = other.PhysicalKey;
    }
    frames_.Add(other.frames_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Loops until tag 0. A key seen twice keeps its last value, each frame tag appends one frame,
  /// and any other tag goes to the unknown fields.
  /// </summary>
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
          PhysicalKey = input.ReadString();
          break;
        }
        case 26: {
          frames_.AddEntriesFrom(input, _repeated_frames_codec);
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
