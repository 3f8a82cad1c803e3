/*
 * Defines two protocol buffer messages for mesh blend shapes and the reflection holder that builds
 * their shared file descriptor. A BlendShape carries two string keys and a list of BlendShapeFrame
 * messages, and each frame carries a weight plus three lists of Vector3 deltas for vertices,
 * normals and tangents. Each message parses tagged input in MergeFrom(CodedInputStream), writes in
 * WriteTo and sizes itself in CalculateSize. Repeated fields go through static codecs whose tags
 * must match the switch cases. Scalar fields equal to their default, an empty string or a zero
 * weight, are never written, and unrecognized tags are kept in _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/mesh/blend_shape.proto</summary>
  public static partial class BlendShapeReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/mesh/blend_shape.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BlendShapeReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch1hc3NldHMvbWVzaC9ibGVuZF9zaGFwZS5wcm90bxIKdnJvaWRfY29yZRoY",
            "cHJpbWl0aXZlcy92ZWN0b3IzLnByb3RvImMKCkJsZW5kU2hhcGUSEgoKY29t",
            "cGF0X2tleRgBIAEoCRIUCgxwaHlzaWNhbF9rZXkYAiABKAkSKwoGZnJhbWVz",
            "GAMgAygLMhsudnJvaWRfY29yZS5CbGVuZFNoYXBlRnJhbWUipwEKD0JsZW5k",
            "U2hhcGVGcmFtZRIOCgZ3ZWlnaHQYASABKAISKwoOZGVsdGFfdmVydGljZXMY",
            "AiADKAsyEy52cm9pZF9jb3JlLlZlY3RvcjMSKgoNZGVsdGFfbm9ybWFscxgD",
            "IAMoCzITLnZyb2lkX2NvcmUuVmVjdG9yMxIrCg5kZWx0YV90YW5nZW50cxgE",
            "IAMoCzITLnZyb2lkX2NvcmUuVmVjdG9yM0ISqgIPQ3l2ZVpvLlByb3RvYnVm",
            "YgZwcm90bzM="));
      // The Vector3 file descriptor is obtained first because the frame deltas refer to it. The
      // two type-info entries must stay in MessageTypes order: index 0 for BlendShape and index 1
      // for BlendShapeFrame.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector3Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BlendShape), global::CyveZo.Protobuf.BlendShape.Parser, new[]{ "CompatKey", "PhysicalKey", "Frames" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BlendShapeFrame), global::CyveZo.Protobuf.BlendShapeFrame.Parser, new[]{ "Weight", "DeltaVertices", "DeltaNormals", "DeltaTangents" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlendShape : pb::IMessage<BlendShape>
  {
    /// <summary>
    /// Every parse through Parser starts from a fresh, empty BlendShape made by this factory.
    /// </summary>
    private static readonly pb::MessageParser<BlendShape> _parser = new pb::MessageParser<BlendShape>(() => new BlendShape());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged; null means there are no unknown
    /// fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BlendShape> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the first entry in the reflection list above.
      get { return global::CyveZo.Protobuf.BlendShapeReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShape() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShape(BlendShape other) : this() {
      // Strings are immutable and can be shared, while the frame list is cloned so that adding or
      // removing frames in the copy leaves the original list untouched.
      compatKey_ = other.compatKey_;
      physicalKey_ = other.physicalKey_;
      frames_ = other.frames_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShape Clone() {
      return new BlendShape(this);
    }

    /// <summary>Field number for the "compat_key" field.</summary>
    public const int CompatKeyFieldNumber = 1;
    /// <summary>
    /// Defaults to empty rather than null, and the writer treats empty as unset.
    /// </summary>
    private string compatKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CompatKey {
      get { return compatKey_; }
      set {
        // Null is rejected, so the key is never null and the Length checks below always work.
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
    /// Tag 26 is field 3 with wire type 2: 3 &lt;&lt; 3 | 2 = 26. Each frame is written under this
    /// tag with its own length prefix.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.BlendShapeFrame> _repeated_frames_codec
        = pb::FieldCodec.ForMessage(26, global::CyveZo.Protobuf.BlendShapeFrame.Parser);
    /// <summary>
    /// Read-only and exposed without a setter, so callers change frames by editing this list, never
    /// by replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeFrame> frames_ = new pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeFrame>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.BlendShapeFrame> Frames {
      get { return frames_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BlendShape);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BlendShape other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Keys are compared as ordinal strings, and frames element by element through the list's
      // Equals.
      if (CompatKey != other.CompatKey) return false;
      if (PhysicalKey != other.PhysicalKey) return false;
      if(!frames_.Equals(other.frames_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty keys are skipped, matching the writer's rule that an empty string is the unset
      // value.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // A key is written only when non-empty, so an empty key and a never-set key serialize
      // identically.
      if (CompatKey.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(CompatKey);
      }
      if (PhysicalKey.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(PhysicalKey);
      }
      // An empty list writes nothing; otherwise every frame is written through the codec's tag 26.
      frames_.WriteTo(output, _repeated_frames_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CompatKey.Length != 0) {
        // One tag byte plus the length prefix and UTF-8 bytes counted by ComputeStringSize; for
        // example, the key "ab" costs 1 + 1 + 2 = 4 bytes.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BlendShape other) {
      if (other == null) {
        return;
      }
      // Only non-empty keys from other overwrite this message's keys, so a merge never blanks a
      // key.
      if (other.CompatKey.Length != 0) {
        CompatKey = other.CompatKey;
      }
      if (other.PhysicalKey.Length != 0) {
        PhysicalKey = other.PhysicalKey;
      }
      // Frames from other are appended after the existing ones, not merged pairwise.
      frames_.Add(other.frames_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group; returning here hands the stream back to whichever reader opened
      // that group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags this message does not handle are kept rather than dropped, so they are written
            // out again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A later occurrence of the same key field replaces the earlier value.
            CompatKey = input.ReadString();
            break;
          }
          case 18: {
            PhysicalKey = input.ReadString();
            break;
          }
          case 26: {
            // Each occurrence of tag 26 appends one frame to the end of the list.
            frames_.AddEntriesFrom(input, _repeated_frames_codec);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class BlendShapeFrame : pb::IMessage<BlendShapeFrame>
  {
    private static readonly pb::MessageParser<BlendShapeFrame> _parser = new pb::MessageParser<BlendShapeFrame>(() => new BlendShapeFrame());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BlendShapeFrame> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is the second message type in the file descriptor.
      get { return global::CyveZo.Protobuf.BlendShapeReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeFrame() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeFrame(BlendShapeFrame other) : this() {
      // The weight is copied by value and the three delta lists are cloned, so edits to the copy's
      // lists do not reach the original.
      weight_ = other.weight_;
      deltaVertices_ = other.deltaVertices_.Clone();
      deltaNormals_ = other.deltaNormals_.Clone();
      deltaTangents_ = other.deltaTangents_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BlendShapeFrame Clone() {
      return new BlendShapeFrame(this);
    }

    /// <summary>Field number for the "weight" field.</summary>
    public const int WeightFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, which the writer treats as unset.
    /// </summary>
    private float weight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Weight {
      get { return weight_; }
      set {
        weight_ = value;
      }
    }

    /// <summary>Field number for the "delta_vertices" field.</summary>
    public const int DeltaVerticesFieldNumber = 2;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector3> _repeated_deltaVertices_codec
        = pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Vector3.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> deltaVertices_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector3>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> DeltaVertices {
      get { return deltaVertices_; }
    }

    /// <summary>Field number for the "delta_normals" field.</summary>
    public const int DeltaNormalsFieldNumber = 3;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector3> _repeated_deltaNormals_codec
        = pb::FieldCodec.ForMessage(26, global::CyveZo.Protobuf.Vector3.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> deltaNormals_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector3>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> DeltaNormals {
      get { return deltaNormals_; }
    }

    /// <summary>Field number for the "delta_tangents" field.</summary>
    public const int DeltaTangentsFieldNumber = 4;
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector3> _repeated_deltaTangents_codec
        = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.Vector3.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> deltaTangents_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector3>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> DeltaTangents {
      get { return deltaTangents_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BlendShapeFrame);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BlendShapeFrame other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Weights are compared by bit pattern through the Protobuf comparer rather than with ==, so
      // two NaN weights with identical bits count as equal.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
      if(!deltaVertices_.Equals(other.deltaVertices_)) return false;
      if(!deltaNormals_.Equals(other.deltaNormals_)) return false;
      if(!deltaTangents_.Equals(other.deltaTangents_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The weight contributes to the hash only when non-zero, mirroring the rule for when it is
      // written.
      if (Weight != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight);
      hash ^= deltaVertices_.GetHashCode();
      hash ^= deltaNormals_.GetHashCode();
      hash ^= deltaTangents_.GetHashCode();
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
      // A zero weight, including negative zero (which compares equal to 0F), is not written and
      // reads back as 0.
      if (Weight != 0F) {
        // Tag 13 is field 1 with wire type 5 (fixed 32-bit): 1 << 3 | 5 = 13.
        output.WriteRawTag(13);
        output.WriteFloat(Weight);
      }
      deltaVertices_.WriteTo(output, _repeated_deltaVertices_codec);
      deltaNormals_.WriteTo(output, _repeated_deltaNormals_codec);
      deltaTangents_.WriteTo(output, _repeated_deltaTangents_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Weight != 0F) {
        // One tag byte plus a float's fixed four bytes, 5 bytes in total.
        size += 1 + 4;
      }
      // Each list adds, per element, a tag byte, a length prefix and the Vector3 body; an empty
      // list adds 0.
      size += deltaVertices_.CalculateSize(_repeated_deltaVertices_codec);
      size += deltaNormals_.CalculateSize(_repeated_deltaNormals_codec);
      size += deltaTangents_.CalculateSize(_repeated_deltaTangents_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BlendShapeFrame other) {
      if (other == null) {
        return;
      }
      // A zero weight in other leaves this frame's weight unchanged; any other value overwrites
      // it.
      if (other.Weight != 0F) {
        Weight = other.Weight;
      }
      // All three delta lists are appended, so merging two frames with 4 vertex deltas each yields
      // 8.
      deltaVertices_.Add(other.deltaVertices_);
      deltaNormals_.Add(other.deltaNormals_);
      deltaTangents_.Add(other.deltaTangents_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, so the loop stops and leaves the rest of the stream to the
      // enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unhandled tags are kept so that WriteTo emits them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // Reads the four little-endian bytes of a wire-type-5 value.
            Weight = input.ReadFloat();
            break;
          }
          case 18: {
            // Each length-delimited Vector3 under tag 18 appends one vertex delta; tags 26 and 34
            // below do the same for normals and tangents.
            deltaVertices_.AddEntriesFrom(input, _repeated_deltaVertices_codec);
            break;
          }
          case 26: {
            deltaNormals_.AddEntriesFrom(input, _repeated_deltaNormals_codec);
            break;
          }
          case 34: {
            deltaTangents_.AddEntriesFrom(input, _repeated_deltaTangents_codec);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
