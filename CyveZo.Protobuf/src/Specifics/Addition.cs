/*
 * Defines two messages. AdditionalSkeleton pairs an optional OptionalPartOrigin with a map from
 * string keys to Skeleton values, and Addition holds an optional AdditionalSkeleton and an
 * optional Hair. Both classes follow the same pattern: deep copy, value equality, tag-driven
 * writing and parsing, and merges that combine nested messages field by field instead of replacing
 * them. AdditionReflection builds the descriptor from the part origin, skeleton and hair
 * descriptors, and each Descriptor property finds its message by position in it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/addition.proto</summary>
  public static partial class AdditionReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/addition.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static AdditionReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFzcGVjaWZpY3MvYWRkaXRpb24vYWRkaXRpb24ucHJvdG8SFHZyb2lkX2Nv",
            "cmUuc3BlY2lmaWNzGhxwcmltaXRpdmVzL3BhcnRfb3JpZ2luLnByb3RvGhlw",
            "cmltaXRpdmVzL3NrZWxldG9uLnByb3RvGiJzcGVjaWZpY3MvYWRkaXRpb24v",
            "aGFpci9oYWlyLnByb3RvIt0BChJBZGRpdGlvbmFsU2tlbGV0b24SMwoLcGFy",
            "dF9vcmlnaW4YASABKAsyHi52cm9pZF9jb3JlLk9wdGlvbmFsUGFydE9yaWdp",
            "bhJKCglza2VsZXRvbnMYAiADKAsyNy52cm9pZF9jb3JlLnNwZWNpZmljcy5B",
            "ZGRpdGlvbmFsU2tlbGV0b24uU2tlbGV0b25zRW50cnkaRgoOU2tlbGV0b25z",
            "RW50cnkSCwoDa2V5GAEgASgJEiMKBXZhbHVlGAIgASgLMhQudnJvaWRfY29y",
            "ZS5Ta2VsZXRvbjoCOAEicAoIQWRkaXRpb24SOgoIc2tlbGV0b24YASABKAsy",
            "KC52cm9pZF9jb3JlLnNwZWNpZmljcy5BZGRpdGlvbmFsU2tlbGV0b24SKAoE",
            "aGFpchgCIAEoCzIaLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkhhaXJCHKoCGUN5",
            "dmVaby5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      // The part origin, skeleton and hair descriptors are read first, which runs their static
      // constructors, so the types these fields use exist when this descriptor is built.
      // AdditionalSkeleton's nested array holds one null element for the map-entry type that
      // protobuf creates for the Skeletons map, which has no class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.PartOriginReflection.Descriptor, global::CyveZo.Protobuf.SkeletonReflection.Descriptor, global::CyveZo.Protobuf.Specifics.HairReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.AdditionalSkeleton), global::CyveZo.Protobuf.Specifics.AdditionalSkeleton.Parser, new[]{ "PartOrigin", "Skeletons" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Addition), global::CyveZo.Protobuf.Specifics.Addition.Parser, new[]{ "Skeleton", "Hair" }, null, null, null, null)
          }));
    }
    #endregion

  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class AdditionalSkeleton : pb::IMessage<AdditionalSkeleton>
  {
    private static readonly pb::MessageParser<AdditionalSkeleton> _parser = new pb::MessageParser<AdditionalSkeleton>(() => new AdditionalSkeleton());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AdditionalSkeleton> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is AdditionalSkeleton and index 1 is Addition, matching their order in the type
      // list above.
      get { return global::CyveZo.Protobuf.Specifics.AdditionReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdditionalSkeleton() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdditionalSkeleton(AdditionalSkeleton other) : this() {
      // PartOrigin is cloned when present, and the map is replaced by the result of its Clone, so
      // the copy does not share the original's map object.
      partOrigin_ = other.partOrigin_ != null ? other.partOrigin_.Clone() : null;
      skeletons_ = other.skeletons_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AdditionalSkeleton Clone() {
      return new AdditionalSkeleton(this);
    }

    /// <summary>Field number for the "part_origin" field.</summary>
    public const int PartOriginFieldNumber = 1;
    /// <summary>
    /// Null when absent; it is written, sized and hashed only when set.
    /// </summary>
    private global::CyveZo.Protobuf.OptionalPartOrigin partOrigin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.OptionalPartOrigin PartOrigin {
      get { return partOrigin_; }
      set {
        partOrigin_ = value;
      }
    }

    /// <summary>Field number for the "skeletons" field.</summary>
    public const int SkeletonsFieldNumber = 2;
    /// <summary>
    /// Each map entry is written as a field-2 record with tag 18, holding a small message whose key
    /// uses tag 10 and whose value uses tag 18. The second argument to ForString is the default key
    /// used when an entry carries no key.
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Skeleton>.Codec _map_skeletons_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.Skeleton>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Skeleton.Parser), 18);
    /// <summary>
    /// Read-only and always allocated, so Skeletons is never null; protobuf map fields reject null
    /// keys and null values.
    /// </summary>
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.Skeleton> skeletons_ = new pbc::MapField<string, global::CyveZo.Protobuf.Skeleton>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::CyveZo.Protobuf.Skeleton> Skeletons {
      get { return skeletons_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AdditionalSkeleton);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AdditionalSkeleton other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(PartOrigin, other.PartOrigin)) return false;
      // Map equality compares keys and their Skeleton values, regardless of insertion order.
      if (!Skeletons.Equals(other.Skeletons)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (partOrigin_ != null) hash ^= PartOrigin.GetHashCode();
      // Unlike PartOrigin, the map is always hashed, because it is never null.
      hash ^= Skeletons.GetHashCode();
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
      if (partOrigin_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(PartOrigin);
      }
      // Writes one tag-18 record per entry; an empty map writes nothing.
      skeletons_.WriteTo(output, _map_skeletons_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (partOrigin_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PartOrigin);
      }
      size += skeletons_.CalculateSize(_map_skeletons_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AdditionalSkeleton other) {
      if (other == null) {
        return;
      }
      if (other.partOrigin_ != null) {
        if (partOrigin_ == null) {
          PartOrigin = new global::CyveZo.Protobuf.OptionalPartOrigin();
        }
        PartOrigin.MergeFrom(other.PartOrigin);
      }
      // Entries from other are added, and a key already present gets other's Skeleton instead of a
      // merge of the two. With keys {a, b} here and {b, c} in other, the result has a, b and c,
      // with b taken from other.
      skeletons_.MergeFrom(other.skeletons_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A second tag-10 record in the input is merged into the same PartOrigin instance.
            if (partOrigin_ == null) {
              PartOrigin = new global::CyveZo.Protobuf.OptionalPartOrigin();
            }
            input.ReadMessage(PartOrigin);
            break;
          }
          case 18: {
            // Each tag-18 record is one key and value pair; if the same key appears again later in
            // the input, the later entry is kept.
            skeletons_.AddEntriesFrom(input, _map_skeletons_codec);
            break;
          }
        }
      }
    }


  }
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Addition : pb::IMessage<Addition>
  {
    private static readonly pb::MessageParser<Addition> _parser = new pb::MessageParser<Addition>(() => new Addition());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Addition> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::CyveZo.Protobuf.Specifics.AdditionReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Addition() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Addition(Addition other) : this() {
      // Both nested messages are cloned when present, so the copy and the original can be changed
      // independently.
      skeleton_ = other.skeleton_ != null ? other.skeleton_.Clone() : null;
      hair_ = other.hair_ != null ? other.hair_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Addition Clone() {
      return new Addition(this);
    }

    /// <summary>Field number for the "skeleton" field.</summary>
    public const int SkeletonFieldNumber = 1;
    /// <summary>
    /// Null means no skeleton section; only assignment, merging or parsing sets it, so readers must
    /// check for null before use.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.AdditionalSkeleton skeleton_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.AdditionalSkeleton Skeleton {
      get { return skeleton_; }
      set {
        skeleton_ = value;
      }
    }

    /// <summary>Field number for the "hair" field.</summary>
    public const int HairFieldNumber = 2;
    private global::CyveZo.Protobuf.Specifics.Hair hair_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.Hair Hair {
      get { return hair_; }
      set {
        hair_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Addition);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Addition other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals counts two nulls as equal and one null as unequal, and otherwise calls the
      // nested message's own Equals.
      if (!object.Equals(Skeleton, other.Skeleton)) return false;
      if (!object.Equals(Hair, other.Hair)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (skeleton_ != null) hash ^= Skeleton.GetHashCode();
      if (hair_ != null) hash ^= Hair.GetHashCode();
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
      if (skeleton_ != null) {
        // Fields 1 and 2 are both length-delimited, giving tags 10 and 18; each nested message is
        // written as a length prefix followed by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Skeleton);
      }
      if (hair_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Hair);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (skeleton_ != null) {
        // One tag byte plus the nested size with its length prefix, for each nested message that
        // is set.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Skeleton);
      }
      if (hair_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Hair);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Addition other) {
      if (other == null) {
        return;
      }
      // Merges other's skeleton into the existing one, creating an empty one first if needed, so
      // the part origin and map entries combine with what is already here.
      if (other.skeleton_ != null) {
        if (skeleton_ == null) {
          Skeleton = new global::CyveZo.Protobuf.Specifics.AdditionalSkeleton();
        }
        Skeleton.MergeFrom(other.Skeleton);
      }
      // Hair is merged the same way, through Hair.MergeFrom.
      if (other.hair_ != null) {
        if (hair_ == null) {
          Hair = new global::CyveZo.Protobuf.Specifics.Hair();
        }
        Hair.MergeFrom(other.Hair);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognized tags are kept here and written back after the known fields by WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Created on the first tag-10 record; a later occurrence in the input is merged into
            // the same instance, so its fields combine rather than replace.
            if (skeleton_ == null) {
              Skeleton = new global::CyveZo.Protobuf.Specifics.AdditionalSkeleton();
            }
            input.ReadMessage(Skeleton);
            break;
          }
          case 18: {
            // The hair message under tag 18 follows the same rule: it is created on first use and
            // merged on any repeat.
            if (hair_ == null) {
              Hair = new global::CyveZo.Protobuf.Specifics.Hair();
            }
            input.ReadMessage(Hair);
            break;
          }
        }
      }
    }


  }
}

#endregion Designer generated code
