/*
 * Holds a 4×4 grid of single-precision floats as sixteen protobuf fields numbered 1 to 16 in the
 * order M00, M01 … M33, and converts it to and from the protobuf wire format. WriteTo and
 * CalculateSize must agree: both skip each field whose value compares equal to 0F, so an all-zero
 * matrix with no unknown fields encodes to zero bytes. Parsing runs through
 * MergeFrom(CodedInputStream), which assigns each recognised field and keeps any other tag in
 * _unknownFields so that WriteTo emits it again. Equals, GetHashCode and Clone cover the same
 * sixteen floats plus the unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {
#region Messages
/// <summary>
/// Each instance owns its own sixteen floats and its own unknown-field set; Clone and the copy
/// constructor duplicate both, so no two instances share mutable state.
/// </summary>
public sealed class Matrix4x4 : pb::IMessage<Matrix4x4> {
  /// <summary>
  /// One parser is shared by all callers; its factory lambda creates an empty Matrix4x4, which
  /// parsing then fills through MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<Matrix4x4> _parser = new pb::MessageParser<Matrix4x4>(() => new Matrix4x4());
  /// <summary>
  /// Stays null until the first unrecognised tag is read, which is why WriteTo, CalculateSize and
  /// GetHashCode test it for null before use.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<Matrix4x4> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 of the file descriptor's message list; this index must match where this message sits
    // in that list.
    get { return global::CyveZo.Protobuf.Matrix4X4Reflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Matrix4x4() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Matrix4x4(Matrix4x4 other) : this() {
    // Floats are value types, so assigning them one by one already gives an independent copy.
    m00_ = other.m00_;
    m01_ = other.m01_;
    m02_ = other.m02_;
    m03_ = other.m03_;
    m10_ = other.m10_;
    m11_ = other.m11_;
    m12_ = other.m12_;
    m13_ = other.m13_;
    m20_ = other.m20_;
    m21_ = other.m21_;
    m22_ = other.m22_;
    m23_ = other.m23_;
    m30_ = other.m30_;
    m31_ = other.m31_;
    m32_ = other.m32_;
    m33_ = other.m33_;
    // Only the unknown-field set needs an explicit clone, so that the two instances do not share
    // it afterwards.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Matrix4x4 Clone() {
    // Deep copy through the copy constructor; setting M00 on the copy leaves this instance's M00
    // unchanged.
    return new Matrix4x4(this);
  }

  /// <summary>Field number for the "m00" field.</summary>
  public const int M00FieldNumber = 1;
  /// <summary>
  /// The default 0F counts as "not set": WriteTo, CalculateSize, GetHashCode and
  /// MergeFrom(Matrix4x4) all treat a field holding 0F as absent.
  /// </summary>
  private float m00_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M00 {
    get { return m00_; }
    set {
      m00_ = value;
    }
  }

  /// <summary>Field number for the "m01" field.</summary>
  public const int M01FieldNumber = 2;
  private float m01_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M01 {
    get { return m01_; }
    set {
      m01_ = value;
    }
  }

  /// <summary>Field number for the "m02" field.</summary>
  public const int M02FieldNumber = 3;
  private float m02_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M02 {
    get { return m02_; }
    set {
      m02_ = value;
    }
  }

  /// <summary>Field number for the "m03" field.</summary>
  public const int M03FieldNumber = 4;
  private float m03_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M03 {
    get { return m03_; }
    set {
      m03_ = value;
    }
  }

  /// <summary>Field number for the "m10" field.</summary>
  public const int M10FieldNumber = 5;
  private float m10_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M10 {
    get { return m10_; }
    set {
      m10_ = value;
    }
  }

  /// <summary>Field number for the "m11" field.</summary>
  public const int M11FieldNumber = 6;
  private float m11_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M11 {
    get { return m11_; }
    set {
      m11_ = value;
    }
  }

  /// <summary>Field number for the "m12" field.</summary>
  public const int M12FieldNumber = 7;
  private float m12_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M12 {
    get { return m12_; }
    set {
      m12_ = value;
    }
  }

  /// <summary>Field number for the "m13" field.</summary>
  public const int M13FieldNumber = 8;
  private float m13_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M13 {
    get { return m13_; }
    set {
      m13_ = value;
    }
  }

  /// <summary>Field number for the "m20" field.</summary>
  public const int M20FieldNumber = 9;
  private float m20_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M20 {
    get { return m20_; }
    set {
      m20_ = value;
    }
  }

  /// <summary>Field number for the "m21" field.</summary>
  public const int M21FieldNumber = 10;
  private float m21_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M21 {
    get { return m21_; }
    set {
      m21_ = value;
    }
  }

  /// <summary>Field number for the "m22" field.</summary>
  public const int M22FieldNumber = 11;
  private float m22_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M22 {
    get { return m22_; }
    set {
      m22_ = value;
    }
  }

  /// <summary>Field number for the "m23" field.</summary>
  public const int M23FieldNumber = 12;
  private float m23_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M23 {
    get { return m23_; }
    set {
      m23_ = value;
    }
  }

  /// <summary>Field number for the "m30" field.</summary>
  public const int M30FieldNumber = 13;
  private float m30_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M30 {
    get { return m30_; }
    set {
      m30_ = value;
    }
  }

  /// <summary>Field number for the "m31" field.</summary>
  public const int M31FieldNumber = 14;
  private float m31_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M31 {
    get { return m31_; }
    set {
      m31_ = value;
    }
  }

  /// <summary>Field number for the "m32" field.</summary>
  public const int M32FieldNumber = 15;
  private float m32_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M32 {
    get { return m32_; }
    set {
      m32_ = value;
    }
  }

  /// <summary>Field number for the "m33" field.</summary>
  public const int M33FieldNumber = 16;
  /// <summary>
  /// Field 16 is the only one whose tag no longer fits in a single byte, which is why WriteTo and
  /// CalculateSize handle M33 differently from the other fifteen fields.
  /// </summary>
  private float m33_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float M33 {
    get { return m33_; }
    set {
      m33_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // The "as" cast turns any object that is not a Matrix4x4 into null, which the typed overload
    // then rejects.
    return Equals(other as Matrix4x4);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(Matrix4x4 other) {
    // Null is never equal, and the same reference is always equal, which skips the sixteen
    // comparisons.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Floats are compared by bit pattern rather than with ==, so a NaN equals a NaN with identical
    // bits, while 0F and -0F are unequal; the first differing field ends the check.
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M00, other.M00)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M01, other.M01)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M02, other.M02)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M03, other.M03)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M10, other.M10)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M11, other.M11)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M12, other.M12)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M13, other.M13)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M20, other.M20)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M21, other.M21)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M22, other.M22)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M23, other.M23)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M30, other.M30)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M31, other.M31)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M32, other.M32)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(M33, other.M33)) return false;
    // The two-argument Equals resolves to object.Equals, so two null unknown-field sets count as
    // equal, and a null set never equals a non-null one.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the bitwise hash of each non-zero field, so a field left at 0F adds
    // nothing, just as it is absent on the wire.
    int hash = 1;
    if (M00 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M00);
    if (M01 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M01);
    if (M02 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M02);
    if (M03 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M03);
    if (M10 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M10);
    if (M11 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M11);
    if (M12 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M12);
    if (M13 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M13);
    if (M20 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M20);
    if (M21 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M21);
    if (M22 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M22);
    if (M23 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M23);
    if (M30 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M30);
    if (M31 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M31);
    if (M32 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M32);
    if (M33 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(M33);
    // Unknown fields join the hash only when present, in step with Equals comparing them.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Renders the message as JSON text meant for logging and debugging output.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each tag byte is (field number << 3) | 5, where wire type 5 means a fixed 32-bit value:
    // field 1 gives 8 + 5 = 13, field 2 gives 21, and each later field adds 8. Because -0F == 0F
    // in C#, a -0F is skipped like 0F and reads back as 0F.
    if (M00 != 0F) {
      output.WriteRawTag(13);
      output.WriteFloat(M00);
    }
    if (M01 != 0F) {
      output.WriteRawTag(21);
      output.WriteFloat(M01);
    }
    if (M02 != 0F) {
      output.WriteRawTag(29);
      output.WriteFloat(M02);
    }
    if (M03 != 0F) {
      output.WriteRawTag(37);
      output.WriteFloat(M03);
    }
    if (M10 != 0F) {
      output.WriteRawTag(45);
      output.WriteFloat(M10);
    }
    if (M11 != 0F) {
      output.WriteRawTag(53);
      output.WriteFloat(M11);
    }
    if (M12 != 0F) {
      output.WriteRawTag(61);
      output.WriteFloat(M12);
    }
    if (M13 != 0F) {
      output.WriteRawTag(69);
      output.WriteFloat(M13);
    }
    if (M20 != 0F) {
      output.WriteRawTag(77);
      output.WriteFloat(M20);
    }
    if (M21 != 0F) {
      output.WriteRawTag(85);
      output.WriteFloat(M21);
    }
    if (M22 != 0F) {
      output.WriteRawTag(93);
      output.WriteFloat(M22);
    }
    if (M23 != 0F) {
      output.WriteRawTag(101);
      output.WriteFloat(M23);
    }
    if (M30 != 0F) {
      output.WriteRawTag(109);
      output.WriteFloat(M30);
    }
    if (M31 != 0F) {
      output.WriteRawTag(117);
      output.WriteFloat(M31);
    }
    if (M32 != 0F) {
      output.WriteRawTag(125);
      output.WriteFloat(M32);
    }
    if (M33 != 0F) {
      // Field 16 gives (16 << 3) | 5 = 133, which is above 127, so its varint tag takes two bytes:
      // the low seven bits 5 with the continuation bit set, which is byte 133, then 1 for the 128
      // carried over.
      output.WriteRawTag(133, 1);
      output.WriteFloat(M33);
    }
    // Unknown fields are appended after the known ones, so data read under unrecognised tags is
    // written back unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    // Must give exactly the byte count that WriteTo emits: one tag byte plus four float bytes per
    // non-zero field. For example, a matrix with only M00 and M11 set needs 5 + 5 = 10 bytes.
    int size = 0;
    if (M00 != 0F) {
      size += 1 + 4;
    }
    if (M01 != 0F) {
      size += 1 + 4;
    }
    if (M02 != 0F) {
      size += 1 + 4;
    }
    if (M03 != 0F) {
      size += 1 + 4;
    }
    if (M10 != 0F) {
      size += 1 + 4;
    }
    if (M11 != 0F) {
      size += 1 + 4;
    }
    if (M12 != 0F) {
      size += 1 + 4;
    }
    if (M13 != 0F) {
      size += 1 + 4;
    }
    if (M20 != 0F) {
      size += 1 + 4;
    }
    if (M21 != 0F) {
      size += 1 + 4;
    }
    if (M22 != 0F) {
      size += 1 + 4;
    }
    if (M23 != 0F) {
      size += 1 + 4;
    }
    if (M30 != 0F) {
      size += 1 + 4;
    }
    if (M31 != 0F) {
      size += 1 + 4;
    }
    if (M32 != 0F) {
      size += 1 + 4;
    }
    if (M33 != 0F) {
      // Two tag bytes for field 16, matching WriteRawTag(133, 1), so a matrix with only M33 set
      // needs 6 bytes.
      size += 2 + 4;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(Matrix4x4 other) {
    // A null source is ignored rather than rejected, and this instance stays as it was.
    if (other == null) {
      return;
    }
    // Only non-zero source values overwrite, so a 0F in the source cannot clear a field here. For
    // example, merging a source with M00 = 0 and M01 = 2 into a target with M00 = 5 leaves M00 at
    // 5 and sets M01 to 2.
    if (other.M00 != 0F) {
      M00 = other.M00;
    }
    if (other.M01 != 0F) {
      M01 = other.M01;
    }
    if (other.M02 != 0F) {
      M02 = other.M02;
    }
    if (other.M03 != 0F) {
      M03 = other.M03;
    }
    if (other.M10 != 0F) {
      M10 = other.M10;
    }
    if (other.M11 != 0F) {
      M11 = other.M11;
    }
    if (other.M12 != 0F) {
      M12 = other.M12;
    }
    if (other.M13 != 0F) {
      M13 = other.M13;
    }
    if (other.M20 != 0F) {
      M20 = other.M20;
    }
    if (other.M21 != 0F) {
      M21 = other.M21;
    }
    if (other.M22 != 0F) {
      M22 = other.M22;
    }
    if (other.M23 != 0F) {
      M23 = other.M23;
    }
    if (other.M30 != 0F) {
      M30 = other.M30;
    }
    if (other.M31 != 0F) {
      M31 = other.M31;
    }
    if (other.M32 != 0F) {
      M32 = other.M32;
    }
    if (other.M33 != 0F) {
      M33 = other.M33;
    }
    // The result is stored back because the merge may create or replace this instance's set when
    // adding the source's unknown fields.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reads tags until ReadTag returns 0 at the end of input. Unlike MergeFrom(Matrix4x4), an
    // explicit 0F on the wire is assigned, and when a tag repeats, the last value read wins.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed below is read and kept whole in _unknownFields, including a known
          // field number sent with another wire type (such as tag 8 for field 1).
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 13: {
          M00 = input.ReadFloat();
          break;
        }
        case 21: {
          M01 = input.ReadFloat();
          break;
        }
        case 29: {
          M02 = input.ReadFloat();
          break;
        }
        case 37: {
          M03 = input.ReadFloat();
          break;
        }
        case 45: {
          M10 = input.ReadFloat();
          break;
        }
        case 53: {
          M11 = input.ReadFloat();
          break;
        }
        case 61: {
          M12 = input.ReadFloat();
          break;
        }
        case 69: {
          M13 = input.ReadFloat();
          break;
        }
        case 77: {
          M20 = input.ReadFloat();
          break;
        }
        case 85: {
          M21 = input.ReadFloat();
          break;
        }
        case 93: {
          M22 = input.ReadFloat();
          break;
        }
        case 101: {
          M23 = input.ReadFloat();
          break;
        }
        case 109: {
          M30 = input.ReadFloat();
          break;
        }
        case 117: {
          M31 = input.ReadFloat();
          break;
        }
        case 125: {
          M32 = input.ReadFloat();
          break;
        }
        case 133: {
          // 133 is the decoded tag value, not a raw byte: ReadTag joins the two bytes written for
          // field 16 back into one number.
          M33 = input.ReadFloat();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
