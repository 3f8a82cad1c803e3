/*
 * Describes and implements the Guide message, which holds two ordered lists of CylinderPoint
 * messages, raw and offset, plus an optional Transform named Origin. GuideReflection builds the
 * file descriptor once in its static constructor, and Guide.Descriptor reads the first message
 * type from it, so all descriptor and reflection access goes through that class. Guide follows the
 * same parse, write, size, merge and equality pattern as CylinderPoint and nests those messages
 * inside its two repeated fields. Unrecognised tags are kept in _unknownFields and rewritten after
 * the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {
  /// <summary>Holder for reflection information generated from specifics/addition/hair/guide/guide.proto</summary>
  public static class GuideReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/guide/guide.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set only by the static constructor, so it is ready before Descriptor can return it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static GuideReflection() {
      // Serialized descriptor bytes, split into string pieces and decoded from Base64 once per
      // process.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CilzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9ndWlkZS9ndWlkZS5wcm90bxIU",
            "dnJvaWRfY29yZS5zcGVjaWZpY3MaGnByaW1pdGl2ZXMvdHJhbnNmb3JtLnBy",
            "b3RvGjJzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9ndWlkZS9jeWxpbmRlcl9w",
            "b2ludC5wcm90byK1AQoFR3VpZGUSQAoTcmF3X2N5bGluZGVyX3BvaW50cxgB",
            "IAMoCzIjLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkN5bGluZGVyUG9pbnQSQwoW",
            "b2Zmc2V0X2N5bGluZGVyX3BvaW50cxgCIAMoCzIjLnZyb2lkX2NvcmUuc3Bl",
            "Y2lmaWNzLkN5bGluZGVyUG9pbnQSJQoGb3JpZ2luGAMgASgLMhUudnJvaWRf",
            "Y29yZS5UcmFuc2Zvcm1CH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVjaWZp",
            "Y3NiBnByb3RvMw=="));
      // The dependency array supplies the Transform and CylinderPoint file descriptors this one
      // imports, and reading them runs their own static setup first. The name list must follow the
      // descriptor's field order so reflection binds field 1 to RawCylinderPoints, 2 to
      // OffsetCylinderPoints and 3 to Origin.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.TransformReflection.Descriptor, global::CyveZo.Protobuf.Specifics.CylinderPointReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Guide), global::CyveZo.Protobuf.Specifics.Guide.Parser, new[]{ "RawCylinderPoints", "OffsetCylinderPoints", "Origin" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class Guide : pb::IMessage<Guide> {
    private static readonly pb::MessageParser<Guide> _parser = new pb::MessageParser<Guide>(() => new Guide());
    /// <summary>
    /// Unknown field bytes kept for round trips; null until one is read or merged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public const int RawCylinderPointsFieldNumber = 1;
    public const int OffsetCylinderPointsFieldNumber = 2;
    /// <summary>
    /// Both lists use the length-delimited form: 10 is field 1 ((1 &lt;&lt; 3) | 2) and 18 is field
    /// 2 ((2 &lt;&lt; 3) | 2), and each element is written with its own tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.CylinderPoint> _repeated_rawCylinderPoints_codec
        = pb::FieldCodec.ForMessage(10, global::CyveZo.Protobuf.Specifics.CylinderPoint.Parser);
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.CylinderPoint> _repeated_offsetCylinderPoints_codec
        = pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.CylinderPoint.Parser);
    /// <summary>
    /// Both lists are readonly and never null; callers add to them through the properties, which
    /// have no setter.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.CylinderPoint> rawCylinderPoints_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.CylinderPoint>();
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.CylinderPoint> offsetCylinderPoints_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.CylinderPoint>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Guide> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because Guide is the only message type registered by GuideReflection.
      get { return global::CyveZo.Protobuf.Specifics.GuideReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Guide() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Guide(Guide other) : this() {
      // Clones both lists and Origin, so the copy shares no mutable state with the source;
      // _unknownFields is cloned the same way.
      rawCylinderPoints_ = other.rawCylinderPoints_.Clone();
      offsetCylinderPoints_ = other.offsetCylinderPoints_.Clone();
      origin_ = other.origin_ != null ? other.origin_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Guide Clone() {
      return new Guide(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.CylinderPoint> RawCylinderPoints {
      get { return rawCylinderPoints_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.CylinderPoint> OffsetCylinderPoints {
      get { return offsetCylinderPoints_; }
    }

    public const int OriginFieldNumber = 3;
    /// <summary>
    /// Optional; null means unset, and an unset Origin is then left out of WriteTo, CalculateSize
    /// and the hash.
    /// </summary>
    private global::CyveZo.Protobuf.Transform origin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transform Origin {
      get { return origin_; }
      set {
        origin_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Guide);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Guide other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List order counts: the same points in another order make the messages unequal.
      if(!rawCylinderPoints_.Equals(other.rawCylinderPoints_)) return false;
      if(!offsetCylinderPoints_.Equals(other.offsetCylinderPoints_)) return false;
      if (!object.Equals(Origin, other.Origin)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty lists still contribute their hash, so two empty messages hash alike, which is all
      // Equals needs.
      hash ^= rawCylinderPoints_.GetHashCode();
      hash ^= offsetCylinderPoints_.GetHashCode();
      if (origin_ != null) hash ^= Origin.GetHashCode();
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
      // Written in field order 1, 2, 3; each list writes nothing when empty.
      rawCylinderPoints_.WriteTo(output, _repeated_rawCylinderPoints_codec);
      offsetCylinderPoints_.WriteTo(output, _repeated_offsetCylinderPoints_codec);
      if (origin_ != null) {
        // Tag 26 is field 3, length-delimited ((3 << 3) | 2).
        output.WriteRawTag(26);
        output.WriteMessage(Origin);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each list sizes itself with the codec it writes with, counting one tag byte plus the
      // length-prefixed body for each element.
      size += rawCylinderPoints_.CalculateSize(_repeated_rawCylinderPoints_codec);
      size += offsetCylinderPoints_.CalculateSize(_repeated_offsetCylinderPoints_codec);
      if (origin_ != null) {
        // One tag byte plus the length-prefixed size of Origin, matching WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Origin);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Guide other) {
      if (other == null) {
        return;
      }
      // Both lists are appended to: merging a Guide with 4 raw points into one with 6 leaves 10.
      rawCylinderPoints_.Add(other.rawCylinderPoints_);
      offsetCylinderPoints_.Add(other.offsetCylinderPoints_);
      if (other.origin_ != null) {
        // An empty Transform is created first, so only the fields set in other.Origin are layered
        // onto this Origin.
        if (origin_ == null) {
          origin_ = new global::CyveZo.Protobuf.Transform();
        }
        Origin.MergeFrom(other.Origin);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Stops when ReadTag reports the end of input with 0.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unmatched tags are saved instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each occurrence of tag 10 parses one CylinderPoint and appends it.
            rawCylinderPoints_.AddEntriesFrom(input, _repeated_rawCylinderPoints_codec);
            break;
          }
          case 18: {
            offsetCylinderPoints_.AddEntriesFrom(input, _repeated_offsetCylinderPoints_codec);
            break;
          }
          case 26: {
            if (origin_ == null) {
              origin_ = new global::CyveZo.Protobuf.Transform();
            }
            // Reading into an existing Origin merges a repeated field 3 into it instead of
            // replacing it.
            input.ReadMessage(origin_);
            break;
          }
        }
    }
    }

  }

  #endregion

}

#endregion Designer generated code
