/*
 * Defines two messages and the descriptor that describes them. PartOrigin pairs a parent bone name
 * with an optional Transform sub-message. OptionalPartOrigin wraps one PartOrigin in a
 * single-member oneof, so callers can tell "no body" apart from an empty body.
 * PartOriginReflection builds its file descriptor, which needs TransformReflection's descriptor,
 * before either Descriptor property returns. Both messages encode by skipping empty or absent
 * fields and keep unrecognised tags for re-encoding; merging from another instance folds
 * sub-messages into existing ones rather than swapping references.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

/// <summary>
/// Holds the file descriptor for both messages; the static constructor runs once before first
/// access, so Descriptor is set by the time any caller reads it.
/// </summary>
public static class PartOriginReflection {

  private static pbr::FileDescriptor descriptor;
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }

  static PartOriginReflection() {
    // Serialized descriptor bytes, kept as concatenated Base64 chunks and decoded once here.
    byte[] descriptorData = global::System.Convert.FromBase64String(string.Concat(
        "ChxwcmltaXRpdmVzL3BhcnRfb3JpZ2luLnByb3RvEgp2cm9pZF9jb3JlGhpw",
        "cmltaXRpdmVzL3RyYW5zZm9ybS5wcm90byJQCgpQYXJ0T3JpZ2luEhgKEHBh",
        "cmVudF9ib25lX25hbWUYASABKAkSKAoJdHJhbnNmb3JtGAIgASgLMhUudnJv",
        "aWRfY29yZS5UcmFuc2Zvcm0iTQoST3B0aW9uYWxQYXJ0T3JpZ2luEiYKBGJv",
        "ZHkYASABKAsyFi52cm9pZF9jb3JlLlBhcnRPcmlnaW5IAEIPCg1vcHRpb25h",
        "bF9ib2R5QhWqAhJWUm9pZENvcmUuUHJvdG9idWZiBnByb3RvMw=="));
    // The dependency array supplies the Transform descriptor that the transform field refers to.
    // The order of the type-info list sets the MessageTypes indices, so PartOrigin is 0 and
    // OptionalPartOrigin is 1. Each property-name array must match its message's fields, with
    // "OptionalBody" naming the oneof.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.TransformReflection.Descriptor },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.PartOrigin), global::CyveZo.Protobuf.PartOrigin.Parser, new string[] { "ParentBoneName", "Transform" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.OptionalPartOrigin), global::CyveZo.Protobuf.OptionalPartOrigin.Parser, new string[] { "Body" }, new string[] { "OptionalBody" }, null, null)
        }));
  }
}

#region Messages
/// <summary>
/// パーツの位置や回転や拡大率を，ボーンか身体に対して記録している情報
/// ボーンか身体かは不明。引数などは入ってない。相対位置
/// </summary>
public sealed class PartOrigin : pb::IMessage<PartOrigin> {
  private static readonly pb::MessageParser<PartOrigin> _parser = new pb::MessageParser<PartOrigin>(() => new PartOrigin());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<PartOrigin> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::CyveZo.Protobuf.PartOriginReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public PartOrigin() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public PartOrigin(PartOrigin other) : this() {
    parentBoneName_ = other.parentBoneName_;
    // Transform is deep-copied with Clone, so the copy and the original do not hold the same
    // sub-message object; a null Transform stays null. The string is assigned directly because
    // strings are immutable.
    Transform = other.transform_ != null ? other.Transform.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public PartOrigin Clone() {
    return new PartOrigin(this);
  }

  /// <summary>Field number for the "parent_bone_name" field.</summary>
  public const int ParentBoneNameFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string, and the setter rejects null, so the Length checks below never see
  /// null.
  /// </summary>
  private string parentBoneName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string ParentBoneName {
    get { return parentBoneName_; }
    set {
      // CheckNotNull throws ArgumentNullException for null; to clear the name, assign "" instead.
      parentBoneName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "transform" field.</summary>
  public const int TransformFieldNumber = 2;
  /// <summary>
  /// Null means the sub-message is absent, so it is neither written nor hashed; a non-null
  /// Transform is written even if all its own fields are empty.
  /// </summary>
  private global::CyveZo.Protobuf.Transform transform_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::CyveZo.Protobuf.Transform Transform {
    get { return transform_; }
    set {
      transform_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as PartOrigin);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(PartOrigin other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ParentBoneName != other.ParentBoneName) return false;
    // object.Equals treats two null Transforms as equal and otherwise defers to Transform's own
    // Equals.
    if (!object.Equals(Transform, other.Transform)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // An empty name and a null Transform add nothing to the hash, just as they are left out on the
    // wire.
    if (ParentBoneName.Length != 0) hash ^= ParentBoneName.GetHashCode();
    if (transform_ != null) hash ^= Transform.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tag 10 is (1 << 3) | 2 and tag 18 is (2 << 3) | 2, where wire type 2 means length-prefixed;
    // the string goes out as a length followed by its UTF-8 bytes.
    if (ParentBoneName.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ParentBoneName);
    }
    if (transform_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Transform);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (ParentBoneName.Length != 0) {
      // One tag byte plus the varint length plus the UTF-8 bytes; for example, a name of "Head"
      // costs 1 + 1 + 4 = 6 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ParentBoneName);
    }
    if (transform_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Transform);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(PartOrigin other) {
    if (other == null) {
      return;
    }
    // A non-empty source name replaces ours, and an empty one leaves ours unchanged.
    if (other.ParentBoneName.Length != 0) {
      ParentBoneName = other.ParentBoneName;
    }
    // The source Transform is merged into this instance's Transform, created first if missing,
    // rather than by taking the source's reference.
    if (other.transform_ != null) {
      if (transform_ == null) {
        Transform = new global::CyveZo.Protobuf.Transform();
      }
      Transform.MergeFrom(other.Transform);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised tags are kept in _unknownFields and written out again by WriteTo.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // If field 1 appears more than once on the wire, each read overwrites the name, so the
          // last value wins.
          ParentBoneName = input.ReadString();
          break;
        }
        case 18: {
          // A Transform that appears more than once is merged into the same instance, combining
          // the contents instead of keeping only the last.
          if (transform_ == null) {
            Transform = new global::CyveZo.Protobuf.Transform();
          }
          input.ReadMessage(Transform);
          break;
        }
      }
    }
  }
}

/// <summary>
/// Optional判定可能にした（微妙に内容の異なる）PartOrigin。
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class OptionalPartOrigin : pb::IMessage<OptionalPartOrigin> {
  private static readonly pb::MessageParser<OptionalPartOrigin> _parser = new pb::MessageParser<OptionalPartOrigin>(() => new OptionalPartOrigin());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<OptionalPartOrigin> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::CyveZo.Protobuf.PartOriginReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public OptionalPartOrigin() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public OptionalPartOrigin(OptionalPartOrigin other) : this() {
    // Only a set oneof is copied, as a deep clone; in case None, the copy keeps its default None.
    switch (other.OptionalBodyCase) {
      case OptionalBodyOneofCase.Body:
        Body = other.Body.Clone();
        break;
    }

    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public OptionalPartOrigin Clone() {
    return new OptionalPartOrigin(this);
  }

  /// <summary>Field number for the "body" field.</summary>
  public const int BodyFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::CyveZo.Protobuf.PartOrigin Body {
    // Returns null whenever the case is not Body, so reading Body after ClearOptionalBody gives
    // null.
    get { return optionalBodyCase_ == OptionalBodyOneofCase.Body ? (global::CyveZo.Protobuf.PartOrigin) optionalBody_ : null; }
    set {
      optionalBody_ = value;
      // Assigning null sets the case to None; any non-null PartOrigin, even an empty one, sets it
      // to Body.
      optionalBodyCase_ = value == null ? OptionalBodyOneofCase.None : OptionalBodyOneofCase.Body;
    }
  }

  /// <summary>
  /// Holds the oneof's value as object, and the case enum decides how it is read; within this
  /// class, only a PartOrigin or null is ever stored here.
  /// </summary>
  private object optionalBody_;
  /// <summary>Enum of possible cases for the "optional_body" oneof.</summary>
  public enum OptionalBodyOneofCase {
    None = 0,
    Body = 1,
  }
  private OptionalBodyOneofCase optionalBodyCase_ = OptionalBodyOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public OptionalBodyOneofCase OptionalBodyCase {
    get { return optionalBodyCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void ClearOptionalBody() {
    // Resets both the case and the stored value, so no earlier PartOrigin stays reachable after
    // clearing.
    optionalBodyCase_ = OptionalBodyOneofCase.None;
    optionalBody_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as OptionalPartOrigin);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(OptionalPartOrigin other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Body is null in case None, so two unset wrappers compare equal here, and a set body never
    // equals an unset one.
    if (!object.Equals(Body, other.Body)) return false;
    if (OptionalBodyCase != other.OptionalBodyCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // The body's hash is added only when set, and the case number (0 or 1) is XORed in as well.
    if (optionalBodyCase_ == OptionalBodyOneofCase.Body) hash ^= Body.GetHashCode();
    hash ^= (int) optionalBodyCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Written whenever the case is Body, even for an empty PartOrigin. That case encodes as tag 10
    // plus a zero length, 2 bytes in all, which is how a reader tells an empty body from none.
    if (optionalBodyCase_ == OptionalBodyOneofCase.Body) {
      output.WriteRawTag(10);
      output.WriteMessage(Body);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (optionalBodyCase_ == OptionalBodyOneofCase.Body) {
      // Tag byte plus length prefix plus the body's own size; this must stay in step with WriteTo.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Body);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(OptionalPartOrigin other) {
    if (other == null) {
      return;
    }
    // When the source holds a body, it is merged into ours, creating an empty PartOrigin first if
    // our case was None; a source in case None leaves this instance unchanged.
    switch (other.OptionalBodyCase) {
      case OptionalBodyOneofCase.Body:
        if (Body == null) {
          Body = new global::CyveZo.Protobuf.PartOrigin();
        }
        Body.MergeFrom(other.Body);
        break;
    }

    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // Builds a fresh PartOrigin, copies any current body into it, reads the new bytes on top
          // and then swaps it in. The merged content matches an in-place merge, but Body ends up
          // as a new object, so references held to the previous Body do not see the update.
          global::CyveZo.Protobuf.PartOrigin subBuilder = new global::CyveZo.Protobuf.PartOrigin();
          if (optionalBodyCase_ == OptionalBodyOneofCase.Body) {
            subBuilder.MergeFrom(Body);
          }
          input.ReadMessage(subBuilder);
          Body = subBuilder;
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
