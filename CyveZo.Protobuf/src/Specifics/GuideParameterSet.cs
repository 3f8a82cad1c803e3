/*
 * Describes and implements GuideParameterSet, a flat message of four float values and three bool
 * flags. GuideParameterSetReflection builds its file descriptor once, and
 * GuideParameterSet.Descriptor reads the first message type from it. Every field treats zero or
 * false as unset: WriteTo and CalculateSize skip such values, GetHashCode leaves them out, and
 * MergeFrom(GuideParameterSet) copies only non-default values, so a merge can never reset a field
 * to zero or false. Floats are compared by bit pattern rather than with ==, and unrecognised tags
 * survive in _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {
  /// <summary>Holder for reflection information generated from specifics/addition/hair/guide_parameter_set/guide_parameter_set.proto</summary>
  public static class GuideParameterSetReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/guide_parameter_set/guide_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor before any caller can read Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static GuideParameterSetReflection() {
      // Descriptor bytes kept as Base64 pieces and decoded once, when the class is first used.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkVzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9ndWlkZV9wYXJhbWV0ZXJfc2V0",
            "L2d1aWRlX3BhcmFtZXRlcl9zZXQucHJvdG8SFHZyb2lkX2NvcmUuc3BlY2lm",
            "aWNzGj5zcGVjaWZpY3MvYWRkaXRpb24vaGFpci9jcm9zc19zZWN0aW9uL2hh",
            "aXJfY3Jvc3Nfc2VjdGlvbi5wcm90byKjAQoRR3VpZGVQYXJhbWV0ZXJTZXQS",
            "DgoGaGVpZ2h0GAEgASgCEg4KBm9mZnNldBgCIAEoAhIVCg1mcm9udF9maXRu",
            "ZXNzGAMgASgCEhQKDHNpZGVfZml0bmVzcxgEIAEoAhIWCg5yZXNldF9wb3Np",
            "dGlvbhgFIAEoCBIUCgxyZXNldF9yb3RhdGUYBiABKAgSEwoLcmVzZXRfc2Nh",
            "bGUYByABKAhCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVjaWZpY3NiBnBy",
            "b3RvMw=="));
      // Lists the one imported file descriptor this one depends on, and the property names for
      // fields 1 to 7 in order, so reflection can map each field to its accessor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.HairCrossSectionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.GuideParameterSet), global::CyveZo.Protobuf.Specifics.GuideParameterSet.Parser, new[]{ "Height", "Offset", "FrontFitness", "SideFitness", "ResetPosition", "ResetRotate", "ResetScale" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class GuideParameterSet : pb::IMessage<GuideParameterSet> {
    private static readonly pb::MessageParser<GuideParameterSet> _parser = new pb::MessageParser<GuideParameterSet>(() => new GuideParameterSet());
    /// <summary>
    /// Bytes of unrecognised fields; null until one is read or merged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public const int HeightFieldNumber = 1;
    /// <summary>
    /// Fields 1 to 4 are floats sent as fixed 32-bit values; fields 5 to 7 are bools sent as
    /// varints.
    /// </summary>
    private float height_;
    public const int OffsetFieldNumber = 2;
    private float offset_;
    public const int FrontFitnessFieldNumber = 3;
    private float frontFitness_;
    public const int SideFitnessFieldNumber = 4;
    private float sideFitness_;
    public const int ResetPositionFieldNumber = 5;
    private bool resetPosition_;
    public const int ResetRotateFieldNumber = 6;
    private bool resetRotate_;
    public const int ResetScaleFieldNumber = 7;
    private bool resetScale_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GuideParameterSet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.GuideParameterSetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GuideParameterSet() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GuideParameterSet(GuideParameterSet other) : this() {
      // Plain value copies; only _unknownFields needs a real clone.
      height_ = other.height_;
      offset_ = other.offset_;
      frontFitness_ = other.frontFitness_;
      sideFitness_ = other.sideFitness_;
      resetPosition_ = other.resetPosition_;
      resetRotate_ = other.resetRotate_;
      resetScale_ = other.resetScale_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GuideParameterSet Clone() {
      return new GuideParameterSet(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Height {
      get { return height_; }
      set {
        height_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Offset {
      get { return offset_; }
      set {
        offset_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float FrontFitness {
      get { return frontFitness_; }
      set {
        frontFitness_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float SideFitness {
      get { return sideFitness_; }
      set {
        sideFitness_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ResetPosition {
      get { return resetPosition_; }
      set {
        resetPosition_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ResetRotate {
      get { return resetRotate_; }
      set {
        resetRotate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ResetScale {
      get { return resetScale_; }
      set {
        resetScale_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast maps any other type to null, which the typed overload rejects.
      return Equals(other as GuideParameterSet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GuideParameterSet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Bitwise comparison makes a NaN equal to the same NaN and tells 0F apart from -0F, unlike
      // ==.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Height, other.Height)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Offset, other.Offset)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(FrontFitness, other.FrontFitness)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(SideFitness, other.SideFitness)) return false;
      if (ResetPosition != other.ResetPosition) return false;
      if (ResetRotate != other.ResetRotate) return false;
      if (ResetScale != other.ResetScale) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-zero values are mixed in. -0F also fails the != 0F test and is skipped, so it
      // hashes like 0F while Equals tells them apart, which keeps equal messages hashing equally.
      if (Height != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Height);
      if (Offset != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Offset);
      if (FrontFitness != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(FrontFitness);
      if (SideFitness != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(SideFitness);
      if (ResetPosition != false) hash ^= ResetPosition.GetHashCode();
      if (ResetRotate != false) hash ^= ResetRotate.GetHashCode();
      if (ResetScale != false) hash ^= ResetScale.GetHashCode();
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
      // -0F compares equal to 0F here, so a negative zero is not written and reads back as 0F; NaN
      // is not equal to 0F and is written.
      if (Height != 0F) {
        // Tag 13 is field 1 with wire type 5, fixed 32-bit ((1 << 3) | 5); tags 21, 29 and 37
        // follow the same form for fields 2 to 4.
        output.WriteRawTag(13);
        output.WriteFloat(Height);
      }
      if (Offset != 0F) {
        output.WriteRawTag(21);
        output.WriteFloat(Offset);
      }
      if (FrontFitness != 0F) {
        output.WriteRawTag(29);
        output.WriteFloat(FrontFitness);
      }
      if (SideFitness != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(SideFitness);
      }
      if (ResetPosition != false) {
        // Tag 40 is field 5 with wire type 0, varint ((5 << 3) | 0); 48 and 56 do the same for
        // fields 6 and 7. Only true is written, as a single byte.
        output.WriteRawTag(40);
        output.WriteBool(ResetPosition);
      }
      if (ResetRotate != false) {
        output.WriteRawTag(48);
        output.WriteBool(ResetRotate);
      }
      if (ResetScale != false) {
        output.WriteRawTag(56);
        output.WriteBool(ResetScale);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Height != 0F) {
        // One tag byte plus four data bytes for each non-zero float.
        size += 1 + 4;
      }
      if (Offset != 0F) {
        size += 1 + 4;
      }
      if (FrontFitness != 0F) {
        size += 1 + 4;
      }
      if (SideFitness != 0F) {
        size += 1 + 4;
      }
      if (ResetPosition != false) {
        // One tag byte plus one varint byte for a true flag. For example, Height 1.5 and
        // ResetScale true give 5 + 2 = 7 bytes.
        size += 1 + 1;
      }
      if (ResetRotate != false) {
        size += 1 + 1;
      }
      if (ResetScale != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        // Unknown fields add their own exact size, so the total matches what WriteTo emits.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GuideParameterSet other) {
      if (other == null) {
        return;
      }
      // Zero counts as unset, so merging a message whose Height is 0F keeps this one's Height:
      // merging Height 0F into Height 2F leaves 2F.
      if (other.Height != 0F) {
        Height = other.Height;
      }
      if (other.Offset != 0F) {
        Offset = other.Offset;
      }
      if (other.FrontFitness != 0F) {
        FrontFitness = other.FrontFitness;
      }
      if (other.SideFitness != 0F) {
        SideFitness = other.SideFitness;
      }
      // Only true is copied, so a merge can set a flag but never clear it.
      if (other.ResetPosition != false) {
        ResetPosition = other.ResetPosition;
      }
      if (other.ResetRotate != false) {
        ResetRotate = other.ResetRotate;
      }
      if (other.ResetScale != false) {
        ResetScale = other.ResetScale;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop; any field may appear in any
    // order or more than once.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unmatched tags, including known field numbers sent with another wire type, are kept
            // instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // A field repeated in the input is overwritten, so the last value read wins; unlike
            // MergeFrom(GuideParameterSet), a 0F read here does replace the current value.
            Height = input.ReadFloat();
            break;
          }
          case 21: {
            Offset = input.ReadFloat();
            break;
          }
          case 29: {
            FrontFitness = input.ReadFloat();
            break;
          }
          case 37: {
            SideFitness = input.ReadFloat();
            break;
          }
          case 40: {
            // ReadBool treats any non-zero varint as true.
            ResetPosition = input.ReadBool();
            break;
          }
          case 48: {
            ResetRotate = input.ReadBool();
            break;
          }
          case 56: {
            ResetScale = input.ReadBool();
            break;
          }
        }
    }
    }

  }

  #endregion

}

#endregion Designer generated code
