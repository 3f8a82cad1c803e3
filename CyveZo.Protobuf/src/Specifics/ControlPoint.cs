/*
 * Defines a protobuf message for a control point, holding a Vector3 point, a Vector3 normal and a
 * Vector2 uv, each of which may be absent (null). The static reflection class decodes the embedded
 * descriptor bytes once, links them to the Vector2 and Vector3 descriptors, and registers
 * ControlPoint's parser and property names. WriteTo and CalculateSize both skip null fields in the
 * same order, so the size reported always matches the bytes written. Both MergeFrom overloads fold
 * incoming sub-messages into existing instances rather than replacing them. Unrecognised fields
 * are kept in _unknownFields so they survive a parse and write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/control_point/control_point.proto</summary>
  public static partial class ControlPointReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/control_point/control_point.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of ControlPointReflection, so Descriptor is built before any
    /// code reads it.
    /// </summary>
    static ControlPointReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjlzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9jb250cm9sX3BvaW50L2NvbnRy",
            "b2xfcG9pbnQucHJvdG8SFHZyb2lkX2NvcmUuc3BlY2lmaWNzGhhwcmltaXRp",
            "dmVzL3ZlY3RvcjIucHJvdG8aGHByaW1pdGl2ZXMvdmVjdG9yMy5wcm90byJ4",
            "CgxDb250cm9sUG9pbnQSIgoFcG9pbnQYASABKAsyEy52cm9pZF9jb3JlLlZl",
            "Y3RvcjMSIwoGbm9ybWFsGAIgASgLMhMudnJvaWRfY29yZS5WZWN0b3IzEh8K",
            "AnV2GAMgASgLMhMudnJvaWRfY29yZS5WZWN0b3IyQhyqAhlDeXZlWm8uUHJv",
            "dG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // The Vector2 and Vector3 descriptors are passed as dependencies because ControlPoint's
      // fields refer to those types. The names Point, Normal and Uv must match the C# properties
      // for reflection to find them.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector2Reflection.Descriptor, global::CyveZo.Protobuf.Vector3Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ControlPoint), global::CyveZo.Protobuf.Specifics.ControlPoint.Parser, new[]{ "Point", "Normal", "Uv" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ControlPoint : pb::IMessage<ControlPoint>
  {
    /// <summary>
    /// The factory returns a new ControlPoint on every parse, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<ControlPoint> _parser = new pb::MessageParser<ControlPoint>(() => new ControlPoint());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ControlPoint> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is used because ControlPoint is the only message type registered in this file's
      // descriptor.
      get { return global::CyveZo.Protobuf.Specifics.ControlPointReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ControlPoint() {
      // OnConstruction is a partial method; if no other part of the class implements it, the
      // compiler drops the call.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ControlPoint(ControlPoint other) : this() {
      // Sub-messages are cloned rather than shared, so editing the copy never changes the source.
      // A null field stays null.
      point_ = other.point_ != null ? other.point_.Clone() : null;
      normal_ = other.normal_ != null ? other.normal_.Clone() : null;
      uv_ = other.uv_ != null ? other.uv_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ControlPoint Clone() {
      return new ControlPoint(this);
    }

    /// <summary>Field number for the "point" field.</summary>
    public const int PointFieldNumber = 1;
    private global::CyveZo.Protobuf.Vector3 point_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 Point {
      get { return point_; }
      set {
        // Null is accepted and marks the field as absent. The assigned instance is stored as is,
        // so the caller and this message share it.
        point_ = value;
      }
    }

    /// <summary>Field number for the "normal" field.</summary>
    public const int NormalFieldNumber = 2;
    private global::CyveZo.Protobuf.Vector3 normal_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 Normal {
      get { return normal_; }
      set {
        normal_ = value;
      }
    }

    /// <summary>Field number for the "uv" field.</summary>
    public const int UvFieldNumber = 3;
    private global::CyveZo.Protobuf.Vector2 uv_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector2 Uv {
      get { return uv_; }
      set {
        uv_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ControlPoint);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ControlPoint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles nulls, so a null Point differs from a present but empty Vector3.
      if (!object.Equals(Point, other.Point)) return false;
      if (!object.Equals(Normal, other.Normal)) return false;
      if (!object.Equals(Uv, other.Uv)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Terms are combined with XOR and null fields add nothing. A message with every field null
      // and no unknown fields hashes to 1.
      if (point_ != null) hash ^= Point.GetHashCode();
      if (normal_ != null) hash ^= Normal.GetHashCode();
      if (uv_ != null) hash ^= Uv.GetHashCode();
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
      if (point_ != null) {
        // A tag is (field number << 3) | wire type, with wire type 2 for length-delimited fields.
        // Field 1 gives 10, field 2 gives 18 and field 3 gives 26.
        output.WriteRawTag(10);
        output.WriteMessage(Point);
      }
      if (normal_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Normal);
      }
      if (uv_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Uv);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (point_ != null) {
        // The 1 counts the single-byte tag. ComputeMessageSize adds the length prefix and the
        // body, so a 15-byte Vector3 body costs 1 + 1 + 15 = 17 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Point);
      }
      if (normal_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Normal);
      }
      if (uv_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Uv);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ControlPoint other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      if (other.point_ != null) {
        // An empty sub-message is created first so that the merge copies only the fields set in
        // other. Any fields already set here that other lacks are kept.
        if (point_ == null) {
          Point = new global::CyveZo.Protobuf.Vector3();
        }
        Point.MergeFrom(other.Point);
      }
      if (other.normal_ != null) {
        if (normal_ == null) {
          Normal = new global::CyveZo.Protobuf.Vector3();
        }
        Normal.MergeFrom(other.Normal);
      }
      if (other.uv_ != null) {
        if (uv_ == null) {
          Uv = new global::CyveZo.Protobuf.Vector2();
        }
        Uv.MergeFrom(other.Uv);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Fields may arrive in any order
      // and may repeat.
      while ((tag = input.ReadTag()) != 0) {
      // The wire type is the low three bits of the tag. When reading stops here, the fields read
      // before it are kept.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // The whole field is stored for tags not matched below, and WriteTo emits it again
            // after the known fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If tag 10 appears more than once, the later bytes merge into the Vector3 already
            // read instead of replacing it.
            if (point_ == null) {
              Point = new global::CyveZo.Protobuf.Vector3();
            }
            input.ReadMessage(Point);
            break;
          }
          case 18: {
            if (normal_ == null) {
              Normal = new global::CyveZo.Protobuf.Vector3();
            }
            input.ReadMessage(Normal);
            break;
          }
          case 26: {
            if (uv_ == null) {
              Uv = new global::CyveZo.Protobuf.Vector2();
            }
            input.ReadMessage(Uv);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
