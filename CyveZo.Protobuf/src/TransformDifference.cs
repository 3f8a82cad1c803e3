/*
 * Defines a protocol buffers message with three optional sub-messages: a Vector3 position in field
 * 1, a Vector4 in field 2 exposed as LogRotation, and a Vector3 scale in field 3. It also defines
 * the static holder whose constructor builds the descriptor from embedded bytes plus the Vector3
 * and Vector4 descriptors. TransformDifference.Descriptor triggers that constructor on first
 * access. CalculateSize and WriteTo serialize, and Parser with MergeFrom(CodedInputStream) parses;
 * in both directions a null sub-message is an absent field. Unrecognised input fields survive in
 * _unknownFields through cloning, comparison and re-serialization.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from primitives/transform_difference.proto</summary>
  public static partial class TransformDifferenceReflection {

    #region Descriptor
    /// <summary>File descriptor for primitives/transform_difference.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static TransformDifferenceReflection() {
      // The joined literals form one base64 string of the serialized schema; altering any piece
      // changes what the reflection layer parses.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiVwcmltaXRpdmVzL3RyYW5zZm9ybV9kaWZmZXJlbmNlLnByb3RvEgp2cm9p",
            "ZF9jb3JlGhhwcmltaXRpdmVzL3ZlY3RvcjMucHJvdG8aGHByaW1pdGl2ZXMv",
            "dmVjdG9yNC5wcm90byKLAQoTVHJhbnNmb3JtRGlmZmVyZW5jZRIlCghwb3Np",
            "dGlvbhgBIAEoCzITLnZyb2lkX2NvcmUuVmVjdG9yMxIpCgxsb2dfcm90YXRp",
            "b24YAiABKAsyEy52cm9pZF9jb3JlLlZlY3RvcjQSIgoFc2NhbGUYAyABKAsy",
            "Ey52cm9pZF9jb3JlLlZlY3RvcjNCEqoCD0N5dmVaby5Qcm90b2J1ZmIGcHJv",
            "dG8z"));
      // Supplies the Vector3 and Vector4 file descriptors as dependencies and binds the single
      // message type to this class, its Parser and the names Position, LogRotation and Scale.
      // Those names are matched to the schema fields in order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector3Reflection.Descriptor, global::CyveZo.Protobuf.Vector4Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.TransformDifference), global::CyveZo.Protobuf.TransformDifference.Parser, new[]{ "Position", "LogRotation", "Scale" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TransformDifference : pb::IMessage<TransformDifference>
  {
    /// <summary>
    /// A single parser instance is shared; its factory yields an empty TransformDifference for
    /// MergeFrom to populate.
    /// </summary>
    private static readonly pb::MessageParser<TransformDifference> _parser = new pb::MessageParser<TransformDifference>(() => new TransformDifference());
    /// <summary>
    /// Collects input fields with tags outside the three known cases. It stays null until one
    /// arrives and is copied, compared, hashed, sized and written along with the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TransformDifference> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This descriptor file registers one message type, found at index 0.
      get { return global::CyveZo.Protobuf.TransformDifferenceReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransformDifference() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransformDifference(TransformDifference other) : this() {
      // Each present sub-message is cloned, so the copy and the original never share a Vector3 or
      // Vector4 instance.
      position_ = other.position_ != null ? other.position_.Clone() : null;
      logRotation_ = other.logRotation_ != null ? other.logRotation_.Clone() : null;
      scale_ = other.scale_ != null ? other.scale_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TransformDifference Clone() {
      return new TransformDifference(this);
    }

    /// <summary>Field number for the "position" field.</summary>
    public const int PositionFieldNumber = 1;
    private global::CyveZo.Protobuf.Vector3 position_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 Position {
      get { return position_; }
      set {
        position_ = value;
      }
    }

    /// <summary>Field number for the "log_rotation" field.</summary>
    public const int LogRotationFieldNumber = 2;
    /// <summary>
    /// Null marks field 2 as absent, and WriteTo then emits nothing for it. The setter keeps the
    /// passed reference as is, without copying.
    /// </summary>
    private global::CyveZo.Protobuf.Vector4 logRotation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector4 LogRotation {
      get { return logRotation_; }
      set {
        logRotation_ = value;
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
      return Equals(other as TransformDifference);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TransformDifference other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true for two nulls and false when only one side is null; otherwise
      // the sub-message's own Equals decides.
      if (!object.Equals(Position, other.Position)) return false;
      if (!object.Equals(LogRotation, other.LogRotation)) return false;
      if (!object.Equals(Scale, other.Scale)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Begins at 1 and XORs in each present field's hash. With only Position set, the result is 1
      // ^ Position.GetHashCode().
      int hash = 1;
      if (position_ != null) hash ^= Position.GetHashCode();
      if (logRotation_ != null) hash ^= LogRotation.GetHashCode();
      if (scale_ != null) hash ^= Scale.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces diagnostic JSON text; the class's DebuggerDisplay attribute shows the same
      // string.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (position_ != null) {
        // Each tag is the field number times 8 plus wire type 2 for a length-delimited
        // sub-message: 10 for field 1, 18 for field 2, 26 for field 3.
        output.WriteRawTag(10);
        output.WriteMessage(Position);
      }
      if (logRotation_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(LogRotation);
      }
      if (scale_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Scale);
      }
      // Unknown fields follow the known ones on output, preserving data that newer schemas may
      // add.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (position_ != null) {
        // Adds one byte for the tag, as every tag here is under 128 and needs a single varint
        // byte. ComputeMessageSize covers the length prefix and the encoded body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Position);
      }
      if (logRotation_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LogRotation);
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
    public void MergeFrom(TransformDifference other) {
      if (other == null) {
        return;
      }
      // Merging is per field and recursive. A set source sub-message is merged into this side's
      // instance, which is created empty if missing, while an unset source field changes nothing.
      if (other.position_ != null) {
        if (position_ == null) {
          Position = new global::CyveZo.Protobuf.Vector3();
        }
        Position.MergeFrom(other.Position);
      }
      if (other.logRotation_ != null) {
        if (logRotation_ == null) {
          LogRotation = new global::CyveZo.Protobuf.Vector4();
        }
        LogRotation.MergeFrom(other.LogRotation);
      }
      if (other.scale_ != null) {
        if (scale_ == null) {
          Scale = new global::CyveZo.Protobuf.Vector3();
        }
        Scale.MergeFrom(other.Scale);
      }
      // Unknown fields from both messages are combined, and the result replaces the reference held
      // here.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // A zero tag signals end of input and stops the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 closes a group; returning lets the enclosing reader consume it.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags with any other number or wire type, including field 2 sent with a
            // non-length-delimited wire type, are stored as unknown rather than raising an error.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (position_ == null) {
              Position = new global::CyveZo.Protobuf.Vector3();
            }
            input.ReadMessage(Position);
            break;
          }
          case 18: {
            // Repeated occurrences of field 2 in the input merge into the same Vector4 rather than
            // replacing it.
            if (logRotation_ == null) {
              LogRotation = new global::CyveZo.Protobuf.Vector4();
            }
            input.ReadMessage(LogRotation);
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
