/*
 * Defines a protocol buffers message with three optional sub-messages: a Vector3 position, a
 * Quaternion rotation and a Vector3 scale. It also defines the static holder that builds the
 * message's reflection descriptor. The holder's static constructor parses embedded descriptor
 * bytes and links them to the Vector3 and Quaternion descriptors, so those types must be loadable
 * first. Transform.Descriptor reaches that constructor on first use. Output goes through
 * CalculateSize and WriteTo, input through Parser and MergeFrom(CodedInputStream), and every path
 * treats a null sub-message as an absent field. Fields outside the schema are kept in
 * _unknownFields and written back after the known ones.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from primitives/transform.proto</summary>
  public static partial class TransformReflection {

    #region Descriptor
    /// <summary>File descriptor for primitives/transform.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static TransformReflection() {
      // The serialized schema is stored as base64 text split across several literals and joined
      // before decoding. It must not be hand-edited, because the reflection layer parses it as the
      // file's descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChpwcmltaXRpdmVzL3RyYW5zZm9ybS5wcm90bxIKdnJvaWRfY29yZRoYcHJp",
            "bWl0aXZlcy92ZWN0b3IzLnByb3RvGhtwcmltaXRpdmVzL3F1YXRlcm5pb24u",
            "cHJvdG8igAEKCVRyYW5zZm9ybRIlCghwb3NpdGlvbhgBIAEoCzITLnZyb2lk",
            "X2NvcmUuVmVjdG9yMxIoCghyb3RhdGlvbhgCIAEoCzIWLnZyb2lkX2NvcmUu",
            "UXVhdGVybmlvbhIiCgVzY2FsZRgDIAEoCzITLnZyb2lkX2NvcmUuVmVjdG9y",
            "M0ISqgIPQ3l2ZVpvLlByb3RvYnVmYgZwcm90bzM="));
      // Registers the two imported file descriptors as dependencies and maps the single message
      // type to this CLR class, its Parser and the property names Position, Rotation and Scale.
      // Reflection pairs those names with the schema fields in order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector3Reflection.Descriptor, global::CyveZo.Protobuf.QuaternionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transform), global::CyveZo.Protobuf.Transform.Parser, new[]{ "Position", "Rotation", "Scale" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Transform : pb::IMessage<Transform>
  {
    /// <summary>
    /// One parser is shared by all callers; its factory produces an empty Transform that MergeFrom
    /// then fills.
    /// </summary>
    private static readonly pb::MessageParser<Transform> _parser = new pb::MessageParser<Transform>(() => new Transform());
    /// <summary>
    /// Holds fields from input whose tags no case in MergeFrom recognises. It stays null until such
    /// a field arrives, and Clone, Equals, GetHashCode, CalculateSize and WriteTo all carry it
    /// along.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Transform> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the only message type this descriptor file registers.
      get { return global::CyveZo.Protobuf.TransformReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Transform() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Transform(Transform other) : this() {
      // Deep copy: each present sub-message is cloned, so later edits to the copy's Position,
      // Rotation or Scale do not reach the original.
      position_ = other.position_ != null ? other.position_.Clone() : null;
      rotation_ = other.rotation_ != null ? other.rotation_.Clone() : null;
      scale_ = other.scale_ != null ? other.scale_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Transform Clone() {
      return new Transform(this);
    }

    /// <summary>Field number for the "position" field.</summary>
    public const int PositionFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent and is skipped when writing. The setter stores the given
    /// reference without copying, so the caller's instance is shared.
    /// </summary>
    private global::CyveZo.Protobuf.Vector3 position_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 Position {
      get { return position_; }
      set {
        position_ = value;
      }
    }

    /// <summary>Field number for the "rotation" field.</summary>
    public const int RotationFieldNumber = 2;
    private global::CyveZo.Protobuf.Quaternion rotation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Quaternion Rotation {
      get { return rotation_; }
      set {
        rotation_ = value;
      }
    }

    /// <summary>Field number for the "scale" field.</summary>
    public const int ScaleFieldNumber = 3;
    private global::CyveZo.Protobuf.Vector3 scale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 Scale {
      get { return scale_; }
      set {
        scale_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Transform);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Transform other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals counts two nulls as equal and a null against a set value as different;
      // otherwise it defers to the sub-message's own Equals.
      if (!object.Equals(Position, other.Position)) return false;
      if (!object.Equals(Rotation, other.Rotation)) return false;
      if (!object.Equals(Scale, other.Scale)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present field. Absent fields add nothing, so a
      // Transform with nothing set hashes to 1.
      int hash = 1;
      if (position_ != null) hash ^= Position.GetHashCode();
      if (rotation_ != null) hash ^= Rotation.GetHashCode();
      if (scale_ != null) hash ^= Scale.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for diagnostics; the DebuggerDisplay attribute on the
      // class shows this string too.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (position_ != null) {
        // Tag 10 is field number 1 shifted left three bits plus wire type 2, length-delimited
        // (1*8+2). Tags 18 and 26 follow the same rule for fields 2 and 3.
        output.WriteRawTag(10);
        output.WriteMessage(Position);
      }
      if (rotation_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Rotation);
      }
      if (scale_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Scale);
      }
      // Unknown fields are written after the known ones, so data this schema does not define
      // survives a parse and re-serialize.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (position_ != null) {
        // The leading 1 counts the tag byte, since 10, 18 and 26 are all below 128 and fit in one
        // varint byte. ComputeMessageSize adds the length prefix and the body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Position);
      }
      if (rotation_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Rotation);
      }
      if (scale_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Scale);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Transform other) {
      if (other == null) {
        return;
      }
      // A present source sub-message is merged into the existing one field by field rather than
      // replacing it. An empty target is created first when this side has none, and an absent
      // source field leaves this side untouched.
      if (other.position_ != null) {
        if (position_ == null) {
          Position = new global::CyveZo.Protobuf.Vector3();
        }
        Position.MergeFrom(other.Position);
      }
      if (other.rotation_ != null) {
        if (rotation_ == null) {
          Rotation = new global::CyveZo.Protobuf.Quaternion();
        }
        Rotation.MergeFrom(other.Rotation);
      }
      if (other.scale_ != null) {
        if (scale_ == null) {
          Scale = new global::CyveZo.Protobuf.Vector3();
        }
        Scale.MergeFrom(other.Scale);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is the end-group marker; returning here leaves it for an enclosing group
      // reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any other tag, including a known field number with an unexpected wire type, is kept
            // as an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears more than once in the input, later copies merge into the same
            // Vector3 instead of replacing it.
            if (position_ == null) {
              Position = new global::CyveZo.Protobuf.Vector3();
            }
            input.ReadMessage(Position);
            break;
          }
          case 18: {
            if (rotation_ == null) {
              Rotation = new global::CyveZo.Protobuf.Quaternion();
            }
            input.ReadMessage(Rotation);
            break;
          }
          case 26: {
            if (scale_ == null) {
              Scale = new global::CyveZo.Protobuf.Vector3();
            }
            input.ReadMessage(Scale);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
