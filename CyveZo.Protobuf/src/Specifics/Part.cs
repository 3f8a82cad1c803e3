/*
 * Defines the protobuf message Part and converts it to and from the protobuf binary format. It
 * holds a string Id, three optional sub-messages, two string-keyed maps, two nullable wrapped
 * strings and a repeated list of BlendShapeReference messages. WriteTo and CalculateSize walk the
 * fields in field-number order and must agree byte for byte, because a nested Part is
 * length-prefixed with CalculateSize before WriteTo emits it. The two MergeFrom overloads fill the
 * same fields, one from another Part and one from a CodedInputStream. Tags the reader does not
 * recognise are kept in _unknownFields and written back out unchanged.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace CyveZo.Protobuf.Specifics {

  #region Messages
  public sealed class Part : pb::IMessage<Part> {
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged; WriteTo, CalculateSize, Equals and
    /// GetHashCode all treat null as meaning no unknown fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Shared parser whose factory lambda gives each parse a fresh empty Part, which MergeFrom then
    /// fills.
    /// </summary>
    private static readonly pb::MessageParser<Part> _parser = new pb::MessageParser<Part>(() => new Part());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Part> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type declared in PartReflection's file
      // descriptor, so reordering messages there would point this at another type.
      get { return global::CyveZo.Protobuf.Specifics.PartReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Part() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Part(Part other) : this() {
      id_ = other.id_;
      sharedElementInfo_ = other.sharedElementInfo_ != null ? other.sharedElementInfo_.Clone() : null;
      transferElementInfo_ = other.transferElementInfo_ != null ? other.transferElementInfo_.Clone() : null;
      nameOverride_ = other.nameOverride_ != null ? other.nameOverride_.Clone() : null;
      materialOverrides_ = other.materialOverrides_.Clone();
      blendShapeValues_ = other.blendShapeValues_.Clone();
      MergeKey = other.MergeKey;
      ObjectNameOverride = other.ObjectNameOverride;
      blendShapeReferences_ = other.blendShapeReferences_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Part Clone() {
      return new Part(this);
    }

    public const int IdFieldNumber = 1;
    /// <summary>
    /// Empty string is the default and means unset: WriteTo, CalculateSize, GetHashCode and
    /// MergeFrom(Part) all skip an empty Id.
    /// </summary>
    private string id_ = "";
    public string Id {
      get { return id_; }
      set {
        // Null is rejected with an ArgumentNullException, so Id is never null and the Id.Length
        // checks elsewhere cannot fail on null.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int SharedElementInfoFieldNumber = 2;
    /// <summary>
    /// Null means absent; both MergeFrom overloads create an instance on demand before merging into
    /// it.
    /// </summary>
    private global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo sharedElementInfo_;
    public global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo SharedElementInfo {
      get { return sharedElementInfo_; }
      set {
        sharedElementInfo_ = value;
      }
    }

    public const int TransferElementInfoFieldNumber = 3;
    private global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo transferElementInfo_;
    public global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo TransferElementInfo {
      get { return transferElementInfo_; }
      set {
        transferElementInfo_ = value;
      }
    }

    public const int NameOverrideFieldNumber = 4;
    private global::CyveZo.Protobuf.OptionalLocalizedString nameOverride_;
    public global::CyveZo.Protobuf.OptionalLocalizedString NameOverride {
      get { return nameOverride_; }
      set {
        nameOverride_ = value;
      }
    }

    public const int MaterialOverridesFieldNumber = 5;
    /// <summary>
    /// Tag 42 is field 5 with wire type 2 (5 &lt;&lt; 3 | 2). Inside each entry the key uses tag 10
    /// (field 1, length-delimited) and the value uses tag 18 (field 2, length-delimited message).
    /// </summary>
    private static readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec _map_materialOverrides_codec
        = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Specifics.NonRemovableOverride.Parser), 42);
    private readonly pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> materialOverrides_ = new pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride>();
    public pbc::MapField<string, global::CyveZo.Protobuf.Specifics.NonRemovableOverride> MaterialOverrides {
      get { return materialOverrides_; }
    }

    public const int BlendShapeValuesFieldNumber = 6;
    /// <summary>
    /// Entry value tag 21 is field 2 with wire type 5, the fixed 32-bit encoding used for float;
    /// the map itself is field 6, tag 50.
    /// </summary>
    private static readonly pbc::MapField<string, float>.Codec _map_blendShapeValues_codec
        = new pbc::MapField<string, float>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForFloat(21), 50);
    private readonly pbc::MapField<string, float> blendShapeValues_ = new pbc::MapField<string, float>();
    public pbc::MapField<string, float> BlendShapeValues {
      get { return blendShapeValues_; }
    }

    public const int MergeKeyFieldNumber = 7;
    /// <summary>
    /// Wrapper codec for tag 58 (field 7, length-delimited): a null MergeKey is left off the wire
    /// while an empty string is written, so null and "" stay distinct.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_mergeKey_codec = pb::FieldCodec.ForClassWrapper<string>(58);
    private string mergeKey_;
    public string MergeKey {
      get { return mergeKey_; }
      set {
        mergeKey_ = value;
      }
    }

    public const int ObjectNameOverrideFieldNumber = 8;
    /// <summary>
    /// Same wrapper scheme for field 8, tag 66 (8 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_objectNameOverride_codec = pb::FieldCodec.ForClassWrapper<string>(66);
    private string objectNameOverride_;
    public string ObjectNameOverride {
      get { return objectNameOverride_; }
      set {
        objectNameOverride_ = value;
      }
    }

    public const int BlendShapeReferencesFieldNumber = 9;
    /// <summary>
    /// Each element is written as its own tag-74 record (field 9, length-delimited).
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Specifics.BlendShapeReference> _repeated_blendShapeReferences_codec
        = pb::FieldCodec.ForMessage(74, global::CyveZo.Protobuf.Specifics.BlendShapeReference.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.BlendShapeReference> blendShapeReferences_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.BlendShapeReference>();
    public pbc::RepeatedField<global::CyveZo.Protobuf.Specifics.BlendShapeReference> BlendShapeReferences {
      get { return blendShapeReferences_; }
    }

    public override bool Equals(object other) {
      return Equals(other as Part);
    }

    /// <summary>
    /// Compares field by field: maps and the repeated list compare by contents, sub-messages
    /// through their own Equals, and a null sub-message only equals another null.
    /// </summary>
    public bool Equals(Part other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (!object.Equals(SharedElementInfo, other.SharedElementInfo)) return false;
      if (!object.Equals(TransferElementInfo, other.TransferElementInfo)) return false;
      if (!object.Equals(NameOverride, other.NameOverride)) return false;
      if (!MaterialOverrides.Equals(other.MaterialOverrides)) return false;
      if (!BlendShapeValues.Equals(other.BlendShapeValues)) return false;
      if (MergeKey != other.MergeKey) return false;
      if (ObjectNameOverride != other.ObjectNameOverride) return false;
      if(!blendShapeReferences_.Equals(other.blendShapeReferences_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      // The fields skipped here are only skipped at their default values, so two Parts that Equals
      // treats as equal still produce the same hash.
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (sharedElementInfo_ != null) hash ^= SharedElementInfo.GetHashCode();
      if (transferElementInfo_ != null) hash ^= TransferElementInfo.GetHashCode();
      if (nameOverride_ != null) hash ^= NameOverride.GetHashCode();
      hash ^= MaterialOverrides.GetHashCode();
      hash ^= BlendShapeValues.GetHashCode();
      if (mergeKey_ != null) hash ^= MergeKey.GetHashCode();
      if (objectNameOverride_ != null) hash ^= ObjectNameOverride.GetHashCode();
      hash ^= blendShapeReferences_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      // Produces diagnostic JSON, suited to logs rather than round-tripping.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Each single-byte raw tag below is field number << 3 | 2, e.g. 18 for field 2. Fields are
      // written in number order, and unknown fields go last.
      if (Id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (sharedElementInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(SharedElementInfo);
      }
      if (transferElementInfo_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(TransferElementInfo);
      }
      if (nameOverride_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(NameOverride);
      }
      // Empty maps and an empty list write nothing, so a default Part serialises to zero bytes.
      materialOverrides_.WriteTo(output, _map_materialOverrides_codec);
      blendShapeValues_.WriteTo(output, _map_blendShapeValues_codec);
      if (mergeKey_ != null) {
        _single_mergeKey_codec.WriteTagAndValue(output, MergeKey);
      }
      if (objectNameOverride_ != null) {
        _single_objectNameOverride_codec.WriteTagAndValue(output, ObjectNameOverride);
      }
      blendShapeReferences_.WriteTo(output, _repeated_blendShapeReferences_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Id.Length != 0) {
        // The leading 1 is the tag byte: every field number here is below 16, so each tag fits in
        // one varint byte. For Id "ab" this adds 1 + 1 (length) + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (sharedElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SharedElementInfo);
      }
      if (transferElementInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransferElementInfo);
      }
      if (nameOverride_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NameOverride);
      }
      // The map and repeated codecs already count their own per-entry tags and lengths, so no
      // extra 1 is added here.
      size += materialOverrides_.CalculateSize(_map_materialOverrides_codec);
      size += blendShapeValues_.CalculateSize(_map_blendShapeValues_codec);
      if (mergeKey_ != null) {
        size += _single_mergeKey_codec.CalculateSizeWithTag(MergeKey);
      }
      if (objectNameOverride_ != null) {
        size += _single_objectNameOverride_codec.CalculateSizeWithTag(ObjectNameOverride);
      }
      size += blendShapeReferences_.CalculateSize(_repeated_blendShapeReferences_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(Part other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Id is overwritten only when the source is non-empty, so merging a default Part never
      // clears a set Id.
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      // A present sub-message merges recursively into this one, creating an empty target first, so
      // fields unset in the source keep their current values.
      if (other.sharedElementInfo_ != null) {
        if (sharedElementInfo_ == null) {
          sharedElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo();
        }
        SharedElementInfo.MergeFrom(other.SharedElementInfo);
      }
      if (other.transferElementInfo_ != null) {
        if (transferElementInfo_ == null) {
          transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
        }
        TransferElementInfo.MergeFrom(other.TransferElementInfo);
      }
      if (other.nameOverride_ != null) {
        if (nameOverride_ == null) {
          nameOverride_ = new global::CyveZo.Protobuf.OptionalLocalizedString();
        }
        NameOverride.MergeFrom(other.NameOverride);
      }
      // Map entries from other are added, and a key that already exists takes other's value.
      materialOverrides_.MergeFrom(other.materialOverrides_);
      blendShapeValues_.MergeFrom(other.blendShapeValues_);
      if (other.mergeKey_ != null) {
        // An empty source string replaces only a null target, while a non-empty one always wins.
        // For example, target "a" merged with "" stays "a", but target null merged with "" becomes
        // "".
        if (mergeKey_ == null || other.MergeKey != "") {
          MergeKey = other.MergeKey;
        }
      }
      if (other.objectNameOverride_ != null) {
        if (objectNameOverride_ == null || other.ObjectNameOverride != "") {
          ObjectNameOverride = other.ObjectNameOverride;
        }
      }
      // Repeated elements are appended rather than replaced, so merging the same Part twice
      // duplicates its BlendShapeReferences.
      blendShapeReferences_.Add(other.blendShapeReferences_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field whose tag appears
      // more than once is applied once per occurrence, in order.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are kept rather than dropped, including a known field number
            // arriving with an unexpected wire type, since its tag then matches no case.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A later Id in the stream replaces an earlier one, even with an empty string, unlike
            // MergeFrom(Part).
            Id = input.ReadString();
            break;
          }
          case 18: {
            // A sub-message that appears more than once is merged into the existing instance
            // rather than replaced.
            if (sharedElementInfo_ == null) {
              sharedElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfo();
            }
            input.ReadMessage(sharedElementInfo_);
            break;
          }
          case 26: {
            if (transferElementInfo_ == null) {
              transferElementInfo_ = new global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfo();
            }
            input.ReadMessage(transferElementInfo_);
            break;
          }
          case 34: {
            if (nameOverride_ == null) {
              nameOverride_ = new global::CyveZo.Protobuf.OptionalLocalizedString();
            }
            input.ReadMessage(nameOverride_);
            break;
          }
          case 42: {
            // Each tag-42 record carries one map entry, and a repeated key overwrites the earlier
            // value.
            materialOverrides_.AddEntriesFrom(input, _map_materialOverrides_codec);
            break;
          }
          case 50: {
            blendShapeValues_.AddEntriesFrom(input, _map_blendShapeValues_codec);
            break;
          }
          case 58: {
            string value = _single_mergeKey_codec.Read(input);
            // Follows the same rule as MergeFrom(Part): an empty value does not overwrite an
            // already-set MergeKey.
            if (mergeKey_ == null || value != "") {
              MergeKey = value;
            }
            break;
          }
          case 66: {
            string value = _single_objectNameOverride_codec.Read(input);
            if (objectNameOverride_ == null || value != "") {
              ObjectNameOverride = value;
            }
            break;
          }
          case 74: {
            // Appends one BlendShapeReference per tag-74 record to whatever the list already
            // holds.
            blendShapeReferences_.AddEntriesFrom(input, _repeated_blendShapeReferences_codec);
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
