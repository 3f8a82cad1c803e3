/*
 * Holds one recipe record as a protobuf message: an asset header and a localized name as nested
 * messages, three string ids, an edited flag and two lists of string ids. Parser or
 * MergeFrom(CodedInputStream) fills the fields from wire data. WriteTo and CalculateSize emit them
 * back and skip any field at its default value. MergeFrom(SharedRecipe), Clone, Equals and
 * GetHashCode give merging, deep copies and value comparison. Tags the parse loop does not
 * recognise are kept in _unknownFields and written out again, so a read-then-write round trip
 * keeps them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>
  ///  共有レシピファイル
  /// </summary>
  public sealed class SharedRecipe : pb::IMessage<SharedRecipe> {
    /// <summary>
    /// The shared parser's factory builds a fresh empty message for every parse, so parsing never
    /// alters an existing instance.
    /// </summary>
    private static readonly pb::MessageParser<SharedRecipe> _parser = new pb::MessageParser<SharedRecipe>(() => new SharedRecipe());
    /// <summary>
    /// Stays null until a parse or merge meets an unrecognised tag; every method here that uses it
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SharedRecipe> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type listed in the file descriptor that
      // SharedRecipeReflection holds.
      get { return global::CyveZo.Protobuf.SharedRecipeReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SharedRecipe() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SharedRecipe(SharedRecipe other) : this() {
      // Nested messages are cloned rather than shared, so editing the copy's header or name leaves
      // the source untouched; the strings and the bool are immutable values and are simply
      // assigned.
      assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
      name_ = other.name_ != null ? other.name_.Clone() : null;
      presetId_ = other.presetId_;
      edited_ = other.edited_;
      baseModelDefinitionId_ = other.baseModelDefinitionId_;
      // The lists are cloned as well, because sharing them would let Add on the copy change the
      // source.
      partGroupIds_ = other.partGroupIds_.Clone();
      attachmentIds_ = other.attachmentIds_.Clone();
      globalResourceDefinitionId_ = other.globalResourceDefinitionId_;
      // Unknown fields are copied too, so a clone writes the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SharedRecipe Clone() {
      return new SharedRecipe(this);
    }

    /// <summary>Field number for the "asset_header" field.</summary>
    public const int AssetHeaderFieldNumber = 1;
    private global::CyveZo.Protobuf.AssetHeader assetHeader_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.AssetHeader AssetHeader {
      get { return assetHeader_; }
      set {
        assetHeader_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private global::CyveZo.Protobuf.LocalizedString name_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.LocalizedString Name {
      get { return name_; }
      set {
        name_ = value;
      }
    }

    /// <summary>Field number for the "preset_id" field.</summary>
    public const int PresetIdFieldNumber = 3;
    private string presetId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PresetId {
      get { return presetId_; }
      set {
        // A null value throws; the empty string is the default and means the field is left off the
        // wire.
        presetId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "edited" field.</summary>
    public const int EditedFieldNumber = 4;
    private bool edited_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Edited {
      get { return edited_; }
      set {
        edited_ = value;
      }
    }

    /// <summary>Field number for the "base_model_definition_id" field.</summary>
    public const int BaseModelDefinitionIdFieldNumber = 5;
    private string baseModelDefinitionId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BaseModelDefinitionId {
      get { return baseModelDefinitionId_; }
      set {
        baseModelDefinitionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "part_group_ids" field.</summary>
    public const int PartGroupIdsFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 with wire type 2 (6 &lt;&lt; 3 | 2 = 50), the length-delimited form that
    /// each string entry is read and written with.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_partGroupIds_codec
        = pb::FieldCodec.ForString(50);
    /// <summary>
    /// The list is readonly and has no setter, so callers fill or clear it in place instead of
    /// replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<string> partGroupIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> PartGroupIds {
      get { return partGroupIds_; }
    }

    /// <summary>Field number for the "attachment_ids" field.</summary>
    public const int AttachmentIdsFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7, length-delimited (7 &lt;&lt; 3 | 2 = 58).
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_attachmentIds_codec
        = pb::FieldCodec.ForString(58);
    private readonly pbc::RepeatedField<string> attachmentIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> AttachmentIds {
      get { return attachmentIds_; }
    }

    /// <summary>Field number for the "global_resource_definition_id" field.</summary>
    public const int GlobalResourceDefinitionIdFieldNumber = 8;
    private string globalResourceDefinitionId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GlobalResourceDefinitionId {
      get { return globalResourceDefinitionId_; }
      set {
        globalResourceDefinitionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any object that is not a SharedRecipe becomes null through 'as' and so compares unequal.
      return Equals(other as SharedRecipe);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SharedRecipe other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null sub-messages as equal and treats a null one against a set
      // one as unequal.
      if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
      if (!object.Equals(Name, other.Name)) return false;
      if (PresetId != other.PresetId) return false;
      if (Edited != other.Edited) return false;
      if (BaseModelDefinitionId != other.BaseModelDefinitionId) return false;
      // List equality compares the count and then the elements in order, so the same ids in a
      // different order make the messages unequal.
      if(!partGroupIds_.Equals(other.partGroupIds_)) return false;
      if(!attachmentIds_.Equals(other.attachmentIds_)) return false;
      if (GlobalResourceDefinitionId != other.GlobalResourceDefinitionId) return false;
      // Unknown fields count as well, so two messages that differ only in unrecognised data are
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default; an all-default
      // message with no unknown fields hashes to 1.
      int hash = 1;
      if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
      if (name_ != null) hash ^= Name.GetHashCode();
      if (PresetId.Length != 0) hash ^= PresetId.GetHashCode();
      if (Edited != false) hash ^= Edited.GetHashCode();
      if (BaseModelDefinitionId.Length != 0) hash ^= BaseModelDefinitionId.GetHashCode();
      // The lists are always mixed in, even when empty.
      hash ^= partGroupIds_.GetHashCode();
      hash ^= attachmentIds_.GetHashCode();
      if (GlobalResourceDefinitionId.Length != 0) hash ^= GlobalResourceDefinitionId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as diagnostic JSON for display, not for storage.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (assetHeader_ != null) {
        // Tag byte 10 is field 1 with wire type 2 (1 << 3 | 2); WriteMessage then writes the
        // length prefix and the body.
        output.WriteRawTag(10);
        output.WriteMessage(AssetHeader);
      }
      if (name_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Name);
      }
      // A string equal to "" is not written, so a reader falls back to the same default.
      if (PresetId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(PresetId);
      }
      if (Edited != false) {
        // Tag 32 is field 4 as a varint (4 << 3 | 0); false is skipped and true costs two bytes.
        output.WriteRawTag(32);
        output.WriteBool(Edited);
      }
      if (BaseModelDefinitionId.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(BaseModelDefinitionId);
      }
      // Each list element is written with its own tag, 50 or 58; an empty list writes nothing.
      partGroupIds_.WriteTo(output, _repeated_partGroupIds_codec);
      attachmentIds_.WriteTo(output, _repeated_attachmentIds_codec);
      if (GlobalResourceDefinitionId.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(GlobalResourceDefinitionId);
      }
      // Unknown fields go out after the known ones, keeping data that came in unrecognised.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The total must match what WriteTo emits, because any length prefix for this message is
      // taken from this count.
      int size = 0;
      if (assetHeader_ != null) {
        // Every tag here is below 128, so each one fits in a single varint byte; add the length
        // prefix and body of the header.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
      }
      if (name_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
      }
      if (PresetId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PresetId);
      }
      if (Edited != false) {
        // One tag byte plus one varint byte holding 0 or 1.
        size += 1 + 1;
      }
      if (BaseModelDefinitionId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BaseModelDefinitionId);
      }
      size += partGroupIds_.CalculateSize(_repeated_partGroupIds_codec);
      size += attachmentIds_.CalculateSize(_repeated_attachmentIds_codec);
      if (GlobalResourceDefinitionId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GlobalResourceDefinitionId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SharedRecipe other) {
      // Merging null does nothing.
      if (other == null) {
        return;
      }
      // A nested message is merged field by field into the existing instance, which is created
      // first if absent, rather than being replaced.
      if (other.assetHeader_ != null) {
        if (assetHeader_ == null) {
          assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
        }
        AssetHeader.MergeFrom(other.AssetHeader);
      }
      if (other.name_ != null) {
        if (name_ == null) {
          name_ = new global::CyveZo.Protobuf.LocalizedString();
        }
        Name.MergeFrom(other.Name);
      }
      // Scalars overwrite only when the other value is not the default. A merge can change
      // PresetId from "" to "a" but never back to "", and it can set Edited to true but never to
      // false.
      if (other.PresetId.Length != 0) {
        PresetId = other.PresetId;
      }
      if (other.Edited != false) {
        Edited = other.Edited;
      }
      if (other.BaseModelDefinitionId.Length != 0) {
        BaseModelDefinitionId = other.BaseModelDefinitionId;
      }
      // Lists are appended, not replaced: merging ["a"] into ["b"] gives ["b", "a"].
      partGroupIds_.Add(other.partGroupIds_);
      attachmentIds_.Add(other.attachmentIds_);
      if (other.GlobalResourceDefinitionId.Length != 0) {
        GlobalResourceDefinitionId = other.GlobalResourceDefinitionId;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; if a string field appears
      // twice, the last value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags, including a known field number arriving with another wire type,
            // are stored in _unknownFields instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A second field-1 entry on the wire merges into the header already read rather than
            // replacing it.
            if (assetHeader_ == null) {
              assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
            }
            input.ReadMessage(assetHeader_);
            break;
          }
          case 18: {
            if (name_ == null) {
              name_ = new global::CyveZo.Protobuf.LocalizedString();
            }
            input.ReadMessage(name_);
            break;
          }
          case 26: {
            PresetId = input.ReadString();
            break;
          }
          case 32: {
            Edited = input.ReadBool();
            break;
          }
          case 42: {
            BaseModelDefinitionId = input.ReadString();
            break;
          }
          case 50: {
            // Each tag 50 entry appends one string, so repeated occurrences build the list in wire
            // order.
            partGroupIds_.AddEntriesFrom(input, _repeated_partGroupIds_codec);
            break;
          }
          case 58: {
            attachmentIds_.AddEntriesFrom(input, _repeated_attachmentIds_codec);
            break;
          }
          case 66: {
            GlobalResourceDefinitionId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
