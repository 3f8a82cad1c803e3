/*
 * Holds one transferable record as a protocol buffers message: an optional header message, a type
 * id string, an optional collection message and two saved-type enums, plus any fields this class
 * does not recognize. Data comes in through Parser or MergeFrom(CodedInputStream), which
 * dispatches on each wire tag. It goes out through WriteTo, whose byte count CalculateSize must
 * predict exactly. Both skip any field still at its default, so a default-valued field and an
 * absent one serialize identically. Clone, Equals, GetHashCode and MergeFrom(Transferable) each
 * walk the same five fields and the unknown-field set, so a new field has to be added to every one
 * of them to keep them consistent.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace CyveZo.Protobuf.Transferables {

  #region Messages

  public sealed partial class Transferable : pb::IMessage<Transferable> {
    /// <summary>
    /// Shared parser whose factory yields an empty instance; parsing then fills that instance
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<Transferable> _parser = new pb::MessageParser<Transferable>(() => new Transferable());
    /// <summary>
    /// Stays null until a tag with no matching case is read or merged in; it is kept so those
    /// fields are written back out by WriteTo rather than lost.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Transferable> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this message to the first type declared in the TransferableReflection file
      // descriptor, so changing the order of declared types would change what this returns.
      get { return global::CyveZo.Protobuf.Transferables.TransferableReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Transferable() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Transferable(Transferable other) : this() {
      Header = other.header_ != null ? other.Header.Clone() : null;
      typeId_ = other.typeId_;
      Collection = other.collection_ != null ? other.Collection.Clone() : null;
      visibleType_ = other.visibleType_;
      editableType_ = other.editableType_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Transferable Clone() {
      return new Transferable(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    private global::CyveZo.Protobuf.Transferables.TransferableHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    /// <summary>Field number for the "type_id" field.</summary>
    public const int TypeIdFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string, and the setter rejects null, so reads never see null; the empty
    /// string counts as unset and is neither written nor hashed.
    /// </summary>
    private string typeId_ = ""; // default to "".
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TypeId {
      get { return typeId_; }
      set {
        typeId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "collection" field.</summary>
    public const int CollectionFieldNumber = 3;
    private global::CyveZo.Protobuf.Specifics.SpecificCollection collection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Specifics.SpecificCollection Collection {
      get { return collection_; }
      set {
        collection_ = value;
      }
    }

    /// <summary>Field number for the "visible_type" field.</summary>
    public const int VisibleTypeFieldNumber = 4;
    /// <summary>
    /// NotSaved is the zero value and counts as unset: it is skipped on write, in the hash and as a
    /// merge source.
    /// </summary>
    private global::CyveZo.Protobuf.Transferables.TransferableSavedType visibleType_ = global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableSavedType VisibleType {
      get { return visibleType_; }
      set {
        visibleType_ = value;
      }
    }

    /// <summary>Field number for the "editable_type" field.</summary>
    public const int EditableTypeFieldNumber = 5;
    private global::CyveZo.Protobuf.Transferables.TransferableSavedType editableType_ = global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CyveZo.Protobuf.Transferables.TransferableSavedType EditableType {
      get { return editableType_; }
      set {
        editableType_ = value;
      }
    }

    /// <summary>
    /// Casting with as turns any argument that is not a Transferable into null, which the typed
    /// overload reports as unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Transferable);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Transferable other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null submessages as equal and a null against a present one as
      // unequal, and otherwise defers to the submessage's own Equals.
      if (!object.Equals(Header, other.Header)) return false;
      if (TypeId != other.TypeId) return false;
      if (!object.Equals(Collection, other.Collection)) return false;
      if (VisibleType != other.VisibleType) return false;
      if (EditableType != other.EditableType) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Present fields are XORed into a seed of 1; fields at their defaults are skipped, matching
      // what WriteTo leaves out.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (TypeId.Length != 0) hash ^= TypeId.GetHashCode();
      if (collection_ != null) hash ^= Collection.GetHashCode();
      if (VisibleType != global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved) hash ^= VisibleType.GetHashCode();
      if (EditableType != global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved) hash ^= EditableType.GetHashCode();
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
      // Raw tags are the field number shifted left three bits, plus the wire type: header is
      // 1<<3|2 = 10 (length-delimited), type id 18 and collection 26. The enums use varint type 0,
      // giving 4<<3 = 32 and 5<<3 = 40. Fields go out in field-number order, followed by any
      // unknown fields.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (TypeId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TypeId);
      }
      if (collection_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Collection);
      }
      if (VisibleType != global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved) {
        output.WriteRawTag(32);
        output.WriteEnum((int) VisibleType);
      }
      if (EditableType != global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved) {
        output.WriteRawTag(40);
        output.WriteEnum((int) EditableType);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each present field costs one tag byte, because every tag here is below 128 and fits in a
      // single varint byte, plus its encoded payload; the total must equal what WriteTo emits.
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (TypeId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TypeId);
      }
      if (collection_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Collection);
      }
      if (VisibleType != global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) VisibleType);
      }
      if (EditableType != global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) EditableType);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Transferable other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A source submessage is merged field by field into the existing one instead of replacing
      // it; an empty target is created first when none exists.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::CyveZo.Protobuf.Transferables.TransferableHeader();
        }
        Header.MergeFrom(other.Header);
      }
      // Scalars and enums overwrite only when the source holds a non-default value, so a merge
      // cannot clear a set type id or reset an enum to NotSaved.
      if (other.TypeId.Length != 0) {
        TypeId = other.TypeId;
      }
      if (other.collection_ != null) {
        if (collection_ == null) {
          Collection = new global::CyveZo.Protobuf.Specifics.SpecificCollection();
        }
        Collection.MergeFrom(other.Collection);
      }
      if (other.VisibleType != global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved) {
        VisibleType = other.VisibleType;
      }
      if (other.EditableType != global::CyveZo.Protobuf.Transferables.TransferableSavedType.NotSaved) {
        EditableType = other.EditableType;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A repeated tag overwrites
      // scalars and merges into the existing submessage, so the later occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unmatched tag is kept, including a known field number that arrives with a
            // different wire type, for example field 1 as a varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (header_ == null) {
              Header = new global::CyveZo.Protobuf.Transferables.TransferableHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            TypeId = input.ReadString();
            break;
          }
          case 26: {
            if (collection_ == null) {
              Collection = new global::CyveZo.Protobuf.Specifics.SpecificCollection();
            }
            input.ReadMessage(Collection);
            break;
          }
          case 32: {
            // The integer read is cast without a range check, so a value outside the declared enum
            // members is held as-is, and WriteTo writes it back out unless it is zero.
            visibleType_ = (global::CyveZo.Protobuf.Transferables.TransferableSavedType) input.ReadEnum();
            break;
          }
          case 40: {
            editableType_ = (global::CyveZo.Protobuf.Transferables.TransferableSavedType) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
