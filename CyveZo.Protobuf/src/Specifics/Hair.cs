/*
 * Defines the Hair protobuf message, which holds four repeated lists of sub-messages, and the
 * static HairReflection holder that builds its file descriptor. HairReflection's static
 * constructor decodes serialized descriptor bytes and links them to the descriptors of the four
 * group types Hair refers to, and Hair.Descriptor reads from the result. Parsing runs through
 * Parser into MergeFrom(CodedInputStream), which sends each tag to one list through a static
 * FieldCodec. WriteTo and CalculateSize walk the same four lists in field-number order and then
 * any unknown fields kept from input.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/hair.proto</summary>
  public static class HairReflection {
    #region Descriptor
    /// <summary>
    /// Reading this property runs the static constructor first, so the descriptor is built once, on
    /// first use.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static HairReflection() {
      // The descriptor is stored as Base64 text split across several literals and joined before
      // decoding, so editing any literal changes the decoded descriptor bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyLnByb3RvEhR2cm9pZF9j",
            "b3JlLnNwZWNpZmljcxo0c3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvYnJ1c2gv",
            "YnJ1c2hfaGFpcl9ncm91cC5wcm90bxo+c3BlY2lmaWNzL2FkZGl0aW9uL2hh",
            "aXIvcHJvY2VkdXJhbC9wcm9jZWR1cmFsX2hhaXJfZ3JvdXAucHJvdG8aOHNw",
            "ZWNpZmljcy9hZGRpdGlvbi9oYWlyL2JvbmVfZ3JvdXAvaGFpcl9ib25lX2dy",
            "b3VwLnByb3RvGjNzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX2dyb3Vw",
            "L2hhaXJfZ3JvdXAucHJvdG8ijwIKBEhhaXISQwoRYnJ1c2hfaGFpcl9ncm91",
            "cHMYASADKAsyJC52cm9pZF9jb3JlLnNwZWNpZmljcy5CcnVzaEhhaXJHcm91",
            "cEICGAESTQoWcHJvY2VkdXJhbF9oYWlyX2dyb3VwcxgCIAMoCzIpLnZyb2lk",
            "X2NvcmUuc3BlY2lmaWNzLlByb2NlZHVyYWxIYWlyR3JvdXBCAhgBEj0KEGhh",
            "aXJfYm9uZV9ncm91cHMYAyADKAsyIy52cm9pZF9jb3JlLnNwZWNpZmljcy5I",
            "YWlyQm9uZUdyb3VwEjQKC2hhaXJfZ3JvdXBzGAQgAygLMh8udnJvaWRfY29y",
            "ZS5zcGVjaWZpY3MuSGFpckdyb3VwQh+qAhxWUm9pZENvcmUuUHJvdG9idWYu",
            "U3BlY2lmaWNzYgZwcm90bzM="));
      // The dependency array supplies the descriptors whose types this one refers to. The four
      // property names tie descriptor fields, in field-number order, to Hair's public properties
      // for reflection access. The null arguments mean Hair declares no oneofs, nested enums or
      // nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.BrushHairGroupReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ProceduralHairGroupReflection.Descriptor, global::CyveZo.Protobuf.Specifics.HairBoneGroupReflection.Descriptor, global::CyveZo.Protobuf.Specifics.HairGroupReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Hair), global::CyveZo.Protobuf.Specifics.Hair.Parser, new[]{ "BrushHairGroups", "ProceduralHairGroups", "HairBoneGroups", "HairGroups" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class Hair : pb::IMessage<Hair> {
    /// <summary>
    /// Stays null until MergeFrom meets a tag this message does not handle or copies another
    /// message's unknown fields. Every reader here either checks it for null or passes it to an
    /// UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Hair> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because the type info list built in HairReflection holds a single message type,
      // Hair.
      get { return global::CyveZo.Protobuf.Specifics.HairReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// The four lists are created with the instance and only replaced in the copy constructor, so
    /// the properties never return null; callers change their contents in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.BrushHairGroup> brushHairGroups_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.BrushHairGroup>();

    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ProceduralHairGroup> proceduralHairGroups_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ProceduralHairGroup>();

    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.HairBoneGroup> hairBoneGroups_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.HairBoneGroup>();

    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.HairGroup> hairGroups_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.HairGroup>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Hair() {
	}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Hair(Hair other) : this() {
      // The copy gets its own list objects, so adding to or removing from one message's lists
      // leaves the other's untouched.
      brushHairGroups_ = other.brushHairGroups_.Clone();
      proceduralHairGroups_ = other.proceduralHairGroups_.Clone();
      hairBoneGroups_ = other.hairBoneGroups_.Clone();
      hairGroups_ = other.hairGroups_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Hair Clone() {
      return new Hair(this);
    }

    /// <summary>
    /// A field number and the wire tag used for it are linked: a length-delimited field's tag is
    /// the number times 8 plus 2, so field 1 uses tag 10.
    /// </summary>
    public const int BrushHairGroupsFieldNumber = 1;
    /// <summary>
    /// Marked Obsolete, so outside references raise compiler warnings; parsing, writing and merging
    /// still handle field 1 through the private field.
    /// </summary>
    [global::System.Obsolete]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.BrushHairGroup> BrushHairGroups {
      get { return brushHairGroups_; }
    }

    public const int ProceduralHairGroupsFieldNumber = 2;
    [global::System.Obsolete]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.ProceduralHairGroup> ProceduralHairGroups {
      get { return proceduralHairGroups_; }
    }

    public const int HairBoneGroupsFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.HairBoneGroup> HairBoneGroups {
      get { return hairBoneGroups_; }
    }

    public const int HairGroupsFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.HairGroup> HairGroups {
      get { return hairGroups_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Hair);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Hair other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists compare element by element in order, so the same groups in a different order make
      // the messages unequal.
      if(!brushHairGroups_.Equals(other.brushHairGroups_)) return false;
      if(!proceduralHairGroups_.Equals(other.proceduralHairGroups_)) return false;
      if(!hairBoneGroups_.Equals(other.hairBoneGroups_)) return false;
      if(!hairGroups_.Equals(other.hairGroups_)) return false;
      // The static object.Equals treats two null unknown-field sets as equal, so messages that
      // never saw unknown tags compare on their lists alone.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Each list's hash is folded into a seed of 1 with XOR; unknown fields count only when
      // present, which matches Equals treating null as equal to null.
      hash ^= brushHairGroups_.GetHashCode();
      hash ^= proceduralHairGroups_.GetHashCode();
      hash ^= hairBoneGroups_.GetHashCode();
      hash ^= hairGroups_.GetHashCode();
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
      // Each codec writes the tag before every element, so element order is kept and an empty list
      // writes nothing. Fields go out as 1 to 4, followed by any unknown fields.
      brushHairGroups_.WriteTo(output, _repeated_brushHairGroups_codec);
      proceduralHairGroups_.WriteTo(output, _repeated_proceduralHairGroups_codec);
      hairBoneGroups_.WriteTo(output, _repeated_hairBoneGroups_codec);
      hairGroups_.WriteTo(output, _repeated_hairGroups_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must add up exactly what WriteTo emits, because a parent message uses this size as the
      // length prefix when Hair is nested. A field written in one method but not sized in the
      // other gives a wrong prefix.
      size += brushHairGroups_.CalculateSize(_repeated_brushHairGroups_codec);
      size += proceduralHairGroups_.CalculateSize(_repeated_proceduralHairGroups_codec);
      size += hairBoneGroups_.CalculateSize(_repeated_hairBoneGroups_codec);
      size += hairGroups_.CalculateSize(_repeated_hairGroups_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Hair other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Merging appends the other message's elements after the existing ones rather than replacing
      // them; merging the same message twice doubles each list.
      brushHairGroups_.Add(other.brushHairGroups_);
      proceduralHairGroups_.Add(other.proceduralHairGroups_);
      hairBoneGroups_.Add(other.hairBoneGroups_);
      hairGroups_.Add(other.hairGroups_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // sub-message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept so that serializing again writes them back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Tag 10 is field 1 with wire type 2 (1 << 3 | 2). Each occurrence adds one element, so
          // elements spread through the input all accumulate.
          case 10: {
            brushHairGroups_.AddEntriesFrom(input, _repeated_brushHairGroups_codec);
            break;
          }
          case 18: {
            proceduralHairGroups_.AddEntriesFrom(input, _repeated_proceduralHairGroups_codec);
            break;
          }
          case 26: {
            hairBoneGroups_.AddEntriesFrom(input, _repeated_hairBoneGroups_codec);
            break;
          }
          case 34: {
            hairGroups_.AddEntriesFrom(input, _repeated_hairGroups_codec);
            break;
          }
        }
      }
    }

    /// <summary>
    /// The factory yields an empty Hair that MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<Hair> _parser = new pb::MessageParser<Hair>(() => new Hair());
    /// <summary>
    /// Each codec's tag must match the case label in MergeFrom and the field-number constant. 10,
    /// 18, 26 and 34 are fields 1 to 4 with wire type 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.BrushHairGroup> _repeated_brushHairGroups_codec
        = pb::FieldCodec.ForMessage(10, global::CyveZo.Protobuf.Specifics.BrushHairGroup.Parser);
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.ProceduralHairGroup> _repeated_proceduralHairGroups_codec
        = pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.ProceduralHairGroup.Parser);
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.HairBoneGroup> _repeated_hairBoneGroups_codec
        = pb::FieldCodec.ForMessage(26, global::CyveZo.Protobuf.Specifics.HairBoneGroup.Parser);
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.HairGroup> _repeated_hairGroups_codec
        = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.Specifics.HairGroup.Parser);
  }

  #endregion

}
