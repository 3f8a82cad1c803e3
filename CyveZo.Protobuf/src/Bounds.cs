/*
 * Represents a box as two optional nested Vector3 messages, Center and Size, and converts it to
 * and from the protobuf wire format. Its reflection holder builds the file descriptor once,
 * passing the Vector3 descriptor as a dependency so the nested field types resolve. A null field
 * means absent: cloning, hashing, sizing and writing all skip null fields. Both merge paths create
 * an empty Vector3 when needed and merge into it, so an existing nested value is updated in place
 * rather than replaced.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from primitives/bounds.proto</summary>
  public static partial class BoundsReflection {

    #region Descriptor
    /// <summary>File descriptor for primitives/bounds.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BoundsReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdwcmltaXRpdmVzL2JvdW5kcy5wcm90bxIKdnJvaWRfY29yZRoYcHJpbWl0",
            "aXZlcy92ZWN0b3IzLnByb3RvIlAKBkJvdW5kcxIjCgZjZW50ZXIYASABKAsy",
            "Ey52cm9pZF9jb3JlLlZlY3RvcjMSIQoEc2l6ZRgCIAEoCzITLnZyb2lkX2Nv",
            "cmUuVmVjdG9yM0ISqgIPQ3l2ZVpvLlByb3RvYnVmYgZwcm90bzM="));
      // Vector3Reflection.Descriptor is listed as a dependency because both fields hold that
      // message type. The names array maps the two descriptor fields, in order, to Center and
      // Size.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector3Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Bounds), global::CyveZo.Protobuf.Bounds.Parser, new[]{ "Center", "Size" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Bounds : pb::IMessage<Bounds>
  {
    private static readonly pb::MessageParser<Bounds> _parser = new pb::MessageParser<Bounds>(() => new Bounds());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Bounds> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.BoundsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Bounds() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Bounds(Bounds other) : this() {
      // Nested messages are cloned, not shared, so changing the copy's Center or Size leaves the
      // source untouched; a null field stays null.
      center_ = other.center_ != null ? other.center_.Clone() : null;
      size_ = other.size_ != null ? other.size_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Bounds Clone() {
      return new Bounds(this);
    }

    /// <summary>Field number for the "center" field.</summary>
    public const int CenterFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. The setter stores the given instance as is, so the caller
    /// and this message then share it.
    /// </summary>
    private global::CyveZo.Protobuf.Vector3 center_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 Center {
      get { return center_; }
      set {
        center_ = value;
      }
    }

    /// <summary>Field number for the "size" field.</summary>
    public const int SizeFieldNumber = 2;
    private global::CyveZo.Protobuf.Vector3 size_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Vector3 Size {
      get { return size_; }
      set {
        size_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Bounds);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Bounds other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise defers to Center's own Equals, so a
      // null Center differs from an empty one.
      if (!object.Equals(Center, other.Center)) return false;
      if (!object.Equals(Size, other.Size)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only present fields contribute; with both fields null and no unknown fields, the hash is
      // 1.
      if (center_ != null) hash ^= Center.GetHashCode();
      if (size_ != null) hash ^= Size.GetHashCode();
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
      if (center_ != null) {
        // Tag 10 is field 1 with wire type 2, length-delimited (1 << 3 | 2), and tag 18 is field 2
        // in the same way. Because presence is decided by null, an empty but non-null Center is
        // still written.
        output.WriteRawTag(10);
        output.WriteMessage(Center);
      }
      if (size_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Size);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (center_ != null) {
        // Adds one tag byte plus the nested size with its length prefix. If Center encodes to 10
        // bytes, its prefix is 1 byte and this adds 1 + 1 + 10 = 12. An empty, non-null Center
        // adds 2.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Center);
      }
      if (size_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Size);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Bounds other) {
      if (other == null) {
        return;
      }
      // Merges into the existing Center instead of replacing it, so values the source leaves unset
      // keep their current state. An empty Center is created first when this message has none.
      if (other.center_ != null) {
        if (center_ == null) {
          Center = new global::CyveZo.Protobuf.Vector3();
        }
        Center.MergeFrom(other.Center);
      }
      if (other.size_ != null) {
        if (size_ == null) {
          Size = new global::CyveZo.Protobuf.Vector3();
        }
        Size.MergeFrom(other.Size);
      }
      // Combines the source's unknown fields with this message's own, as the nested fields are
      // combined above.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // A wire type of 4 marks an end group; returning hands control back to the reader of the
      // enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are kept so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated occurrence of field 1 merges into the Center already read rather than
            // replacing it, matching MergeFrom(Bounds).
            if (center_ == null) {
              Center = new global::CyveZo.Protobuf.Vector3();
            }
            input.ReadMessage(Center);
            break;
          }
          case 18: {
            if (size_ == null) {
              Size = new global::CyveZo.Protobuf.Vector3();
            }
            input.ReadMessage(Size);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
